/*
 * Holds the values of one card transaction's settlement detail and moves them between four forms:
 * card reader data, an XML aggregate, in-memory fields and a grouped settlement request. Most
 * fields have a getter and a setter, and pf() resets every field to its default. py() calls pf()
 * before reading the XML, so any element it does not set keeps that default. pf(vj) writes the
 * aggregate, and d() writes the request groups in a fixed order. The industry number (Bc()) and
 * the card type text (XM()) decide which groups and fields appear. Several groups are built in a
 * scratch buffer and appended through C(), which drops a group that is too short.
 */
using System;

namespace landeRia
{
    /// <summary>
    /// Accessors are overloads whose names cross between fields. For example, Bc() reads industry
    /// while Bc(string) writes authorizationId, and BA() reads batchDetailStan while BA(string)
    /// writes stan. To find a field's pair, look at the field each body touches, not at the method
    /// name.
    /// </summary>
    internal sealed class SSS : vU, System.ICloneable
	{
		/// <summary>
		/// Compared against 1, 2, 4, 5 and 6 by the request writers. Value 5 alone opens the
		/// lodging group and the departure-based local time, and 6 keeps the EMV group out. py()
		/// sets it from the Industry element through BU(int).
		/// </summary>
		private int industry;
		/// <summary>
		/// d() tests this text against "Credit" to decide whether the brand groups and the
		/// purchase-card group are written. It is set by XQ(string) and read by XA().
		/// </summary>
		private vj paymentType = new vj();
		/// <summary>
		/// Set by XU(int) and read by Xc(). It is written as the TxnType element of the aggregate,
		/// but the request's CommonGrp always sends the fixed text "BatchSettleDetail" instead.
		/// </summary>
		private int transactionType;
		/// <summary>
		/// Set only through Xc(int), which range-checks it. It is written as SettleTxnType, and
		/// pf(vj) always emits it, even when it is 0.
		/// </summary>
		private int settleTransactionType;
		/// <summary>
		/// installmentCount and installmentNumber both stay within 0..99 because of their setters.
		/// pf(vj) writes them only when they are above zero, so the 0 left by pf() produces no
		/// element.
		/// </summary>
		private int installmentCount;
		private int installmentNumber;
		private vj referenceNumber = new vj();
		private vj orderNumber = new vj();
		/// <summary>
		/// Set through fieldWriter.z with a limit of 12. It is written as TxnAmt in the aggregate,
		/// but in the request it appears only as the fallback for the TotalAuthAmt additional
		/// amount.
		/// </summary>
		private vj transactionAmount = new vj();
		private vj merchantCategoryCode = new vj();
		/// <summary>
		/// Sent as TxnAmt in the request's CommonGrp. Its setter XG(string) passes back the int
		/// result of fieldWriter.s.
		/// </summary>
		private vj settlementAmount = new vj();
		/// <summary>
		/// pf() gives this holder a value ("840") rather than clearing it. It supplies TxnCrncy in
		/// CommonGrp and AddAmtCrncy in both additional amount groups.
		/// </summary>
		private vj transactionCurrency = new vj();
		private vj cardInputMode = new vj();
		private vj terminalPinCapability = new vj();
		/// <summary>
		/// Bill payment, installment and MIT values live in this SQk object. The vG..vo accessor
		/// pairs forward to it, and pf() resets it with eB().
		/// </summary>
		private SQk billPayment = new SQk();
		private vj posEntryMode = new vj();
		private vj posConditionCode = new vj();
		/// <summary>
		/// When this is empty, WriteCommonGroup falls back to the code that pQ() derives.
		/// </summary>
		private vj terminalCategoryCode = new vj();
		private vj terminalEntryCapability = new vj();
		private vj terminalLocationIndicator = new vj();
		/// <summary>
		/// Starts at 1 after pf(), so CardCaptCap is written with 1 unless a caller or py() changes
		/// it.
		/// </summary>
		private int cardCaptureCapability;
		private vj posId = new vj();
		private int transactionInitiator;
		private vj refundType = new vj();
		private vj authorizationId = new vj();
		private vj authorizationNetworkId = new vj();
		/// <summary>
		/// Together with transactionDateTime, responseCode and authorizationId, this describes the
		/// original authorization that OrigAuthGrp echoes. The LocalDateTime sent in CommonGrp is
		/// built fresh by BuildLocalDateTime, not read from here.
		/// </summary>
		private vj localDateTime = new vj();
		/// <summary>
		/// The request's CommonGrp sends this value as STAN, while the plain stan field below goes
		/// out as OrigSTAN in OrigAuthGrp.
		/// </summary>
		private vj batchDetailStan = new vj();
		private vj stan = new vj();
		private vj transactionDateTime = new vj();
		private vj responseCode = new vj();
		/// <summary>
		/// pr() fills this from track data after running it through SPW. GetAccountCardType() reads
		/// it to tell level2Data the card type before Level 2 text is produced.
		/// </summary>
		private vj accountNumber = new vj();
		private vj cvvResultCode = new vj();
		private vj avsResultCode = new vj();
		/// <summary>
		/// Compared by exact-match calls to n() against "Visa", "MasterCard", "Discover", "JCB",
		/// "Diners" and "Amex". These comparisons choose the brand groups and many single fields.
		/// </summary>
		private vj cardType = new vj();
		private vj merchantName = new vj();
		private vj merchantAddress = new vj();
		private vj merchantCity = new vj();
		private vj merchantState = new vj();
		private vj merchantCounty = new vj();
		private vj merchantPostalCode = new vj();
		private vj merchantCountry = new vj();
		private vj merchantEmail = new vj();
		private vj cashbackAmount = new vj();
		private vj cashbackCurrency = new vj();
		private vj clinicAmount = new vj();
		private vj copayAmount = new vj();
		private vj dentalAmount = new vj();
		private vj healthcareAmount = new vj();
		private vj prescriptionAmount = new vj();
		private vj visionAmount = new vj();
		private vj transactionFee = new vj();
		private vj totalAuthorizedAmount = new vj();
		private vj avsBillingAddress = new vj();
		private vj avsBillingPostalCode = new vj();
		private vj securityLevel = new vj();
		private vj tokenType = new vj();
		private vj token = new vj();
		private vj encryptionBlock = new vj();
		private vj encryptionTarget = new vj();
		private vj tokenRequestorId = new vj();
		/// <summary>
		/// WriteEmvGroup writes the EMV group only when this holder's g() is above zero.
		/// </summary>
		private vj emvData = new vj();
		private vj xCodeResponse = new vj();
		private vj emvServiceCode = new vj();
		/// <summary>
		/// IsEcommerce() needs this to be non-empty, and posConditionCode to match one of three
		/// codes, before EcommGrp is built.
		/// </summary>
		private vj ecommerceIndicator = new vj();
		private vj ecommerceUrl = new vj();
		private vj customerServicePhone = new vj();
		private vj multiClearingSequenceNumber = new vj();
		private vj multiClearingSequenceCount = new vj();
		private vj cardLevelResult = new vj();
		private vj storedCredentialIndicator = new vj();
		private vj authCharacteristicsIndicator = new vj();
		private vj marketSpecificDataIndicator = new vj();
		/// <summary>
		/// The same value appears under four names, one in each brand group that is written:
		/// TransID (Visa), BanknetData (MasterCard), DiscNRID (Discover group) and AmExTranID.
		/// </summary>
		private vj transactionId = new vj();
		private vj posData = new vj();
		private vj ccvErrorCode = new vj();
		private vj posEntryModeChange = new vj();
		private vj masterCardAdditionalData = new vj();
		private vj transactionIntegrityClass = new vj();
		private vj finalAuthIndicator = new vj();
		private vj deviceTypeIndicator = new vj();
		private vj citMitFrameworkIndicator = new vj();
		private vj validationCode = new vj();
		private vj discoverPosEntry = new vj();
		private vj discoverResponseCode = new vj();
		private vj discoverTransactionQualifier = new vj();
		private vj goodsSoldCode = new vj();
		private vj xid = new vj();
		private vj cavv = new vj();
		private vj ucafCollectionIndicator = new vj();
		private vj safeKey = new vj();
		private vj cavvResultCode = new vj();
		private vj programProtocol = new vj();
		private vj merchantFnsNumber = new vj();
		private vj ewicDetails = new vj();
		private vj pinData = new vj();
		private vj keySerialNumberData = new vj();
		private vj cardSequenceNumber = new vj();
		private vj payeePhoneNumber = new vj();
		private vj payeeAccountNumber = new vj();
		private vj payeeId = new vj();
		/// <summary>
		/// yS(SQz) can replace this object, even with null. pf(vj) checks it for null before use,
		/// and py() passes the Level2Data element text into it through fB().
		/// </summary>
		private SQz level2Data = new SQz();
		/// <summary>
		/// The text form of the Level 2 data. pf(vj) regenerates it from level2Data when
		/// level2Data.AE() is true, and py() stores the raw element here before handing it to
		/// level2Data.
		/// </summary>
		private vj level2DataXml = new vj();
		private vj folioNumber = new vj();
		private vj roomNumber = new vj();
		private vj lodgingReferenceNumber = new vj();
		private vj roomRate = new vj();
		private vj extraCharges = new vj();
		private vj roomTax = new vj();
		private vj arrivalDate = new vj();
		private vj departureDate = new vj();
		private vj cardholderName = new vj();
		private vj lodgingPhoneNumber = new vj();
		private vj groupId = new vj();
		/// <summary>
		/// Mapped to text by pA(). Only the value 4 ("CrdOnFile") makes GetCofScheduleText return a
		/// schedule word.
		/// </summary>
		private int authIndicator;
		/// <summary>
		/// pf() sets this to -1, and pf(vj) writes no EBT element while it stays -1. Value 1 adds
		/// the FNS number and card sequence number, and value 2 adds the EWIC details.
		/// </summary>
		private int ebtType;
		/// <summary>
		/// While this holds the -1 from pf(), TaxAmtCapablt is left out of the aggregate. py()
		/// changes it only when the element's text passes the TL check.
		/// </summary>
		private int taxAmountCapability;
		/// <summary>
		/// expirationYear and expirationMonth start at -1. Both are still written as ExpYear and
		/// ExpMonth, because those elements have no guard.
		/// </summary>
		private int expirationYear;
		private int expirationMonth;
		/// <summary>
		/// Set through XH(int), the same name that reads expirationMonth when called without an
		/// argument. pr() fills it from the card reader's e().
		/// </summary>
		private int cardEntryDataSource;
		private int partialAuthApprovalCapability;
		private int plPosDebitFlag;
		private bool checkoutIndicator;
		private int motoIndicator;
		private bool cofScheduled;
		private bool statusFlag;
		/// <summary>
		/// Defaults to 1. With industry 5 and a Visa or Amex card, 1 lets BuildLocalDateTime derive
		/// the local time from the departure date.
		/// </summary>
		private int programIndicator;
		private int stayDuration;
		private bool hotelNoShow;
		/// <summary>
		/// Turned into "Lodging", "Restaurant" or "GiftShop" for values 0, 1 and 2. Any other value
		/// gives empty text.
		/// </summary>
		private int lodgingChargeType;
		/// <summary>
		/// Scratch object that WriteCardGroup loads with month and year just before it asks Be()
		/// for the expiry text. It holds no state of its own between calls.
		/// </summary>
		private SPy cardData = new SPy();
		/// <summary>
		/// Shared by the length-limited setters (z, o, s on a holder) and by the request writers (q
		/// for text, x for int on a request buffer).
		/// </summary>
		private SPv fieldWriter = new SPv();

		/// <summary>
		/// The field initializers have already created every holder, so pf() can clear them and set
		/// the defaults.
		/// </summary>
		public SSS() : base(new object())
		{
			pf();
		}

		public int Bc()
		{
			return industry;
		}

		public void BU(int value)
		{
			industry = value;
		}

		public string Bk()
		{
			return authorizationId.K();
		}

		/// <summary>
		/// Writes authorizationId, not industry, through fieldWriter.z with a limit of 8.
		/// </summary>
		public void Bc(string value)
		{
			fieldWriter.z(authorizationId, value, 8);
		}

		public string BW()
		{
			return localDateTime.K();
		}

		/// <summary>
		/// Writes localDateTime through fieldWriter.o with the arguments 14, 14 and 2; the same
		/// pattern is used for transactionDateTime.
		/// </summary>
		public void Bk(string value)
		{
			fieldWriter.o(localDateTime, value, 14, 14, 2);
		}

		public string BQ()
		{
			return responseCode.K();
		}

		public void BW(string value)
		{
			fieldWriter.o(responseCode, value, 3, 3, 2);
		}

		public string BA()
		{
			return batchDetailStan.K();
		}

		/// <summary>
		/// Writes batchDetailStan. The value first goes through SPU.O with width 6 and fill '0',
		/// and fieldWriter.s then stores the result of padder.BI() with 6 and 2.
		/// </summary>
		public void BQ(string value)
		{
			SPU padder = new SPU();
			padder.O(value, 6, '0');
			fieldWriter.s(batchDetailStan, padder.BI(), 6, 2);
		}

		public string BZ()
		{
			return stan.K();
		}

		/// <summary>
		/// Same steps as BQ(string), but the result lands in stan, which BZ() reads.
		/// </summary>
		public void BA(string value)
		{
			SPU padder = new SPU();
			padder.O(value, 6, '0');
			fieldWriter.s(stan, padder.BI(), 6, 2);
		}

		public string XJ()
		{
			return transactionDateTime.K();
		}

		public void BZ(string value)
		{
			fieldWriter.o(transactionDateTime, value, 14, 14, 2);
		}

		public string XT()
		{
			return transactionAmount.K();
		}

		public void XJ(string value)
		{
			fieldWriter.z(transactionAmount, value, 12);
		}

		public string XG()
		{
			return merchantCategoryCode.K();
		}

		public void XT(string value)
		{
			// Stores the merchant category code directly with TI and does not route it through
			// fieldWriter.
			merchantCategoryCode.TI(value);
		}

		/// <summary>
		/// The only setter here that returns a value: fieldWriter.s's int result for
		/// settlementAmount. py() ignores it.
		/// </summary>
		public int XG(string value)
		{
			return fieldWriter.s(settlementAmount, value, 12, 2);
		}

		public string XL()
		{
			return settlementAmount.K();
		}

		public string XI()
		{
			return transactionId.K();
		}

		public void XL(string value)
		{
			// Writes transactionId through fieldWriter.z with a limit of 20.
			fieldWriter.z(transactionId, value, 20);
		}

		public string XB()
		{
			return validationCode.K();
		}

		public void XI(string value)
		{
			// Writes validationCode with fieldWriter.o and the arguments 6, 6 and 0. The Discover
			// codes that follow use 2, 2, 1 or 4, 4, 1.
			fieldWriter.o(validationCode, value, 6, 6, 0);
		}

		public string XX()
		{
			return discoverResponseCode.K();
		}

		public void XB(string value)
		{
			fieldWriter.o(discoverResponseCode, value, 2, 2, 1);
		}

		public string Xv()
		{
			return discoverTransactionQualifier.K();
		}

		public void XX(string value)
		{
			fieldWriter.o(discoverTransactionQualifier, value, 2, 2, 1);
		}

		public string Xr()
		{
			return avsResultCode.K();
		}

		public void Xv(string value)
		{
			// Writes avsResultCode with a limit of 1. The next setter, Xr(string), gives
			// cvvResultCode a limit of 6.
			fieldWriter.z(avsResultCode, value, 1);
		}

		public string Xf()
		{
			return cvvResultCode.K();
		}

		public void Xr(string value)
		{
			fieldWriter.z(cvvResultCode, value, 6);
		}

		public string Xy()
		{
			return accountNumber.K();
		}

		public void Xf(string value)
		{
			// Writes the account number as given, without the SPW step that pr() applies to track
			// data.
			accountNumber.TI(value);
		}

		public int Xp()
		{
			return expirationYear;
		}

		/// <summary>
		/// Xy(int) writes the year and Xp(int) writes the month, while the getters use Xp() for the
		/// year and XH() for the month.
		/// </summary>
		public void Xy(int value)
		{
			expirationYear = value;
		}

		public int XH()
		{
			return expirationMonth;
		}

		public void Xp(int value)
		{
			expirationMonth = value;
		}

		public int XE()
		{
			return cardEntryDataSource;
		}

		/// <summary>
		/// Writes cardEntryDataSource, although XH() with no argument returns expirationMonth.
		/// </summary>
		public void XH(int value)
		{
			cardEntryDataSource = value;
		}

		public string XD()
		{
			return discoverPosEntry.K();
		}

		public void XE(string value)
		{
			fieldWriter.o(discoverPosEntry, value, 4, 4, 1);
		}

		public bool Xn()
		{
			return statusFlag;
		}

		public void XD(bool value)
		{
			statusFlag = value;
		}

		public void Xn(string value)
		{
			cardType.TI(value);
		}

		public string XM()
		{
			return cardType.K();
		}

		public void XM(string value)
		{
			cavvResultCode.TI(value);
		}

		public string XS()
		{
			return cavvResultCode.K();
		}

		public void XS(string value)
		{
			safeKey.TI(value);
		}

		public string Xo()
		{
			return safeKey.K();
		}

		public void Xo(string value)
		{
			referenceNumber.TI(value);
		}

		public string XU()
		{
			return referenceNumber.K();
		}

		public void XU(int value)
		{
			transactionType = value;
		}

		public int Xc()
		{
			return transactionType;
		}

		/// <summary>
		/// Accepts 0 through 14. A negative value or 15 and above throws vC with code 593, and
		/// settleTransactionType is left unchanged.
		/// </summary>
		public void Xc(int value)
		{
			if (value < 0 || !(value < 15))
			{
				throw new vC(593, "Invalid TransactionType.");
			}
			settleTransactionType = value;
		}

		public int Xk()
		{
			return settleTransactionType;
		}

		/// <summary>
		/// Accepts 0 through 99 inclusive. For example, 100 throws vC 503 and the old count stays.
		/// </summary>
		public void Xk(int value)
		{
			if (value < 0 || value > 99)
			{
				throw new vC(503, "Invalid InstallmentCount. Must be between 0 and 99.");
			}
			installmentCount = value;
		}

		public int XW()
		{
			return installmentCount;
		}

		/// <summary>
		/// Same 0..99 rule and the same code 503, applied to installmentNumber.
		/// </summary>
		public void XW(int value)
		{
			if (value < 0 || value > 99)
			{
				throw new vC(503, "Invalid InstallmentNumber. Must be between 0 and 99.");
			}
			installmentNumber = value;
		}

		public int XQ()
		{
			return installmentNumber;
		}

		public void XQ(string value)
		{
			paymentType.TI(value);
		}

		public string XA()
		{
			return paymentType.K();
		}

		public void XA(string value)
		{
			orderNumber.TI(value);
		}

		public string XZ()
		{
			return orderNumber.K();
		}

		public void XZ(string value)
		{
			transactionCurrency.TI(value);
		}

		public string vJ()
		{
			return transactionCurrency.K();
		}

		public void vJ(string value)
		{
			cardInputMode.TI(value);
		}

		public string vT()
		{
			return cardInputMode.K();
		}

		public void vT(string value)
		{
			terminalPinCapability.TI(value);
		}

		public string vG()
		{
			return terminalPinCapability.K();
		}

		/// <summary>
		/// Setters from here through vS(string) forward to billPayment. vL() (billPayment.q())
		/// gates the whole BillPayGrp at 0 and, at 3, gates MITSeqInd and the Visa MIT amounts.
		/// </summary>
		public void vG(int value)
		{
			billPayment.BW(value);
		}

		public int vL()
		{
			return billPayment.q();
		}

		public void vL(string value)
		{
			billPayment.BQ(value);
		}

		public string vI()
		{
			return billPayment.O();
		}

		public void vI(string value)
		{
			billPayment.BA(value);
		}

		public string vB()
		{
			return billPayment.w();
		}

		public void vB(int value)
		{
			billPayment.BZ(value);
		}

		public int vX()
		{
			return billPayment.u();
		}

		public void vX(string value)
		{
			billPayment.XJ(value);
		}

		public string vv()
		{
			return billPayment.s();
		}

		public void vv(int value)
		{
			billPayment.XT(value);
		}

		public int vr()
		{
			return billPayment.h();
		}

		public void vr(string value)
		{
			billPayment.XG(value);
		}

		public string vf()
		{
			return billPayment.a();
		}

		public void vf(string value)
		{
			billPayment.XL(value);
		}

		public string vy()
		{
			return billPayment.i();
		}

		public void vy(int value)
		{
			billPayment.XI(value);
		}

		public int vp()
		{
			return billPayment.j();
		}

		public void vp(int value)
		{
			billPayment.XB(value);
		}

		public int vH()
		{
			return billPayment.C();
		}

		public void vH(string value)
		{
			billPayment.XX(value);
		}

		public string vE()
		{
			return billPayment.K();
		}

		public void vE(int value)
		{
			billPayment.Xv(value);
		}

		public int vD()
		{
			return billPayment.eq();
		}

		public void vD(string value)
		{
			billPayment.Xr(value);
		}

		public string vn()
		{
			return billPayment.ee();
		}

		public void vn(string value)
		{
			billPayment.Xf(value);
		}

		public string vM()
		{
			return billPayment.ev();
		}

		public void vM(int value)
		{
			billPayment.Xy(value);
		}

		public int vS()
		{
			return billPayment.eL();
		}

		public void vS(string value)
		{
			billPayment.Xp(value);
		}

		public string vo()
		{
			return billPayment.ef();
		}

		public void vo(string value)
		{
			posEntryMode.TI(value);
		}

		public string vU()
		{
			return posEntryMode.K();
		}

		public void vU(string value)
		{
			posConditionCode.TI(value);
		}

		public string vc()
		{
			return posConditionCode.K();
		}

		public void vc(string value)
		{
			terminalCategoryCode.TI(value);
		}

		public string vk()
		{
			return terminalCategoryCode.K();
		}

		/// <summary>
		/// Writes terminalEntryCapability with fieldWriter.o and the arguments 2, 2 and 2.
		/// </summary>
		public void vk(string value)
		{
			fieldWriter.o(terminalEntryCapability, value, 2, 2, 2);
		}

		public string vW()
		{
			return terminalEntryCapability.K();
		}

		public void vW(string value)
		{
			terminalLocationIndicator.TI(value);
		}

		public string vQ()
		{
			return terminalLocationIndicator.K();
		}

		public void vQ(int value)
		{
			cardCaptureCapability = value;
		}

		public int vA()
		{
			return cardCaptureCapability;
		}

		public void vA(string value)
		{
			posId.TI(value);
		}

		public string vZ()
		{
			return posId.K();
		}

		public void vZ(int value)
		{
			plPosDebitFlag = value;
		}

		public int rJ()
		{
			return plPosDebitFlag;
		}

		public void rJ(int value)
		{
			transactionInitiator = value;
		}

		public int rT()
		{
			return transactionInitiator;
		}

		public void rT(string value)
		{
			refundType.TI(value);
		}

		public string rG()
		{
			return refundType.K();
		}

		public void rG(string value)
		{
			merchantName.TI(value);
		}

		public string rL()
		{
			return merchantName.K();
		}

		public void rL(string value)
		{
			merchantAddress.TI(value);
		}

		public string rI()
		{
			return merchantAddress.K();
		}

		public void rI(string value)
		{
			merchantCity.TI(value);
		}

		public string rB()
		{
			return merchantCity.K();
		}

		public void rB(string value)
		{
			merchantState.TI(value);
		}

		public string rX()
		{
			return merchantState.K();
		}

		public void rX(string value)
		{
			merchantCounty.TI(value);
		}

		public string rv()
		{
			return merchantCounty.K();
		}

		public void rv(string value)
		{
			merchantPostalCode.TI(value);
		}

		public string rr()
		{
			return merchantPostalCode.K();
		}

		public void rr(string value)
		{
			merchantCountry.TI(value);
		}

		public string rf()
		{
			return merchantCountry.K();
		}

		public void rf(string value)
		{
			merchantEmail.TI(value);
		}

		public string ry()
		{
			return merchantEmail.K();
		}

		public void ry(string value)
		{
			cashbackAmount.TI(value);
		}

		public string rp()
		{
			return cashbackAmount.K();
		}

		public void rp(string value)
		{
			cashbackCurrency.TI(value);
		}

		public string rH()
		{
			return cashbackCurrency.K();
		}

		public void rH(string value)
		{
			clinicAmount.TI(value);
		}

		public string rE()
		{
			return clinicAmount.K();
		}

		public void rE(string value)
		{
			copayAmount.TI(value);
		}

		public string rD()
		{
			return copayAmount.K();
		}

		public void rD(string value)
		{
			dentalAmount.TI(value);
		}

		public string rn()
		{
			return dentalAmount.K();
		}

		public void rn(string value)
		{
			healthcareAmount.TI(value);
		}

		public string rM()
		{
			return healthcareAmount.K();
		}

		public void rM(string value)
		{
			prescriptionAmount.TI(value);
		}

		public string rS()
		{
			return prescriptionAmount.K();
		}

		public void rS(string value)
		{
			visionAmount.TI(value);
		}

		public string ro()
		{
			return visionAmount.K();
		}

		public void ro(string value)
		{
			transactionFee.TI(value);
		}

		public string rU()
		{
			return transactionFee.K();
		}

		public void rU(string value)
		{
			totalAuthorizedAmount.TI(value);
		}

		public string rc()
		{
			return totalAuthorizedAmount.K();
		}

		public void rc(int value)
		{
			partialAuthApprovalCapability = value;
		}

		public int rk()
		{
			return partialAuthApprovalCapability;
		}

		public void rk(string value)
		{
			avsBillingAddress.TI(value);
		}

		public string rW()
		{
			return avsBillingAddress.K();
		}

		public void rW(string value)
		{
			avsBillingPostalCode.TI(value);
		}

		public string rQ()
		{
			return avsBillingPostalCode.K();
		}

		public void rQ(string value)
		{
			securityLevel.TI(value);
		}

		public string rA()
		{
			return securityLevel.K();
		}

		public void rA(string value)
		{
			tokenType.TI(value);
		}

		public string rZ()
		{
			return tokenType.K();
		}

		public void rZ(string value)
		{
			tokenRequestorId.TI(value);
		}

		public string fJ()
		{
			return tokenRequestorId.K();
		}

		public void fJ(string value)
		{
			token.TI(value);
		}

		public string fT()
		{
			return token.K();
		}

		public void fT(string value)
		{
			encryptionBlock.TI(value);
		}

		public string fG()
		{
			return encryptionBlock.K();
		}

		public void fG(string value)
		{
			encryptionTarget.TI(value);
		}

		public string fL()
		{
			return encryptionTarget.K();
		}

		public void fL(string value)
		{
			emvData.TI(value);
		}

		public string fI()
		{
			return emvData.K();
		}

		public void fI(string value)
		{
			xCodeResponse.TI(value);
		}

		public string fB()
		{
			return xCodeResponse.K();
		}

		public void fB(string value)
		{
			emvServiceCode.TI(value);
		}

		public string fX()
		{
			return emvServiceCode.K();
		}

		public void fX(string value)
		{
			ecommerceIndicator.TI(value);
		}

		public string fv()
		{
			return ecommerceIndicator.K();
		}

		public void fv(string value)
		{
			ecommerceUrl.TI(value);
		}

		public string fr()
		{
			return ecommerceUrl.K();
		}

		public void fr(string value)
		{
			customerServicePhone.TI(value);
		}

		public string ff()
		{
			return customerServicePhone.K();
		}

		public void ff(string value)
		{
			multiClearingSequenceCount.TI(value);
		}

		public string fy()
		{
			return multiClearingSequenceCount.K();
		}

		public void fy(string value)
		{
			multiClearingSequenceNumber.TI(value);
		}

		public string fp()
		{
			return multiClearingSequenceNumber.K();
		}

		public void fp(int value)
		{
			motoIndicator = value;
		}

		public int fH()
		{
			return motoIndicator;
		}

		public void fH(string value)
		{
			authCharacteristicsIndicator.TI(value);
		}

		public string fE()
		{
			return authCharacteristicsIndicator.K();
		}

		public void fE(string value)
		{
			marketSpecificDataIndicator.TI(value);
		}

		public string fD()
		{
			return marketSpecificDataIndicator.K();
		}

		public void fD(string value)
		{
			cardLevelResult.TI(value);
		}

		public string fn()
		{
			return cardLevelResult.K();
		}

		/// <summary>
		/// fn(int) sets taxAmountCapability, and fM() reads it back, while fM(bool) sets
		/// checkoutIndicator.
		/// </summary>
		public void fn(int value)
		{
			taxAmountCapability = value;
		}

		public int fM()
		{
			return taxAmountCapability;
		}

		public void fM(bool value)
		{
			checkoutIndicator = value;
		}

		public bool fS()
		{
			return checkoutIndicator;
		}

		public void fS(int value)
		{
			authIndicator = value;
		}

		public int fo()
		{
			return authIndicator;
		}

		public void fo(string value)
		{
			storedCredentialIndicator.TI(value);
		}

		public string fU()
		{
			return storedCredentialIndicator.K();
		}

		public void fU(bool value)
		{
			cofScheduled = value;
		}

		public bool fc()
		{
			return cofScheduled;
		}

		public void fc(string value)
		{
			ccvErrorCode.TI(value);
		}

		public string fk()
		{
			return ccvErrorCode.K();
		}

		public void fk(string value)
		{
			finalAuthIndicator.TI(value);
		}

		public string fW()
		{
			return finalAuthIndicator.K();
		}

		public void fW(string value)
		{
			posEntryModeChange.TI(value);
		}

		public string fQ()
		{
			return posEntryModeChange.K();
		}

		public void fQ(string value)
		{
			masterCardAdditionalData.TI(value);
		}

		public string fA()
		{
			return masterCardAdditionalData.K();
		}

		public void fA(string value)
		{
			transactionIntegrityClass.TI(value);
		}

		public string fZ()
		{
			return transactionIntegrityClass.K();
		}

		public void fZ(string value)
		{
			deviceTypeIndicator.TI(value);
		}

		public string yJ()
		{
			return deviceTypeIndicator.K();
		}

		public void yJ(string value)
		{
			citMitFrameworkIndicator.TI(value);
		}

		public string yT()
		{
			return citMitFrameworkIndicator.K();
		}

		public void yT(string value)
		{
			posData.TI(value);
		}

		public string yG()
		{
			return posData.K();
		}

		public void yG(string value)
		{
			goodsSoldCode.TI(value);
		}

		public string yL()
		{
			return goodsSoldCode.K();
		}

		public void yL(string value)
		{
			xid.TI(value);
		}

		public string yI()
		{
			return xid.K();
		}

		public void yI(string value)
		{
			cavv.TI(value);
		}

		public string yB()
		{
			return cavv.K();
		}

		public void yB(string value)
		{
			ucafCollectionIndicator.TI(value);
		}

		public string yX()
		{
			return ucafCollectionIndicator.K();
		}

		public void yX(string value)
		{
			programProtocol.TI(value);
		}

		public string yv()
		{
			return programProtocol.K();
		}

		public void yv(string value)
		{
			authorizationNetworkId.TI(value);
		}

		public string yr()
		{
			return authorizationNetworkId.K();
		}

		/// <summary>
		/// yf() returns ebtType, but yf(string) writes merchantFnsNumber. pf(vj) relies on yf() to
		/// choose the EBT elements.
		/// </summary>
		public int yf()
		{
			return ebtType;
		}

		public void yr(int value)
		{
			ebtType = value;
		}

		public string yy()
		{
			return merchantFnsNumber.K();
		}

		public void yf(string value)
		{
			merchantFnsNumber.TI(value);
		}

		public string yp()
		{
			return ewicDetails.K();
		}

		public void yy(string value)
		{
			ewicDetails.TI(value);
		}

		public string yH()
		{
			return cardSequenceNumber.K();
		}

		public void yp(string value)
		{
			cardSequenceNumber.TI(value);
		}

		public string yE()
		{
			return pinData.K();
		}

		public void yH(string value)
		{
			pinData.TI(value);
		}

		public string yD()
		{
			return keySerialNumberData.K();
		}

		public void yE(string value)
		{
			keySerialNumberData.TI(value);
		}

		public string yn()
		{
			return payeePhoneNumber.K();
		}

		public void yD(string value)
		{
			payeePhoneNumber.TI(value);
		}

		public string yM()
		{
			return payeeAccountNumber.K();
		}

		public void yn(string value)
		{
			payeeAccountNumber.TI(value);
		}

		public string yS()
		{
			return payeeId.K();
		}

		public void yM(string value)
		{
			payeeId.TI(value);
		}

		public SQz yo()
		{
			return level2Data;
		}

		/// <summary>
		/// Replaces the Level 2 object outright, so anything that level2Data held before is no
		/// longer reached from this record.
		/// </summary>
		public void yS(SQz value)
		{
			level2Data = value;
		}

		public string yU()
		{
			return level2DataXml.K();
		}

		public void yo(string value)
		{
			level2DataXml.TI(value);
		}

		public string yc()
		{
			return groupId.K();
		}

		public void yU(string value)
		{
			groupId.TI(value);
		}

		public string yk()
		{
			return folioNumber.K();
		}

		/// <summary>
		/// From here on, the lodging setters use fieldWriter with fixed sizes: folio 12, room
		/// number 6, reference 9, rate 9, extra charges 6, tax 7, dates 6, cardholder name 26 and
		/// phone 10.
		/// </summary>
		public void yc(string value)
		{
			fieldWriter.z(folioNumber, value, 12);
		}

		public string yW()
		{
			return roomNumber.K();
		}

		public void yk(string value)
		{
			fieldWriter.s(roomNumber, value, 6, 1);
		}

		public string yQ()
		{
			return lodgingReferenceNumber.K();
		}

		public void yW(string value)
		{
			fieldWriter.s(lodgingReferenceNumber, value, 9, 1);
		}

		public string yA()
		{
			return roomRate.K();
		}

		public void yQ(string value)
		{
			fieldWriter.s(roomRate, value, 9, 2);
		}

		public string yZ()
		{
			return extraCharges.K();
		}

		public void yA(string value)
		{
			fieldWriter.s(extraCharges, value, 6, 2);
		}

		public int pJ()
		{
			return programIndicator;
		}

		public void yZ(int value)
		{
			programIndicator = value;
		}

		public int pT()
		{
			return stayDuration;
		}

		public void pJ(int value)
		{
			stayDuration = value;
		}

		public string pG()
		{
			return roomTax.K();
		}

		public void pT(string value)
		{
			fieldWriter.s(roomTax, value, 7, 1);
		}

		public string pL()
		{
			return arrivalDate.K();
		}

		public void pG(string value)
		{
			fieldWriter.s(arrivalDate, value, 6, 2);
		}

		public string pI()
		{
			return departureDate.K();
		}

		/// <summary>
		/// departureDate is the source that BuildLocalDateTime reads when it builds the lodging
		/// local time.
		/// </summary>
		public void pL(string value)
		{
			fieldWriter.s(departureDate, value, 6, 2);
		}

		public string pB()
		{
			return cardholderName.K();
		}

		public void pI(string value)
		{
			fieldWriter.z(cardholderName, value, 26);
		}

		public string pX()
		{
			return lodgingPhoneNumber.K();
		}

		public void pB(string value)
		{
			fieldWriter.z(lodgingPhoneNumber, value, 10);
		}

		public bool pv()
		{
			return hotelNoShow;
		}

		public void pX(bool value)
		{
			hotelNoShow = value;
		}

		public int pr()
		{
			return lodgingChargeType;
		}

		public void pv(int value)
		{
			lodgingChargeType = value;
		}

		/// <summary>
		/// Returns every field to its start value. Text holders are cleared with A() except
		/// transactionCurrency, nested records are reset with eB() and AY(), and the ints take 0, 1
		/// or -1. py() calls this first, so elements missing from the XML leave these defaults in
		/// place.
		/// </summary>
		public void pf()
		{
			industry = 0;
			paymentType.A();
			transactionType = 0;
			settleTransactionType = 0;
			installmentCount = 0;
			installmentNumber = 0;
			referenceNumber.A();
			orderNumber.A();
			transactionAmount.A();
			merchantCategoryCode.A();
			settlementAmount.A();
			// The only holder that gets a value instead of being cleared, so a fresh record writes
			// TxnCrncy and feeds the same text into both AddAmtCrncy fields.
			transactionCurrency.TI("840");
			cardInputMode.A();
			terminalPinCapability.A();
			billPayment.eB();
			level2Data.AY();
			posEntryMode.A();
			posConditionCode.A();
			terminalCategoryCode.A();
			terminalEntryCapability.A();
			terminalLocationIndicator.A();
			// cardCaptureCapability, programIndicator and stayDuration start at 1, while the other
			// counters start at 0 or -1.
			cardCaptureCapability = 1;
			posId.A();
			transactionInitiator = 0;
			refundType.A();
			authorizationId.A();
			authorizationNetworkId.A();
			localDateTime.A();
			batchDetailStan.A();
			stan.A();
			transactionDateTime.A();
			responseCode.A();
			accountNumber.A();
			cvvResultCode.A();
			avsResultCode.A();
			cardType.A();
			merchantName.A();
			merchantAddress.A();
			merchantCity.A();
			merchantState.A();
			merchantCounty.A();
			merchantPostalCode.A();
			merchantCountry.A();
			merchantEmail.A();
			cashbackAmount.A();
			cashbackCurrency.A();
			clinicAmount.A();
			copayAmount.A();
			dentalAmount.A();
			healthcareAmount.A();
			prescriptionAmount.A();
			visionAmount.A();
			transactionFee.A();
			totalAuthorizedAmount.A();
			avsBillingAddress.A();
			avsBillingPostalCode.A();
			securityLevel.A();
			tokenType.A();
			token.A();
			encryptionBlock.A();
			encryptionTarget.A();
			merchantFnsNumber.A();
			cardSequenceNumber.A();
			ewicDetails.A();
			pinData.A();
			keySerialNumberData.A();
			level2DataXml.A();
			emvData.A();
			xCodeResponse.A();
			emvServiceCode.A();
			ecommerceIndicator.A();
			ecommerceUrl.A();
			customerServicePhone.A();
			multiClearingSequenceNumber.A();
			multiClearingSequenceCount.A();
			motoIndicator = 0;
			authCharacteristicsIndicator.A();
			marketSpecificDataIndicator.A();
			cardLevelResult.A();
			transactionId.A();
			ccvErrorCode.A();
			posEntryModeChange.A();
			masterCardAdditionalData.A();
			transactionIntegrityClass.A();
			finalAuthIndicator.A();
			validationCode.A();
			discoverPosEntry.A();
			discoverResponseCode.A();
			discoverTransactionQualifier.A();
			posData.A();
			goodsSoldCode.A();
			xid.A();
			cavv.A();
			ucafCollectionIndicator.A();
			safeKey.A();
			cavvResultCode.A();
			programProtocol.A();
			payeePhoneNumber.A();
			payeeAccountNumber.A();
			payeeId.A();
			// These -1 values are the "not set" markers that guards elsewhere look for: pf(vj)
			// tests ebtType and taxAmountCapability against -1. The expiry and entry source values
			// have no such test and are written as -1.
			expirationYear = -1;
			expirationMonth = -1;
			cardEntryDataSource = -1;
			partialAuthApprovalCapability = 0;
			plPosDebitFlag = 0;
			ebtType = -1;
			taxAmountCapability = -1;
			checkoutIndicator = false;
			authIndicator = 0;
			storedCredentialIndicator.A();
			cofScheduled = false;
			deviceTypeIndicator.A();
			citMitFrameworkIndicator.A();
			statusFlag = false;
			folioNumber.A();
			roomNumber.A();
			lodgingReferenceNumber.A();
			roomRate.A();
			extraCharges.A();
			programIndicator = 1;
			stayDuration = 1;
			roomTax.A();
			arrivalDate.A();
			departureDate.A();
			cardholderName.A();
			lodgingPhoneNumber.A();
			hotelNoShow = false;
			lodgingChargeType = 0;
		}

		/// <summary>
		/// Fills the account number, expiry year and month, and entry data source from a card
		/// reader. The s() branch looks for '^' separators and the x() branch for '='. When neither
		/// applies, the reader's own values are copied directly. Every path returns 0, including
		/// the early exits on empty text or a missing separator, so the result cannot tell success
		/// from failure.
		/// </summary>
		public int pr(SPy cardReader)
		{
			int result = 0;
			vj track = new vj();

			// XH(int) stores the reader's e() as cardEntryDataSource, not as a month.
			XH(cardReader.e());
			if (cardReader.s())
			{
				track.TI(cardReader.F());
				// When track text is empty, the method returns before the account or expiry fields
				// are touched, so they keep their earlier values.
				if (track.g() == 0)
				{
					result = 0;
					return result;
				}
				int firstSeparator = track.TD('^');
				// The second search starts one past the first '^'. If either search returns -1,
				// the method stops before anything is written to accountNumber.
				int secondSeparator = track.S('^', firstSeparator + 1);
				if (firstSeparator == -1 || secondSeparator == -1)
				{
					result = 0;
					return result;
				}
				// The account is copied starting after the first character, with a count of
				// firstSeparator - 1. For example, a first '^' at index 17 gives a count of 16
				// characters starting at index 1.
				accountNumber.Y(track.TW(1), firstSeparator - 1);
				// The raw account text goes into SPW through m(), q() runs on it, and e() produces
				// the value that replaces accountNumber.
				SPW normalizer = new SPW();
				normalizer.m(accountNumber.K());
				normalizer.q();
				accountNumber.TI(normalizer.e());
				vj expiry = new vj();
				// Reads two characters right after the second '^' as the year, then the next two
				// as the month. For example, with the second '^' at index 40, the year comes from
				// index 41 and the month from index 43.
				expiry.Y(track.TW(secondSeparator + 1), 2);
				Xy(expiry.h());
				expiry.Y(track.TW(secondSeparator + 3), 2);
				Xp(expiry.h());
				return result;
			}
			else
			{
				if (cardReader.x())
				{
					track.TI(cardReader.F());
					if (track.g() == 0)
					{
						result = 0;
						return result;
					}
					// In this layout the account begins at the start of the text. With '=' at
					// index 16, the first 16 characters become the account, and the expiry starts
					// at index 17.
					int separator = track.TD('=');
					if (separator == -1)
					{
						result = 0;
						return result;
					}
					accountNumber.Y(track.K(), separator);
					SPW normalizer2 = new SPW();
					normalizer2.m(accountNumber.K());
					normalizer2.q();
					accountNumber.TI(normalizer2.e());
					vj expiry2 = new vj();
					expiry2.Y(track.TW(separator + 1), 2);
					Xy(expiry2.h());
					expiry2.Y(track.TW(separator + 3), 2);
					Xp(expiry2.h());
					return result;
				}
				// This branch runs when the reader reports neither track layout. The entry source
				// is set a second time, and the account, month (u()) and year (q()) come from the
				// reader as they are, without SPW.
				XH(cardReader.e());
				Xf(cardReader.N());
				Xp(cardReader.u());
				Xy(cardReader.q());
				return result;
			}
		}

		/// <summary>
		/// Writes the record as an FDMSRcDetailAggregate XML string into xml. TI starts xml over
		/// with the XML declaration, and each element is then appended. The output is mostly the
		/// inverse of py(), though a few elements are written only under conditions that py() does
		/// not mirror. The call also refreshes level2DataXml as a side effect.
		/// </summary>
		public void pf(vj xml)
		{
			xml.TI("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			xml.A("<");
			xml.A("FDMSRcDetailAggregate");
			xml.A(">");
			// Numeric fields go through AppendNumberElement, so only the explicit guards below
			// keep out defaults such as 0 or -1. Unguarded ones like ExpYear are written even at
			// -1.
			AppendNumberElement(xml, "Industry", Bc());
			AppendElement(xml, "Payment", XA());
			AppendNumberElement(xml, "TxnType", Xc());
			AppendElement(xml, "RefNum", XU());
			AppendElement(xml, "OrderNum", XZ());
			AppendElement(xml, "BatchDetailSTAN", BA());
			AppendElement(xml, "TxnAmt", XT());
			AppendElement(xml, "SettlementAmount", XL());
			AppendElement(xml, "TxnCrncy", vJ());
			AppendElement(xml, "MerchCatCode", XG());
			AppendElement(xml, "POSEntryMode", this.vU());
			AppendElement(xml, "POSCondCode", vc());
			AppendElement(xml, "TermCatCode", this.vk());
			AppendElement(xml, "TermEntryCapablt", this.vW());
			AppendElement(xml, "TermLocInd", this.vQ());
			AppendNumberElement(xml, "CardCaptCap", this.vA());
			AppendElement(xml, "POSID", vZ());
			AppendNumberElement(xml, "PLPOSDebitFlg", rJ());
			AppendElement(xml, "CardInputMode", vT());
			AppendElement(xml, "TermPinCapability", this.vG());
			// TranInit, BillPymtTxnInd, InstallmentType and the MIT codes are written only when
			// nonzero or positive. This keeps out the zeros that pf() leaves behind.
			if (rT() != 0)
			{
				AppendNumberElement(xml, "TranInit", rT());
			}
			AppendElement(xml, "RefundType", rG());
			if (this.vL() > 0)
			{
				AppendNumberElement(xml, "BillPymtTxnInd", this.vL());
			}
			AppendElement(xml, "InstallInvNum", vI());
			AppendElement(xml, "InstallPymntDesc", vB());
			if (vX() > 0)
			{
				AppendNumberElement(xml, "InstallmentType", vX());
			}
			AppendElement(xml, "MITTotPymtCt", this.vv());
			if (vr() > 0)
			{
				AppendNumberElement(xml, "MITAmtType", vr());
			}
			AppendElement(xml, "MITAmt", vf());
			AppendElement(xml, "MITUniqueID", this.vy());
			if (vp() > 0)
			{
				AppendNumberElement(xml, "MITFreq", vp());
			}
			if (vH() > 0)
			{
				AppendNumberElement(xml, "MITValFlag", vH());
			}
			AppendElement(xml, "MITValRef", this.vE());
			if (this.vD() > 0)
			{
				AppendNumberElement(xml, "MITSeqInd", this.vD());
			}
			AppendElement(xml, "MITPymtCrncy", this.vn());
			AppendElement(xml, "MITTotPymtAmt", vM());
			if (this.vS() > 0)
			{
				AppendNumberElement(xml, "MITPymtType", this.vS());
			}
			AppendElement(xml, "MITRegRefNum", vo());
			// yr() here reads authorizationNetworkId. The same name with an int argument sets
			// ebtType.
			AppendElement(xml, "AuthID", Bk());
			AppendElement(xml, "AthNtwkID", yr());
			AppendElement(xml, "LocalDateTime", BW());
			AppendElement(xml, "STAN", BZ());
			AppendElement(xml, "TranDateTime", XJ());
			AppendElement(xml, "RespCode", BQ());
			AppendElement(xml, "AcctNum", Xy());
			AppendNumberElement(xml, "ExpYear", Xp());
			AppendNumberElement(xml, "ExpMonth", XH());
			AppendNumberElement(xml, "CardEntryDataSource", XE());
			AppendElement(xml, "CVVResultCode", Xf());
			AppendElement(xml, "AVSResultCode", Xr());
			AppendElement(xml, "CardType", XM());
			AppendElement(xml, "MerchName", rL());
			AppendElement(xml, "MerchAddr", rI());
			AppendElement(xml, "MerchCity", rB());
			AppendElement(xml, "MerchState", rX());
			AppendElement(xml, "MerchCnty", rv());
			AppendElement(xml, "MerchPostalCode", rr());
			AppendElement(xml, "MerchCtry", rf());
			AppendElement(xml, "MerchEmail", ry());
			AppendElement(xml, "GroupID", yc());
			AppendElement(xml, "AddAmtCashback", rp());
			AppendElement(xml, "AddAmtCashbackCrncy", rH());
			AppendElement(xml, "ClinicAmount", rE());
			AppendElement(xml, "CopayAmount", rD());
			AppendElement(xml, "DentalAmount", rn());
			AppendElement(xml, "HealthcareAmount", rM());
			AppendElement(xml, "PrescriptionAmount", rS());
			AppendElement(xml, "VisionAmount", ro());
			AppendElement(xml, "TranFee", rU());
			AppendElement(xml, "TotalAuthorizedAmount", rc());
			AppendNumberElement(xml, "PartAuthrztnApprvlCapablt", rk());
			AppendElement(xml, "AVSBillingAddr", rW());
			AppendElement(xml, "AVSBillingPostalCode", rQ());
			AppendElement(xml, "SctyLvl", rA());
			AppendElement(xml, "TknType", rZ());
			AppendElement(xml, "Tkn", fT());
			AppendElement(xml, "EncrptBlock", fG());
			AppendElement(xml, "EncrptTrgt", fL());
			AppendElement(xml, "TknReqID", fJ());
			AppendElement(xml, "EMVData", fI());
			AppendElement(xml, "XCodeResp", fB());
			AppendElement(xml, "EMVServCode", fX());
			AppendElement(xml, "ECI", fv());
			AppendElement(xml, "EcommURL", fr());
			AppendElement(xml, "CustSvcPhoneNumber", ff());
			AppendElement(xml, "MCSN", fp());
			AppendElement(xml, "MCSC", fy());
			if (fH() > 0)
			{
				AppendNumberElement(xml, "MOTOIndicator", fH());
			}
			AppendElement(xml, "ACI", fE());
			AppendElement(xml, "MSDI", fD());
			AppendElement(xml, "CardLevelResult", fn());
			AppendElement(xml, "TransactionId", XI());
			// fM() returns taxAmountCapability, so the -1 default from pf() suppresses this
			// element.
			if (!(fM() == -1))
			{
				AppendNumberElement(xml, "TaxAmtCapablt", fM());
			}
			// CheckoutInd appears only when the flag is true. CofSchedInd is always written, as
			// "True" or "False".
			if (checkoutIndicator)
			{
				AppendElement(xml, "CheckoutInd", "True");
			}
			if (fo() != 0)
			{
				AppendNumberElement(xml, "AuthInd", fo());
			}
			AppendElement(xml, "StoredCredInd", fU());
			AppendElement(xml, "CofSchedInd", fc() ? "True" : "False");
			AppendElement(xml, "CCVErrorCode", fk());
			AppendElement(xml, "POSEntryModeChg", fQ());
			AppendElement(xml, "MCAddData", fA());
			AppendElement(xml, "TranIntgClass", fZ());
			AppendElement(xml, "FinAuthInd", fW());
			AppendElement(xml, "DevTypeInd", yJ());
			AppendElement(xml, "CITMITFrameInd", yT());
			AppendElement(xml, "ValidationCode", XB());
			AppendElement(xml, "DiscPOSEntry", XD());
			AppendElement(xml, "DiscRespCode", XX());
			AppendElement(xml, "POSData", this.yG());
			AppendElement(xml, "DiscTransQualifier", Xv());
			AppendElement(xml, "GdSoldCd", this.yL());
			AppendElement(xml, "XID", yI());
			AppendElement(xml, "CAVV", yB());
			AppendElement(xml, "UCAFCollectInd", yX());
			AppendElement(xml, "SafeKey", Xo());
			AppendElement(xml, "CAVVResultCode", XS());
			AppendElement(xml, "PROGRAMPROTOCOL", this.yv());
			// The EBT elements appear only once ebtType is set. PIN data and the key serial number
			// come with any EBT type, the FNS number and card sequence with type 1, and
			// EWICDetails with type 2.
			if (!(yf() == -1))
			{
				AppendNumberElement(xml, "EBTType", yf());
				AppendElement(xml, "PINData", this.yE());
				AppendElement(xml, "KeySerialNumData", this.yD());
				if (yf() == 1)
				{
					AppendElement(xml, "MerchFNSNum", this.yy());
					AppendElement(xml, "CardSeqNum", yH());
				}
				if (yf() == 2)
				{
					AppendElement(xml, "EWICDetails", yp());
				}
			}
			AppendElement(xml, "PayeePhoneNum", this.yn());
			AppendElement(xml, "PayeeAcctNum", yM());
			AppendElement(xml, "PayeeID", this.yS());
			// When level2Data reports AE() as true, it is first given the account's card type and
			// then its AM() text replaces level2DataXml. This is why writing the aggregate changes
			// the record.
			if (level2Data != null && level2Data.AE())
			{
				level2Data.fO(GetAccountCardType());
				yo(level2Data.AM());
			}
			AppendElement(xml, "Level2Data", this.yU());
			AppendElement(xml, "FolioNum", this.yk());
			AppendElement(xml, "RoomNum", this.yW());
			AppendElement(xml, "LodRefNum", this.yQ());
			AppendElement(xml, "RoomRt", this.yA());
			AppendElement(xml, "RmTax", pG());
			AppendNumberElement(xml, "ProgramInd", pJ());
			AppendElement(xml, "ArvDate", pL());
			AppendElement(xml, "DepDate", pI());
			AppendNumberElement(xml, "Duration", pT());
			AppendElement(xml, "CHName", pB());
			AppendElement(xml, "LodPhnNum", pX());
			// A false flag passes empty text, and AppendElement then writes no HotelNoShow
			// element.
			AppendElement(xml, "HotelNoShow", pv() ? "1" : "");
			AppendNumberElement(xml, "LodChargeType", pr());
			AppendElement(xml, "ExtraChrgs", yZ());
			AppendNumberElement(xml, "SettleTxnType", Xk());
			if (XW() > 0)
			{
				AppendNumberElement(xml, "InstallmentCount", XW());
			}
			if (XQ() > 0)
			{
				AppendNumberElement(xml, "InstallmentNumber", XQ());
			}
			xml.A("</");
			xml.A("FDMSRcDetailAggregate");
			xml.A(">");
		}

		/// <summary>
		/// Loads the record from an FDMSRcDetailAggregate XML string. It resets through pf() first
		/// and fails with vC 592 when the root path is absent. It then reads each element into its
		/// setter, converting numeric ones with this.j. Length and range rules therefore apply, and
		/// a value that fails them throws partway through.
		/// </summary>
		public void py(string xmlText)
		{
			ki reader = new ki(null, new object());
			SPb fieldReader = new SPb();
			vj rootPath = new vj();
			vj childPath = new vj();
			// The reset must come before any setter runs, so that defaults such as -1 for the tax
			// and EBT values survive when the element is missing.
			pf();
			reader.Wd(true);
			reader.j(xmlText);
			rootPath.A("/");
			rootPath.A("FDMSRcDetailAggregate");
			rootPath.A("/");
			if (!reader.WN(rootPath.K()))
			{
				throw new vC(592, "Invalid XML aggregate.");
			}
			// Numeric elements are converted by this.j before they reach int setters such as BU.
			BU(this.j(fieldReader.W(reader, rootPath.K(), "Industry")));
			XQ(fieldReader.W(reader, rootPath.K(), "Payment"));
			// TxnType feeds XU(int), which writes transactionType. Xc(int) is reserved for
			// SettleTxnType near the end.
			XU(this.j(fieldReader.W(reader, rootPath.K(), "TxnType")));
			Xo(fieldReader.W(reader, rootPath.K(), "RefNum"));
			XA(fieldReader.W(reader, rootPath.K(), "OrderNum"));
			BQ(fieldReader.W(reader, rootPath.K(), "BatchDetailSTAN"));
			XJ(fieldReader.W(reader, rootPath.K(), "TxnAmt"));
			// The int that XG returns is discarded here.
			XG(fieldReader.W(reader, rootPath.K(), "SettlementAmount"));
			XZ(fieldReader.W(reader, rootPath.K(), "TxnCrncy"));
			XT(fieldReader.W(reader, rootPath.K(), "MerchCatCode"));
			vo(fieldReader.W(reader, rootPath.K(), "POSEntryMode"));
			vU(fieldReader.W(reader, rootPath.K(), "POSCondCode"));
			vc(fieldReader.W(reader, rootPath.K(), "TermCatCode"));
			vk(fieldReader.W(reader, rootPath.K(), "TermEntryCapablt"));
			vW(fieldReader.W(reader, rootPath.K(), "TermLocInd"));
			vQ(this.j(fieldReader.W(reader, rootPath.K(), "CardCaptCap")));
			vA(fieldReader.W(reader, rootPath.K(), "POSID"));
			vZ(this.j(fieldReader.W(reader, rootPath.K(), "PLPOSDebitFlg")));
			vJ(fieldReader.W(reader, rootPath.K(), "CardInputMode"));
			vT(fieldReader.W(reader, rootPath.K(), "TermPinCapability"));
			rJ(this.j(fieldReader.W(reader, rootPath.K(), "TranInit")));
			rT(fieldReader.W(reader, rootPath.K(), "RefundType"));
			vG(this.j(fieldReader.W(reader, rootPath.K(), "BillPymtTxnInd")));
			vL(fieldReader.W(reader, rootPath.K(), "InstallInvNum"));
			vI(fieldReader.W(reader, rootPath.K(), "InstallPymntDesc"));
			vB(this.j(fieldReader.W(reader, rootPath.K(), "InstallmentType")));
			vX(fieldReader.W(reader, rootPath.K(), "MITTotPymtCt"));
			vv(this.j(fieldReader.W(reader, rootPath.K(), "MITAmtType")));
			vr(fieldReader.W(reader, rootPath.K(), "MITAmt"));
			vf(fieldReader.W(reader, rootPath.K(), "MITUniqueID"));
			vy(this.j(fieldReader.W(reader, rootPath.K(), "MITFreq")));
			vp(this.j(fieldReader.W(reader, rootPath.K(), "MITValFlag")));
			vH(fieldReader.W(reader, rootPath.K(), "MITValRef"));
			vE(this.j(fieldReader.W(reader, rootPath.K(), "MITSeqInd")));
			vD(fieldReader.W(reader, rootPath.K(), "MITPymtCrncy"));
			vn(fieldReader.W(reader, rootPath.K(), "MITTotPymtAmt"));
			vM(this.j(fieldReader.W(reader, rootPath.K(), "MITPymtType")));
			vS(fieldReader.W(reader, rootPath.K(), "MITRegRefNum"));
			Bc(fieldReader.W(reader, rootPath.K(), "AuthID"));
			yv(fieldReader.W(reader, rootPath.K(), "AthNtwkID"));
			Bk(fieldReader.W(reader, rootPath.K(), "LocalDateTime"));
			BA(fieldReader.W(reader, rootPath.K(), "STAN"));
			BZ(fieldReader.W(reader, rootPath.K(), "TranDateTime"));
			BW(fieldReader.W(reader, rootPath.K(), "RespCode"));
			Xf(fieldReader.W(reader, rootPath.K(), "AcctNum"));
			Xy(this.j(fieldReader.W(reader, rootPath.K(), "ExpYear")));
			Xp(this.j(fieldReader.W(reader, rootPath.K(), "ExpMonth")));
			XH(this.j(fieldReader.W(reader, rootPath.K(), "CardEntryDataSource")));
			Xr(fieldReader.W(reader, rootPath.K(), "CVVResultCode"));
			Xv(fieldReader.W(reader, rootPath.K(), "AVSResultCode"));
			Xn(fieldReader.W(reader, rootPath.K(), "CardType"));
			rG(fieldReader.W(reader, rootPath.K(), "MerchName"));
			rL(fieldReader.W(reader, rootPath.K(), "MerchAddr"));
			rI(fieldReader.W(reader, rootPath.K(), "MerchCity"));
			rB(fieldReader.W(reader, rootPath.K(), "MerchState"));
			rX(fieldReader.W(reader, rootPath.K(), "MerchCnty"));
			rv(fieldReader.W(reader, rootPath.K(), "MerchPostalCode"));
			rr(fieldReader.W(reader, rootPath.K(), "MerchCtry"));
			rf(fieldReader.W(reader, rootPath.K(), "MerchEmail"));
			yU(fieldReader.W(reader, rootPath.K(), "GroupID"));
			ry(fieldReader.W(reader, rootPath.K(), "AddAmtCashback"));
			rp(fieldReader.W(reader, rootPath.K(), "AddAmtCashbackCrncy"));
			rH(fieldReader.W(reader, rootPath.K(), "ClinicAmount"));
			rE(fieldReader.W(reader, rootPath.K(), "CopayAmount"));
			rD(fieldReader.W(reader, rootPath.K(), "DentalAmount"));
			rn(fieldReader.W(reader, rootPath.K(), "HealthcareAmount"));
			rM(fieldReader.W(reader, rootPath.K(), "PrescriptionAmount"));
			rS(fieldReader.W(reader, rootPath.K(), "VisionAmount"));
			ro(fieldReader.W(reader, rootPath.K(), "TranFee"));
			rU(fieldReader.W(reader, rootPath.K(), "TotalAuthorizedAmount"));
			rc(this.j(fieldReader.W(reader, rootPath.K(), "PartAuthrztnApprvlCapablt")));
			rk(fieldReader.W(reader, rootPath.K(), "AVSBillingAddr"));
			rW(fieldReader.W(reader, rootPath.K(), "AVSBillingPostalCode"));
			rQ(fieldReader.W(reader, rootPath.K(), "SctyLvl"));
			rA(fieldReader.W(reader, rootPath.K(), "TknType"));
			fJ(fieldReader.W(reader, rootPath.K(), "Tkn"));
			fT(fieldReader.W(reader, rootPath.K(), "EncrptBlock"));
			fG(fieldReader.W(reader, rootPath.K(), "EncrptTrgt"));
			rZ(fieldReader.W(reader, rootPath.K(), "TknReqID"));
			fL(fieldReader.W(reader, rootPath.K(), "EMVData"));
			fI(fieldReader.W(reader, rootPath.K(), "XCodeResp"));
			fB(fieldReader.W(reader, rootPath.K(), "EMVServCode"));
			fX(fieldReader.W(reader, rootPath.K(), "ECI"));
			fv(fieldReader.W(reader, rootPath.K(), "EcommURL"));
			fr(fieldReader.W(reader, rootPath.K(), "CustSvcPhoneNumber"));
			fy(fieldReader.W(reader, rootPath.K(), "MCSN"));
			ff(fieldReader.W(reader, rootPath.K(), "MCSC"));
			fp(this.j(fieldReader.W(reader, rootPath.K(), "MOTOIndicator")));
			fH(fieldReader.W(reader, rootPath.K(), "ACI"));
			fE(fieldReader.W(reader, rootPath.K(), "MSDI"));
			fD(fieldReader.W(reader, rootPath.K(), "CardLevelResult"));
			XL(fieldReader.W(reader, rootPath.K(), "TransactionId"));
			// TaxAmtCapablt, CheckoutInd and AuthInd are applied only when TL returns above zero
			// for their text. Otherwise taxAmountCapability stays -1, checkoutIndicator false and
			// authIndicator 0.
			if (this.TL(fieldReader.W(reader, rootPath.K(), "TaxAmtCapablt")) > 0)
			{
				fn(this.j(fieldReader.W(reader, rootPath.K(), "TaxAmtCapablt")));
			}
			if (this.TL(fieldReader.W(reader, rootPath.K(), "CheckoutInd")) > 0)
			{
				bool checkout;
				// Checkout is true only when n returns 0 for the element text and "True". Any
				// other text sets it false.
				if (this.n(fieldReader.W(reader, rootPath.K(), "CheckoutInd"), "True") != 0)
				{
					checkout = false;
				}
				else
				{
					checkout = true;
				}
				fM(checkout);
			}
			if (this.TL(fieldReader.W(reader, rootPath.K(), "AuthInd")) > 0)
			{
				fS(this.j(fieldReader.W(reader, rootPath.K(), "AuthInd")));
			}
			fo(fieldReader.W(reader, rootPath.K(), "StoredCredInd"));
			bool scheduled;
			// Unlike CheckoutInd, this is set on every call. A missing or non-matching CofSchedInd
			// turns cofScheduled false.
			if (this.n(fieldReader.W(reader, rootPath.K(), "CofSchedInd"), "True") != 0)
			{
				scheduled = false;
			}
			else
			{
				scheduled = true;
			}
			fU(scheduled);
			fc(fieldReader.W(reader, rootPath.K(), "CCVErrorCode"));
			fW(fieldReader.W(reader, rootPath.K(), "POSEntryModeChg"));
			fQ(fieldReader.W(reader, rootPath.K(), "MCAddData"));
			fA(fieldReader.W(reader, rootPath.K(), "TranIntgClass"));
			fk(fieldReader.W(reader, rootPath.K(), "FinAuthInd"));
			fZ(fieldReader.W(reader, rootPath.K(), "DevTypeInd"));
			yJ(fieldReader.W(reader, rootPath.K(), "CITMITFrameInd"));
			XI(fieldReader.W(reader, rootPath.K(), "ValidationCode"));
			XE(fieldReader.W(reader, rootPath.K(), "DiscPOSEntry"));
			XB(fieldReader.W(reader, rootPath.K(), "DiscRespCode"));
			yT(fieldReader.W(reader, rootPath.K(), "POSData"));
			XX(fieldReader.W(reader, rootPath.K(), "DiscTransQualifier"));
			yG(fieldReader.W(reader, rootPath.K(), "GdSoldCd"));
			yL(fieldReader.W(reader, rootPath.K(), "XID"));
			yI(fieldReader.W(reader, rootPath.K(), "CAVV"));
			yB(fieldReader.W(reader, rootPath.K(), "UCAFCollectInd"));
			XS(fieldReader.W(reader, rootPath.K(), "SafeKey"));
			XM(fieldReader.W(reader, rootPath.K(), "CAVVResultCode"));
			yX(fieldReader.W(reader, rootPath.K(), "PROGRAMPROTOCOL"));
			// EBTType, MerchFNSNum and CardSeqNum are each read on their own TL check. This means
			// the FNS number and card sequence can load even when ebtType stays -1.
			if (this.TL(fieldReader.W(reader, rootPath.K(), "EBTType")) > 0)
			{
				yr(this.j(fieldReader.W(reader, rootPath.K(), "EBTType")));
			}
			if (this.TL(fieldReader.W(reader, rootPath.K(), "MerchFNSNum")) > 0)
			{
				yf(fieldReader.W(reader, rootPath.K(), "MerchFNSNum"));
			}
			if (this.TL(fieldReader.W(reader, rootPath.K(), "CardSeqNum")) > 0)
			{
				yp(fieldReader.W(reader, rootPath.K(), "CardSeqNum"));
			}
			// EWICDetails is located as a child node path and read with fieldReader.w instead of
			// W. The text goes to yy(string), which writes ewicDetails.
			childPath.A("/");
			childPath.A("FDMSRcDetailAggregate");
			childPath.A("/");
			childPath.A("EWICDetails");
			childPath.A("/");
			if (reader.WN(childPath.K()))
			{
				this.yy(fieldReader.w(reader, childPath.K()));
			}
			// PINData and KeySerialNumData are read without an EBT check, though pf(vj) writes
			// them only inside the EBT block.
			yH(fieldReader.W(reader, rootPath.K(), "PINData"));
			this.yE(fieldReader.W(reader, rootPath.K(), "KeySerialNumData"));
			this.yD(fieldReader.W(reader, rootPath.K(), "PayeePhoneNum"));
			this.yn(fieldReader.W(reader, rootPath.K(), "PayeeAcctNum"));
			yM(fieldReader.W(reader, rootPath.K(), "PayeeID"));
			yc(fieldReader.W(reader, rootPath.K(), "FolioNum"));
			this.yk(fieldReader.W(reader, rootPath.K(), "RoomNum"));
			this.yW(fieldReader.W(reader, rootPath.K(), "LodRefNum"));
			this.yQ(fieldReader.W(reader, rootPath.K(), "RoomRt"));
			pT(fieldReader.W(reader, rootPath.K(), "RmTax"));
			yZ(this.j(fieldReader.W(reader, rootPath.K(), "ProgramInd")));
			pG(fieldReader.W(reader, rootPath.K(), "ArvDate"));
			pL(fieldReader.W(reader, rootPath.K(), "DepDate"));
			pJ(this.j(fieldReader.W(reader, rootPath.K(), "Duration")));
			pI(fieldReader.W(reader, rootPath.K(), "CHName"));
			pB(fieldReader.W(reader, rootPath.K(), "LodPhnNum"));
			// HotelNoShow is true only when n reports a match with "1", which is the text pf(vj)
			// writes for a true flag.
			pX(this.n(fieldReader.W(reader, rootPath.K(), "HotelNoShow"), "1") == 0);
			pv(this.j(fieldReader.W(reader, rootPath.K(), "LodChargeType")));
			this.yA(fieldReader.W(reader, rootPath.K(), "ExtraChrgs"));
			// These three setters range-check their values. Because they run last, an out-of-range
			// SettleTxnType or installment value throws after every other field has already been
			// loaded.
			Xc(this.j(fieldReader.W(reader, rootPath.K(), "SettleTxnType")));
			Xk(this.j(fieldReader.W(reader, rootPath.K(), "InstallmentCount")));
			XW(this.j(fieldReader.W(reader, rootPath.K(), "InstallmentNumber")));
			// childPath is cleared with the same A() call that pf() uses on holders, then rebuilt
			// for the Level2Data node.
			childPath.A();
			childPath.A("/");
			childPath.A("FDMSRcDetailAggregate");
			childPath.A("/");
			childPath.A("Level2Data");
			childPath.A("/");
			if (reader.WN(childPath.K()))
			{
				// The raw Level2Data text is stored first, then passed to level2Data.fB, so the
				// object and the text start out matching.
				yo(fieldReader.w(reader, childPath.K()));
				level2Data.fB(this.yU());
			}
		}

		/// <summary>
		/// Turns value into text with TJ and hands it to AppendElement. That text is written only
		/// if it is non-empty.
		/// </summary>
		private static void AppendNumberElement(vj xml, string name, int value)
		{
			vj text = new vj();
			text.TJ(value);
			SSS.AppendElement(xml, name, text.K());
		}

		/// <summary>
		/// Null or empty values produce no element at all. Otherwise SecurityElement.Escape
		/// replaces &amp;, &lt;, &gt;, " and ' with entities; for example, "A&amp;B" becomes
		/// "A&amp;amp;B".
		/// </summary>
		private static void AppendElement(vj xml, string name, string value)
		{
			if (value != null && value.Length > 0)
			{
				xml.A("<");
				xml.A(name);
				xml.A(">");
				xml.A(System.Security.SecurityElement.Escape(value));
				xml.A("</");
				xml.A(name);
				xml.A(">");
			}
		}

		/// <summary>
		/// Appends the settlement request body to request. The common, bill pay, card, additional
		/// amount, EMV, e-commerce and secure groups come first; the brand and Level 2 groups
		/// follow only for payment type "Credit"; the original authorization and lodging groups
		/// come last. It returns 0 whatever the group writers return.
		/// </summary>
		public int d(vj request, string merchantXml)
		{
			this.WriteCommonGroup(request, merchantXml);
			WriteBillPayGroup(request);
			this.WriteCardGroup(request);
			WriteAdditionalAmountGroup(request);
			WriteEmvGroup(request);
			WriteEcommerceGroup(request);
			this.WriteSecureTransactionGroup(request);
			// n returning 0 counts as a match, so brand groups are skipped whenever the payment
			// type text is anything other than "Credit".
			if (this.n(this.XA(), "Credit") == 0)
			{
				WriteVisaGroup(request);
				WriteMasterCardGroup(request);
				WriteDiscoverGroup(request);
				WriteAmexGroup(request);
				WritePurchaseCardLevel2Group(request);
			}
			this.WriteOriginalAuthGroup(request);
			this.WriteLodgingGroup(request);
			int result = 0;
			return result;
		}

		/// <summary>
		/// Always writes CommonGrp straight into request, with no C() length check. merchantXml is
		/// inserted as given, between OrderNum and MerchCatCode.
		/// </summary>
		private int WriteCommonGroup(vj request, string merchantXml)
		{
			vj localTime = new vj();
			vj transmissionTime = new vj();
			// LocalDateTime may come from the lodging departure date, while TrnmsnDateTime always
			// comes from the clock through BuildDateTime(true).
			this.BuildLocalDateTime(localTime);
			this.BuildDateTime(true, transmissionTime);
			request.A("<CommonGrp>");
			fieldWriter.q(request, "PymtType", this.XA());
			fieldWriter.q(request, "TxnType", "BatchSettleDetail");
			fieldWriter.s(request, "LocalDateTime", localTime);
			fieldWriter.s(request, "TrnmsnDateTime", transmissionTime);
			// BA() returns batchDetailStan, so the batch detail STAN, not the original STAN, goes
			// out here.
			fieldWriter.q(request, "STAN", this.BA());
			fieldWriter.q(request, "RefNum", this.XU());
			fieldWriter.q(request, "OrderNum", this.XZ());
			request.A(merchantXml);
			fieldWriter.q(request, "MerchCatCode", this.XG());
			fieldWriter.q(request, "POSEntryMode", this.vU());
			fieldWriter.q(request, "POSCondCode", this.vc());
			// If the stored terminal category text does not pass the TL check, pQ() supplies a
			// code derived from POS entry mode and industry.
			fieldWriter.q(request, "TermCatCode", (this.TL(this.vk()) > 0) ? this.vk() : this.pQ());
			fieldWriter.q(request, "TermEntryCapablt", this.vW());
			// TxnAmt in the request uses the settlement amount (XL()). The transaction amount
			// appears only as the TotalAuthAmt fallback.
			fieldWriter.q(request, "TxnAmt", this.XL());
			fieldWriter.q(request, "TxnCrncy", this.vJ());
			fieldWriter.q(request, "TermLocInd", this.vQ());
			fieldWriter.x(request, "CardCaptCap", this.vA());
			fieldWriter.q(request, "GroupID", this.yc());
			fieldWriter.q(request, "POSID", this.vZ());
			// SettleInd is always "2", and the empty MerchCtryOfOrigin and AgreementID values are
			// handed to fieldWriter.q just like any other text.
			fieldWriter.q(request, "SettleInd", "2");
			fieldWriter.q(request, "TranInit", this.GetTransactionInitiatorText());
			fieldWriter.q(request, "MerchCtryOfOrigin", "");
			fieldWriter.q(request, "AgreementID", "");
			request.A("</CommonGrp>");
			int result = 0;
			return result;
		}

		/// <summary>
		/// Returns at once when the bill payment indicator vL() is 0. Otherwise it builds
		/// BillPayGrp in its own buffer and appends it only if C() finds content beyond the bare
		/// tags.
		/// </summary>
		private int WriteBillPayGroup(vj request)
		{
			vj group = new vj();
			if (this.vL() == 0)
			{
				int result = 0;
				return result;
			}
			group.A("<BillPayGrp>");
			// BillPymtTxnInd goes out only for industries 1, 4 and 6, while the installment and
			// MIT fields below require industry 4.
			if ((this.Bc() == 1 || this.Bc() == 4) || this.Bc() == 6)
			{
				fieldWriter.q(group, "BillPymtTxnInd", this.GetBillPaymentIndicatorText());
			}
			if (this.Bc() == 4)
			{
				// The test is true when the card type matches Discover or JCB, or when it matches
				// Diners. That makes it the same three-brand check used for the Discover group.
				if (!(this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
				{
					fieldWriter.q(group, "InstallmentType", this.GetInstallmentTypeText());
				}
				// This variant adds Visa to the brand list, so the MIT count, amount type, amount,
				// frequency and validation flag go out for Visa, Discover, JCB or Diners.
				if (!(this.n(this.XM(), "Visa") != 0 && this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
				{
					fieldWriter.q(group, "MITTotPymtCt", this.vv());
					fieldWriter.q(group, "MITAmtType", this.GetMitAmountTypeText());
					fieldWriter.q(group, "MITAmt", this.vf());
				}
				if (!(this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
				{
					fieldWriter.q(group, "MITUniqueID", this.vy());
				}
				if (!(this.n(this.XM(), "Visa") != 0 && this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
				{
					fieldWriter.q(group, "MITFreq", this.GetMitFrequencyText());
					fieldWriter.q(group, "MITValFlag", this.GetMitValidationFlagText());
				}
				// MITSeqInd needs a positive sequence value, bill payment indicator 3 and a
				// Discover, JCB or Diners card. Visa never receives it.
				if (this.vD() > 0 && this.vL() == 3 && (!(this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0))
				{
					fieldWriter.x(group, "MITSeqInd", this.vD());
				}
				if (this.n(this.XM(), "Visa") == 0)
				{
					// For Visa, the payment currency and total amount follow only when the total
					// amount text is present and the indicator is 3. The payment type and
					// registration reference always follow.
					if (this.TL(this.vM()) > 0 && this.vL() == 3)
					{
						fieldWriter.q(group, "MITPymtCrncy", this.vn());
						fieldWriter.q(group, "MITTotPymtAmt", this.vM());
					}
					fieldWriter.q(group, "MITPymtType", this.GetMitPaymentTypeText());
					fieldWriter.q(group, "MITRegRefNum", this.vo());
				}
			}
			group.A("</BillPayGrp>");
			// The group is appended only when C() finds it longer than its opening and closing
			// tags alone.
			this.C(request, group, "<BillPayGrp>");
			int result2 = 0;
			return result2;
		}

		/// <summary>
		/// Always appends CardGrp directly, with the account number, the expiry built by cardData
		/// and the card type text.
		/// </summary>
		private int WriteCardGroup(vj request)
		{
			request.A("<CardGrp>");
			fieldWriter.q(request, "AcctNum", this.Xy());
			// XH() returns the month and Xp() the year, so cardData receives month through Xk and
			// year through Xc before Be() is asked for the expiry.
			this.cardData.Xk(this.XH());
			this.cardData.Xc(this.Xp());
			fieldWriter.q(request, "CardExpiryDate", this.cardData.Be());
			fieldWriter.q(request, "CardType", this.XM());
			request.A("</CardGrp>");
			int result = 0;
			return result;
		}

		private int WriteAdditionalAmountGroup(vj request)
		{
			// A TranFee group is added only when the fee text passes the TL check. The
			// TotalAuthAmt group after it is written on every call.
			if (this.TL(this.rU()) > 0)
			{
				request.A("<AddtlAmtGrp>");
				fieldWriter.q(request, "AddAmt", this.rU());
				fieldWriter.q(request, "AddAmtCrncy", this.vJ());
				fieldWriter.q(request, "AddAmtType", "TranFee");
				request.A("</AddtlAmtGrp>");
			}
			request.A("<AddtlAmtGrp>");
			// Uses the total authorized amount when present. Otherwise it falls back to the
			// transaction amount, so a record with neither still produces an AddtlAmtGrp with an
			// empty AddAmt.
			fieldWriter.q(request, "AddAmt", (this.TL(this.rc()) > 0) ? this.rc() : this.XT());
			fieldWriter.q(request, "AddAmtCrncy", this.vJ());
			fieldWriter.q(request, "AddAmtType", "TotalAuthAmt");
			request.A("</AddtlAmtGrp>");
			int result = 0;
			return result;
		}

		private int WriteEmvGroup(vj request)
		{
			// EMV data must be present and the industry must not be 6. With industry 4, only
			// EMVData is written, and card sequence, XCode response and service code are left out.
			if (this.emvData.g() > 0 && this.Bc() != 6)
			{
				request.A("<EMVGrp>");
				fieldWriter.q(request, "EMVData", this.fI());
				if (this.Bc() != 4)
				{
					fieldWriter.q(request, "CardSeqNum", this.yH());
					fieldWriter.q(request, "XCodeResp", this.fB());
					fieldWriter.q(request, "ServCode", this.fX());
				}
				request.A("</EMVGrp>");
			}
			int result = 0;
			return result;
		}

		private int WriteEcommerceGroup(vj request)
		{
			// The group exists only when IsEcommerce() holds. Which fields fill it depends on the
			// industry: 4 and 5 get the indicator and URL, 4, 5 and 6 the service phone, 4 and 6
			// the clearing sequence number and count, and 6 alone the MOTO text.
			if (this.IsEcommerce())
			{
				vj group = new vj();
				group.A("<EcommGrp>");
				if (this.Bc() == 4 || this.Bc() == 5)
				{
					fieldWriter.q(group, "EcommTxnInd", this.fv());
				}
				if (this.Bc() == 4 || this.Bc() == 6 || this.Bc() == 5)
				{
					fieldWriter.q(group, "CustSvcPhoneNumber", this.ff());
				}
				if (this.Bc() == 4 || this.Bc() == 5)
				{
					fieldWriter.q(group, "EcommURL", this.fr());
				}
				if (this.Bc() == 4 || this.Bc() == 6)
				{
					fieldWriter.q(group, "MCSN", this.fp());
					fieldWriter.q(group, "MCSC", this.fy());
				}
				if (this.Bc() == 6)
				{
					fieldWriter.q(group, "MOTOIndicator", this.GetMotoIndicatorText());
				}
				group.A("</EcommGrp>");
				this.C(request, group, "<EcommGrp>");
			}
			int result = 0;
			return result;
		}

		/// <summary>
		/// Always built, but dropped by C() when all five values leave it as bare tags. MCSecrAD
		/// carries the CAVV value.
		/// </summary>
		private int WriteSecureTransactionGroup(vj request)
		{
			vj group = new vj();
			group.A("<SecrTxnGrp>");
			fieldWriter.q(group, "CAVVResultCode", this.XS());
			fieldWriter.q(group, "Safekey", this.Xo());
			fieldWriter.q(group, "UCAFCollectInd", this.yX());
			fieldWriter.q(group, "MCSecrAD", this.yB());
			fieldWriter.q(group, "ProgramProtocol", this.yv());
			group.A("</SecrTxnGrp>");
			this.C(request, group, "<SecrTxnGrp>");
			int result = 0;
			return result;
		}

		private int WriteVisaGroup(vj request)
		{
			vj group = new vj();
			// Visa receives transaction ID, authorization indicator, stored credential and
			// schedule texts. The schedule text is non-empty only with authIndicator 4.
			if (this.n(this.XM(), "Visa") == 0)
			{
				group.A("<VisaGrp>");
				fieldWriter.q(group, "ACI", this.fE());
				fieldWriter.q(group, "MrktSpecificDataInd", this.fD());
				fieldWriter.q(group, "CardLevelResult", this.fn());
				fieldWriter.q(group, "TransID", this.XI());
				fieldWriter.q(group, "VisaAuthInd", this.GetAuthIndicatorText());
				fieldWriter.q(group, "StoredCredInd", this.GetStoredCredentialText());
				fieldWriter.q(group, "CofSchedInd", this.GetCofScheduleText());
				group.A("</VisaGrp>");
				this.C(request, group, "<VisaGrp>");
			}
			int result = 0;
			return result;
		}

		private int WriteMasterCardGroup(vj request)
		{
			vj group = new vj();
			// MasterCard reuses the transaction ID as BanknetData and posData as MCPOSData, along
			// with the shared indicator texts.
			if (this.n(this.XM(), "MasterCard") == 0)
			{
				group.A("<MCGrp>");
				fieldWriter.q(group, "BanknetData", this.XI());
				fieldWriter.q(group, "MCMSDI", this.fD());
				fieldWriter.q(group, "CCVErrorCode", this.fk());
				fieldWriter.q(group, "POSEntryModeChg", this.fQ());
				fieldWriter.q(group, "MCPOSData", this.yG());
				fieldWriter.q(group, "DevTypeInd", this.yJ());
				fieldWriter.q(group, "MCACI", this.fE());
				fieldWriter.q(group, "MCAddData", this.fA());
				fieldWriter.q(group, "MCAuthInd", this.GetAuthIndicatorText());
				fieldWriter.q(group, "StoredCredenInd", this.GetStoredCredentialText());
				fieldWriter.q(group, "CofSchdInd", this.GetCofScheduleText());
				fieldWriter.q(group, "CITMITFrameInd", this.yT());
				group.A("</MCGrp>");
				this.C(request, group, "<MCGrp>");
			}
			int result = 0;
			return result;
		}

		private int WriteDiscoverGroup(vj request)
		{
			vj group = new vj();
			// Written for Discover, JCB or Diners cards. The validation code goes out as
			// DiscProcCode.
			if (!(this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
			{
				group.A("<DSGrp>");
				fieldWriter.q(group, "DiscProcCode", this.XB());
				fieldWriter.q(group, "DiscPOSEntry", this.XD());
				fieldWriter.q(group, "DiscRespCode", this.XX());
				fieldWriter.q(group, "DiscPOSData", this.yG());
				fieldWriter.q(group, "DiscTransQualifier", this.Xv());
				fieldWriter.q(group, "DiscNRID", this.XI());
				fieldWriter.q(group, "DiscAuthInd", this.GetAuthIndicatorText());
				fieldWriter.q(group, "DiscACI", this.fE());
				fieldWriter.q(group, "StoredCrdnInd", this.GetStoredCredentialText());
				fieldWriter.q(group, "CofSchInd", this.GetCofScheduleText());
				group.A("</DSGrp>");
				this.C(request, group, "<DSGrp>");
			}
			int result = 0;
			return result;
		}

		private int WriteAmexGroup(vj request)
		{
			vj group = new vj();
			// Amex gets POS data, transaction ID, authorization indicator and stored credential
			// text, but no schedule text.
			if (this.n(this.XM(), "Amex") == 0)
			{
				group.A("<AmexGrp>");
				fieldWriter.q(group, "AmExPOSData", this.yG());
				fieldWriter.q(group, "AmExTranID", this.XI());
				fieldWriter.q(group, "AmexAuthInd", this.GetAuthIndicatorText());
				fieldWriter.q(group, "StoredCrdInd", this.GetStoredCredentialText());
				group.A("</AmexGrp>");
				this.C(request, group, "<AmexGrp>");
			}
			int result = 0;
			return result;
		}

		/// <summary>
		/// Built for Visa, MasterCard or Amex. Individual Level 2 fields depend on level2Data.K()
		/// and level2Data.Al(), and purchase identifier, destination postal code and merchant tax
		/// ID are always included.
		/// </summary>
		private int WritePurchaseCardLevel2Group(vj request)
		{
			vj group = new vj();
			if (!(this.n(this.XM(), "Visa") != 0 && this.n(this.XM(), "MasterCard") != 0) || this.n(this.XM(), "Amex") == 0)
			{
				group.A("<PurchCardlvl2Grp>");
				// TaxAmt is written when level2Data.K() is 2, and for Amex regardless of K().
				if (this.level2Data.K() == 2 || this.n(this.XM(), "Amex") == 0)
				{
					fieldWriter.q(group, "TaxAmt", this.level2Data.q());
				}
				// TaxInd needs a non-negative Al() and a Visa or MasterCard card. Amex never gets
				// it.
				if (this.level2Data.Al() >= 0 && (this.n(this.XM(), "Visa") == 0 || this.n(this.XM(), "MasterCard") == 0))
				{
					fieldWriter.x(group, "TaxInd", this.level2Data.Al());
				}
				fieldWriter.q(group, "PurchIdfr", this.level2Data.s());
				// PCOrderNum goes out for Visa or MasterCard only when K() is 2, and for Amex
				// always.
				if (((this.n(this.XM(), "Visa") == 0 || this.n(this.XM(), "MasterCard") == 0) && this.level2Data.K() == 2) || this.n(this.XM(), "Amex") == 0)
				{
					fieldWriter.q(group, "PCOrderNum", this.level2Data.l());
				}
				fieldWriter.q(group, "DestPostalCode", this.level2Data.x());
				fieldWriter.q(group, "MerchTaxID", this.level2Data.g());
				group.A("</PurchCardlvl2Grp>");
				this.C(request, group, "<PurchCardlvl2Grp>");
			}
			int result = 0;
			return result;
		}

		/// <summary>
		/// Echoes the stored original authorization values. It is dropped by C() when every one of
		/// them leaves the group empty.
		/// </summary>
		private int WriteOriginalAuthGroup(vj request)
		{
			vj group = new vj();
			group.A("<OrigAuthGrp>");
			fieldWriter.q(group, "OrigAuthID", this.Bk());
			fieldWriter.q(group, "OrigLocalDateTime", this.BW());
			fieldWriter.q(group, "OrigTranDateTime", this.XJ());
			fieldWriter.q(group, "OrigSTAN", this.BZ());
			fieldWriter.q(group, "OrigRespCode", this.BQ());
			group.A("</OrigAuthGrp>");
			this.C(request, group, "<OrigAuthGrp>");
			int result = 0;
			return result;
		}

		private int WriteLodgingGroup(vj request)
		{
			int result = 0;
			// Only industry 5 writes LodgingGrp, and it goes straight into request without the C()
			// length check.
			if (this.Bc() != 5)
			{
				return result;
			}
			request.A("<LodgingGrp>");
			fieldWriter.q(request, "FolioNum", this.yk());
			fieldWriter.q(request, "RoomNum", this.yW());
			fieldWriter.q(request, "LodRefNum", this.yQ());
			fieldWriter.q(request, "RoomRt", this.yA());
			fieldWriter.q(request, "RmTax", this.pG());
			// ProgramInd is sent for Visa, Amex, Discover, JCB or Diners. Any other card type
			// leaves it out.
			if (!(this.n(this.XM(), "Visa") != 0 && this.n(this.XM(), "Amex") != 0 && this.n(this.XM(), "Discover") != 0 && this.n(this.XM(), "JCB") != 0) || this.n(this.XM(), "Diners") == 0)
			{
				fieldWriter.x(request, "ProgramInd", this.pJ());
			}
			fieldWriter.q(request, "ArvDate", this.pL());
			fieldWriter.q(request, "DepDate", this.pI());
			fieldWriter.x(request, "Duration", this.pT());
			fieldWriter.q(request, "HotelNoShow", this.pv() ? "1" : "");
			fieldWriter.q(request, "LodPhnNum", this.pX());
			fieldWriter.q(request, "CHName", this.pB());
			// Passes the raw lodgingChargeType, so a value outside 0..2 becomes empty text.
			fieldWriter.q(request, "LodChargeType", this.GetLodgingChargeTypeText(this.lodgingChargeType));
			fieldWriter.q(request, "ExtraChrgs", this.yZ());
			request.A("</LodgingGrp>");
			return result;
		}

		private string GetAuthIndicatorText()
		{
			return SSS.pA(this.fo());
		}

		/// <summary>
		/// Maps 1 through 4 to the authorization indicator words. 0, the pf() default, and anything
		/// else give empty text.
		/// </summary>
		public static string pA(int a)
		{
			switch (a)
			{
			case 1:
				return "ReAuth";
			case 2:
				return "ReSubmit";
			case 3:
				return "EstAuth";
			case 4:
				return "CrdOnFile";
			default:
				return "";
			}
		}

		/// <summary>
		/// Runs SPW.i on the stored account number. pf(vj) passes the result to level2Data.fO
		/// before regenerating the Level 2 text.
		/// </summary>
		private int GetAccountCardType()
		{
			return SPW.i(this.Xy());
		}

		private string GetTransactionInitiatorText()
		{
			return SSS.pZ(this.rT());
		}

		/// <summary>
		/// Maps 1 through 3 to Merchant, Terminal and Customer. The default 0 yields empty text for
		/// TranInit.
		/// </summary>
		public static string pZ(int a)
		{
			switch (a)
			{
			case 1:
				return "Merchant";
			case 2:
				return "Terminal";
			case 3:
				return "Customer";
			default:
				return "";
			}
		}

		private string GetStoredCredentialText()
		{
			return SSS.HJ(this.storedCredentialIndicator);
		}

		/// <summary>
		/// Returns "Initial" or "Subsequent" when Tf matches "I" or "S", and empty text otherwise.
		/// </summary>
		public static string HJ(vj a)
		{
			if (a.Tf("I"))
			{
				return "Initial";
			}
			if (a.Tf("S"))
			{
				return "Subsequent";
			}
			return "";
		}

		private string GetCofScheduleText()
		{
			// Only authIndicator 4, which pA() maps to "CrdOnFile", yields "Scheduled" or
			// "Unscheduled". Every other value sends empty text.
			return (this.authIndicator != 4) ? "" : SSS.HT(this.fc());
		}

		public static string HT(bool a)
		{
			if (a)
			{
				return "Scheduled";
			}
			return "Unscheduled";
		}

		private bool IsEcommerce()
		{
			return SSS.P(this.ecommerceIndicator, this.posConditionCode);
		}

		public static bool P(vj a, vj q)
		{
			// Requires a non-empty e-commerce indicator and a POS condition code that matches
			// "04", "08" or "59" through Tf.
			return a.g() > 0 && (q.Tf("04") || q.Tf("08") || q.Tf("59"));
		}

		private string GetBillPaymentIndicatorText()
		{
			// These wrappers pass the integer bill payment values to SQk's static mappers for the
			// request text.
			return SQk.BM(this.vL());
		}

		private string GetInstallmentTypeText()
		{
			return SQk.BS(this.vX());
		}

		private string GetMitFrequencyText()
		{
			return SQk.BU(this.vp());
		}

		private string GetMitAmountTypeText()
		{
			return SQk.Bo(this.vr());
		}

		private string GetMitPaymentTypeText()
		{
			return SQk.Bk(this.vS());
		}

		private string GetMitValidationFlagText()
		{
			return SQk.Bc(this.vH());
		}

		private string GetMotoIndicatorText()
		{
			return SSS.HG(this.fH());
		}

		/// <summary>
		/// 1 and 2 give the mail and telephone order words, and anything else gives empty text.
		/// </summary>
		public static string HG(int a)
		{
			if (a == 1)
			{
				return "MailOrder";
			}
			if (a == 2)
			{
				return "TelPhOrder";
			}
			return "";
		}

		private string GetLodgingChargeTypeText(int chargeType)
		{
			switch (chargeType)
			{
			case 0:
				return "Lodging";
			case 1:
				return "Restaurant";
			case 2:
				return "GiftShop";
			default:
				return "";
			}
		}

		/// <summary>
		/// Returns "00" when W compares the POS entry mode with "10" over 2 characters and gets 0.
		/// Otherwise industries 1 and 2 give "01", and every other industry falls to "00".
		/// </summary>
		protected internal string pQ()
		{
			if (this.W(this.vU(), "10", 2) == 0)
			{
				return "00";
			}
			switch (this.Bc())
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

		/// <summary>
		/// For a lodging record with program indicator 1, a Visa or Amex card and a departure date,
		/// the local time is built from that date. Every other record takes the clock value through
		/// BuildDateTime(false).
		/// </summary>
		private void BuildLocalDateTime(vj target)
		{
			vj yearPart = new vj();
			vj datePart = new vj();

			if (this.Bc() == 5 && this.pJ() == 1 && (this.n(this.XM(), "Visa") == 0 || this.n(this.XM(), "Amex") == 0) && this.TL(this.pI()) > 0)
			{
				datePart.TI(this.departureDate.K());
				yearPart.TI(this.departureDate.K());
				yearPart.K(0, 4);
				datePart.Tr(4);
				datePart.A(yearPart.K());
				// The result is "20", then the departure date rearranged with Tr(4) and the
				// four-character part from K(0, 4), and finally "000000" for a zero time.
				target.TI("20");
				target.A(datePart.K());
				target.A("000000");
				return;
			}
			this.BuildDateTime(false, target);
		}

		/// <summary>
		/// The transmission flag picks which jF call, w or C, gives the clock text that replaces
		/// target's contents.
		/// </summary>
		private void BuildDateTime(bool transmission, vj target)
		{
			jF clock = new jF();
			string text;
			if (transmission)
			{
				text = clock.w("");
			}
			else
			{
				text = clock.C("");
			}
			target.TI(text);
		}

		/// <summary>
		/// Appends q to a only when q.g() is above twice TL(u) plus one, where u is the group's
		/// opening tag. For "&lt;VisaGrp&gt;", which is 9 characters long, the bar is 19, and the
		/// bare pair "&lt;VisaGrp&gt;&lt;/VisaGrp&gt;" is 19 characters.
		/// </summary>
		protected internal void C(vj a, vj q, string u)
		{
			if (q.g() > (this.TL(u) * 2) + 1)
			{
				a.A(q.K());
			}
		}

		/// <summary>
		/// MemberwiseClone first copies every field, sharing references. The loop then replaces the
		/// shared vj and ICloneable objects.
		/// </summary>
		public object Clone()
		{
			// Each vj field gets a holder of its own with the same text, and each part record (bill
			// payment, Level 2, card) a copy of its own, so a setter on the copy leaves this record as it is.
			SSS copy = (SSS)MemberwiseClone();
			// GetFields on typeof(SSS) with Instance and NonPublic returns the fields declared
			// here, not private fields of vU. Those keep the references that MemberwiseClone
			// copied.
			foreach (System.Reflection.FieldInfo field in typeof(SSS).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
			{
				object part = field.GetValue(this);
				// A null field is neither vj nor ICloneable, so it is skipped and stays null in
				// the copy.
				if (part is vj)
				{
					vj value = new vj();
					value.TI(((vj)part).K());
					field.SetValue(copy, value);
				}
				else if (part is System.ICloneable)
				{
					// Int and bool fields box to types that are not ICloneable, so they keep the
					// values MemberwiseClone already copied. An object field whose type is not
					// ICloneable stays shared with the original.
					field.SetValue(copy, ((System.ICloneable)part).Clone());
				}
			}
			return copy;
		}
	}
}
