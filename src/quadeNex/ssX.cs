/*
 * Holds one detail entry of a settlement batch as many private fields, each reached through a
 * get_/set_ pair, where setters check ranges or pass a width to base.L before storing.
 * ParseDetailAggregate fills the fields from a VitalDetailAggregate XML string and
 * ExportDetailAggregate writes them back, so both must use the same element names.
 * BuildDetailRecord runs Validate, fills derived amounts, then assembles a fixed-layout detail
 * record whose indicator and bitmap bytes announce the optional blocks that follow, plus a
 * separate EMV record, handing them to the caller's list directly or through a level 2 or level 3
 * addendum object. Some setters read other fields when called, so set IndustryType and the
 * encryption mode before TransactionType and CardNumber. Clear, run by the constructor, restores
 * every starting value.
 */
namespace quadeNex {
/// <summary>
/// Detail record of a settlement batch.
/// </summary>
internal sealed class ssX : sse
  {
  /// <summary>
  /// Range 0 to 9 through its setter. When AccountDataSource is empty, get_AccountDataSource
  /// derives that value from this one, and ParseDetailAggregate can derive this one from the first
  /// character of AccountDataSource.
  /// </summary>
  private int entryDataSource;
  private int transactionNumber;
  /// <summary>
  /// Only 0 to 31, minus 7, 11, 14, 20 and 24, pass set_TransactionType. Types 2, 3 and 4 trigger
  /// response defaults and extra Validate rules, 5 to 28 take the branch of BuildDetailRecord that
  /// writes the debit fields, and 8, 9, 10, 12 and 13 count as EBT.
  /// </summary>
  private int transactionType;
  private int goodsIndicator;
  /// <summary>
  /// Range 0 to 7. BuildDetailRecord picks its body layout by this value: 4 is what Validate's
  /// messages call Direct Marketing, 1 to 3 share one path with 2 being what the error texts call
  /// Restaurant, 5 and 6 write the hotel and rental fields, and 7 writes passenger and leg data.
  /// </summary>
  private int industryType;
  private bool voidIndicator;
  private int installmentNumber;
  private int installmentCount;
  private int passengerNumber;
  private int passengerCount;
  private int addendumCount;
  private int hotelChargeType;
  private int prestigiousIndicator;
  /// <summary>
  /// Clear sets -1, which ComputeStayDuration reads as "use the day count between the dates"; any
  /// value from 0 to 99 replaces that count.
  /// </summary>
  private int rentalDuration;
  private int reimbursementAttribute;
  private bool allowPartialAuths;
  private bool isEstimatedAmount;
  private int substantiated;
  private bool partiallyReversed;
  /// <summary>
  /// Clear sets the month to 1, and ParseDetailAggregate writes both expiry fields directly without
  /// range checks; they are exported but not written into the detail record.
  /// </summary>
  private int cardExpMonth;
  private int cardExpYear;
  /// <summary>
  /// Either 0 or 1. The error texts tie 0 to TSYS and the encryption mode to 1; the token,
  /// cash-back, card-level results, record format and exported elements all branch on this value.
  /// </summary>
  private int processor;
  /// <summary>
  /// Range 0 to 3. Its setter also sets isEncrypted to whether the mode is above zero, and with
  /// processor 1 a non-zero mode blanks the 22-wide account field of the record and makes Validate
  /// ask for a TransactionId instead of a card number.
  /// </summary>
  private int heartlandEncryptionMode;
  /// <summary>
  /// Read by set_CardNumber at call time, so it must hold its final value before the card number is
  /// set.
  /// </summary>
  private bool isEncrypted;
  private bool isBillPayment;
  /// <summary>
  /// BuildDetailRecord forces this true for transaction types 1 and 4 and for CardholderId M, Z or
  /// @, and never sets it back to false; while false it adds installment and ECI blocks and changes
  /// indicator bytes 2 and 3.
  /// </summary>
  private bool isCardPresent;
  private bool restrictedTicketIndicator;
  /// <summary>
  /// Shared by ParseLeg and ValidateLegs: ParseLeg clears it and sets it only on a Destination
  /// pair, and ValidateLegs reads it after each leg to insist that legs come in order without gaps.
  /// </summary>
  private bool legDestinationSpecified;
  private bool isQuasiCash;
  private bool existingDebtPayment;
  /// <summary>
  /// Filled lazily from EntryDataSource by get_AccountDataSource while empty; once filled, later
  /// changes to EntryDataSource no longer reach it until it is emptied again, as Clear does.
  /// </summary>
  private Nq accountDataSource = new Nq ();
  private Nq authorizedAmount = new Nq ();
  private Nq cardNumber = new Nq ();
  private Nq purchaseIdentifier = new Nq ();
  private Nq responseACI = new Nq ();
  private Nq responseApprovalCode = new Nq ();
  private Nq responseAuthSource = new Nq ();
  private Nq responseAVS = new Nq ();
  private Nq responseCode = new Nq ();
  private Nq settlementAmount = new Nq ();
  private Nq transactionDate = new Nq ();
  private Nq transactionTime = new Nq ();
  private Nq validationCode = new Nq ();
  private Nq requestedACI = new Nq ();
  private Nq cardholderId = new Nq ();
  private Nq eci = new Nq ();
  private Nq ucafIndicator = new Nq ();
  private Nq ucafSecurityIndicator = new Nq ();
  private Nq gratuity = new Nq ();
  private Nq transactionId = new Nq ();
  private Nq totalAuthorizedAmount = new Nq ();
  private Nq cashOverAmount = new Nq ();
  private Nq surchargeAmount = new Nq ();
  /// <summary>
  /// XML text that GetAddendumKind parses on each call to choose between no addendum, level 3 and
  /// the two level 2 kinds; BuildDetailRecord then hands it to the matching addendum object.
  /// </summary>
  private Nq addendumAggregate = new Nq ();
  /// <summary>
  /// Shared by GetLegData and the level 3 branch of BuildDetailRecord; each user calls R on it
  /// before writing, so the text taken from one use must be read out before the next begins.
  /// </summary>
  private rM workBuffer = new rM ();
  /// <summary>
  /// Twelve slots, indices 0 to 11, set up by Clear with n(12), filled by BuildPOSDataCodes with
  /// one-character values and joined in index order by get_POSDataCodeAll.
  /// </summary>
  private NU posDataCodes = new NU ();
  private Nq rentalCheckIn = new Nq ();
  private Nq rentalExtraCharges = new Nq ();
  private Nq rentalNoShow = new Nq ();
  private Nq rentalReturnCity = new Nq ();
  private Nq rentalReturnState = new Nq ();
  private Nq rentalReturnLocation = new Nq ();
  private Nq renterName = new Nq ();
  private Nq lodgingRenterName = new Nq ();
  private Nq hotelRateAmount = new Nq ();
  private Nq debitTrace = new Nq ();
  private Nq debitNetworkId = new Nq ();
  private Nq debitSettleDate = new Nq ();
  private Nq debitRetrievalNumber = new Nq ();
  private Nq debitCashBack = new Nq ();
  private Nq originalPurchaseDate = new Nq ();
  private Nq cardLevelResults = new Nq ();
  private Nq retrievalNumber = new Nq ();
  private Nq msdi = new Nq ();
  private Nq visaMVV = new Nq ();
  private Nq businessApplicationId = new Nq ();
  /// <summary>
  /// The finished POS data code; when set it takes precedence over the slot settings in both export
  /// and the record, and ExportDetailAggregate fills it from the slots when only POSDataCodes
  /// settings are given.
  /// </summary>
  private Nq posDataCode = new Nq ();
  private Nq ticketNumber = new Nq ();
  private Nq passengerName = new Nq ();
  private Nq departureDate = new Nq ();
  private Nq origin = new Nq ();
  private Nq leg1 = new Nq ();
  private Nq leg2 = new Nq ();
  private Nq leg3 = new Nq ();
  private Nq leg4 = new Nq ();
  /// <summary>
  /// Sixteen slots, four per leg starting at 0, 4, 8 and 12: carrier, service class, stop-over and
  /// destination, filled by ParseLeg and flattened by GetLegData.
  /// </summary>
  private NU legInfo = new NU ();
  /// <summary>
  /// Semicolon-separated Name=V settings text that BuildPOSDataCodes reads; get_POSDataCodes
  /// returns this text rather than the slots.
  /// </summary>
  private Nq posDataCodeSettings = new Nq ();
  private Nq retailDepartmentName = new Nq ();
  private Nq locationDetailName = new Nq ();
  private Nq locationDetailAddress = new Nq ();
  private Nq locationDetailEmail = new Nq ();
  private Nq locationDetailCity = new Nq ();
  private Nq locationDetailRegion = new Nq ();
  private Nq locationDetailCountry = new Nq ();
  private Nq locationDetailPostal = new Nq ();
  private Nq requesterName = new Nq ();
  private Nq totalTaxAmount = new Nq ();
  /// <summary>
  /// Semicolon-separated NAME=value pairs. AppendDetailExtensions turns them into the record's
  /// extension block, and the level 2 branch of BuildDetailRecord writes OAI, OA and PON into this
  /// text, so building a record changes what is stored here.
  /// </summary>
  private Nq detailExtension = new Nq ();
  private Nq achSECCode = new Nq ();
  private Nq achRoutingNumber = new Nq ();
  private Nq achCheckNumber = new Nq ();
  private Nq achIndividualName = new Nq ();
  private Nq achIndividualReferenceID = new Nq ();
  private Nq achTelephoneNumber = new Nq ();
  private Nq achTerminalCity = new Nq ();
  private Nq achTerminalState = new Nq ();
  private Nq achPrenoteIndicator = new Nq ();
  private Nq achCheckingSavingsIndicator = new Nq ();
  private Nq achPaymentTypeIndicator = new Nq ();
  private Nq achPresentmentInformation = new Nq ();
  private Nq achReturnedCheckIndicator = new Nq ();
  private Nq achCheckReversalIndicator = new Nq ();
  private Nq merchantDescriptor = new Nq ();
  private Nq authorizationIndicator = new Nq ();
  private Nq emvTranType = new Nq ();
  private Nq emvTranDate = new Nq ();
  private Nq emvVerificationResult = new Nq ();
  private Nq emvCurrencyCode = new Nq ();
  private Nq emvAppTranCounter = new Nq ();
  private Nq emvAppInterchangeProfile = new Nq ();
  private Nq emvAppCryptogram = new Nq ();
  private Nq emvUnpredictableNum = new Nq ();
  private Nq emvIssuerAppData = new Nq ();
  private Nq emvCryptogramInfoData = new Nq ();
  private Nq emvTerminalCapabilities = new Nq ();
  private Nq emvCardSeqNum = new Nq ();
  private Nq emvIssuerAuthData = new Nq ();
  private Nq emvCVMResults = new Nq ();
  private Nq emvIssuerScriptResults = new Nq ();
  private Nq emvFormFactorID = new Nq ();
  private Nq emvCryptogramAmount = new Nq ();
  private Nq emvDedicatedFileName = new Nq ();
  private Nq tsysETB = new Nq ();
  private Nq token = new Nq ();
  private Nq merchantCurrencyCode = new Nq ();

  /// <summary>
  /// Default constructor. 
  /// </summary>
  public ssX ()
    {
    // Any Nl raised by the setters Clear calls is swallowed here, so constructing an instance does
    // not throw it.
    try
      {
      Clear ();
      }
    catch (Nl)
      {
      }
    }


  /// <summary>Returns the CardLevelResults data element contents.</summary>
  /// <returns>Result of operation.</returns>
  public string get_CardLevelResults ()
    {
    return this.cardLevelResults.H ();
    }

  public string get_DebitCashBack ()
    {
    return this.debitCashBack.H ();
    }

  public string get_DebitTrace ()
    {
    return this.debitTrace.H ();
    }

  public string get_DebitNetworkId ()
    {
    return this.debitNetworkId.H ();
    }

  public string get_DebitSettleDate ()
    {
    return this.debitSettleDate.H ();
    }

  public int get_ReimbursementAttribute ()
    {
    return this.reimbursementAttribute;
    }

  public string get_DebitRetrievalNumber ()
    {
    return this.debitRetrievalNumber.H ();
    }

  public string get_OriginalPurchaseDate ()
    {
    return this.originalPurchaseDate.H ();
    }

  public string get_RentalReturnCity ()
    {
    return this.rentalReturnCity.H ();
    }

  public string get_RentalCheckIn ()
    {
    return this.rentalCheckIn.H ();
    }

  public string get_RentalNoShow ()
    {
    return this.rentalNoShow.H ();
    }

  public string get_RentalReturnState ()
    {
    return this.rentalReturnState.H ();
    }

  public string get_RentalReturnLocation ()
    {
    return this.rentalReturnLocation.H ();
    }

  public string get_RenterName ()
    {
    return this.renterName.H ();
    }

  public string get_LodgingRenterName ()
    {
    return this.lodgingRenterName.H ();
    }

  public string get_RentalExtraCharges ()
    {
    return this.rentalExtraCharges.H ();
    }

  public string get_HotelRateAmount ()
    {
    return this.hotelRateAmount.H ();
    }

  public int get_HotelChargeType ()
    {
    return this.hotelChargeType;
    }

  public int get_PrestigiousIndicator ()
    {
    return this.prestigiousIndicator;
    }

  public int get_RentalDuration ()
    {
    return this.rentalDuration;
    }

  public int get_InstallmentNumber ()
    {
    return this.installmentNumber;
    }

  public int get_InstallmentCount ()
    {
    return this.installmentCount;
    }

  public int get_PassengerNumber ()
    {
    return this.passengerNumber;
    }

  public int get_PassengerCount ()
    {
    return this.passengerCount;
    }

  public int get_IndustryType ()
    {
    return this.industryType;
    }

  public bool get_VoidIndicator ()
    {
    return this.voidIndicator;
    }

  public bool get_AllowPartialAuths ()
    {
    return this.allowPartialAuths;
    }

  public bool get_IsEstimatedAmount ()
    {
    return this.isEstimatedAmount;
    }

  public string get_AuthorizationIndicator ()
    {
    return this.authorizationIndicator.H ();
    }

  public string get_AuthorizedAmount ()
    {
    return this.authorizedAmount.H ();
    }

  public string get_CardNumber ()
    {
    return this.cardNumber.H ();
    }

  public string get_PurchaseIdentifier ()
    {
    return this.purchaseIdentifier.H ();
    }

  public string get_ResponseACI ()
    {
    return this.responseACI.H ();
    }

  public string get_ResponseApprovalCode ()
    {
    return this.responseApprovalCode.H ();
    }

  public string get_ResponseAuthSource ()
    {
    return this.responseAuthSource.H ();
    }

  public string get_ResponseAVS ()
    {
    return this.responseAVS.H ();
    }

  public string get_ResponseCode ()
    {
    return this.responseCode.H ();
    }

  public string get_SettlementAmount ()
    {
    return this.settlementAmount.H ();
    }

  public string get_TransactionDate ()
    {
    return this.transactionDate.H ();
    }

  public string get_TransactionId ()
    {
    return this.transactionId.H ();
    }

  public string get_TransactionTime ()
    {
    return this.transactionTime.H ();
    }

  public string get_ValidationCode ()
    {
    return this.validationCode.H ();
    }

  public string get_RequestedACI ()
    {
    return this.requestedACI.H ();
    }

  public string get_CardholderId ()
    {
    return this.cardholderId.H ();
    }

  public string get_ECI ()
    {
    return this.eci.H ();
    }

  public string get_UCAFIndicator ()
    {
    return this.ucafIndicator.H ();
    }

  public string get_UCAFSecurityIndicator ()
    {
    return this.ucafSecurityIndicator.H ();
    }

  public string get_Gratuity ()
    {
    return this.gratuity.H ();
    }

  public string get_TotalAuthorizedAmount ()
    {
    return this.totalAuthorizedAmount.H ();
    }

  public string get_CashOverAmount ()
    {
    return this.cashOverAmount.H ();
    }

  public string get_SurchargeAmount ()
    {
    return this.surchargeAmount.H ();
    }

  public int get_TransactionNumber ()
    {
    return this.transactionNumber;
    }

  public int get_TransactionType ()
    {
    return this.transactionType;
    }

  public int get_GoodsIndicator ()
    {
    return this.goodsIndicator;
    }

  public string get_AddendumAggregate ()
    {
    return this.addendumAggregate.H ();
    }

  /// <summary>Returns the kind of addendum held in the addendum aggregate.</summary>
  /// <returns>Addendum kind.</returns>
  private int GetAddendumKind ()
    {
    // Parses the stored addendum text again on each call; BuildDetailRecord, GetRecordFormat and
    // the indicator methods call this several times while building one record.
    return GetAddendumKind (this.addendumAggregate.H ());
    }

  /// <summary>Returns the card type derived from the card number.</summary>
  /// <returns>Card type.</returns>
  private int GetCardType ()
    {
    // Recomputed from the stored card number on each call through seo.n; callers compare it
    // against numeric codes, and the error texts tie 3 to American Express and 4 to Discover.
    return seo.n (get_CardNumber ());
    }

  public int get_AddendumCount ()
    {
    return this.addendumCount;
    }

  public int get_EntryDataSource ()
    {
    return this.entryDataSource;
    }

  public string get_RetrievalNumber ()
    {
    return this.retrievalNumber.H ();
    }

  /// <summary>Returns the AccountDataSource, derived from the EntryDataSource when not set.</summary>
  /// <returns>Result of operation.</returns>
  public string get_AccountDataSource ()
    {
    // The first read on an empty field stores the value derived from EntryDataSource through
    // sef.HX, so this getter changes state; ExportDetailAggregate and BuildDetailRecord both read
    // the field through here.
    if (!(this.accountDataSource.m () > 0))
      {
      this.accountDataSource.i (sef.HX (get_EntryDataSource ()));
      }
    return this.accountDataSource.H ();
    }

  public string get_MSDI ()
    {
    return this.msdi.H ();
    }

  public string get_VisaMVV ()
    {
    return this.visaMVV.H ();
    }

  public bool get_PartiallyReversed ()
    {
    return this.partiallyReversed;
    }

  public int get_Substantiated ()
    {
    return this.substantiated;
    }

  public int get_CardExpMonth ()
    {
    return this.cardExpMonth;
    }

  public int get_CardExpYear ()
    {
    return this.cardExpYear;
    }

  public int get_Processor ()
    {
    return this.processor;
    }

  public int get_HeartlandEncryptionMode ()
    {
    return this.heartlandEncryptionMode;
    }

  public bool get_IsEncrypted ()
    {
    return this.isEncrypted;
    }

  public bool get_IsBillPayment ()
    {
    return this.isBillPayment;
    }

  public bool get_IsCardPresent ()
    {
    return this.isCardPresent;
    }

  public string get_BusinessApplicationId ()
    {
    return this.businessApplicationId.H ();
    }

  public string get_POSDataCode ()
    {
    return this.posDataCode.H ();
    }

  public bool get_RestrictedTicketIndicator ()
    {
    return this.restrictedTicketIndicator;
    }

  public string get_TicketNumber ()
    {
    return this.ticketNumber.H ();
    }

  public string get_PassengerName ()
    {
    return this.passengerName.H ();
    }

  public string get_DepartureDate ()
    {
    return this.departureDate.H ();
    }

  public string get_Origin ()
    {
    return this.origin.H ();
    }

  public string get_Leg1 ()
    {
    return this.leg1.H ();
    }

  public string get_Leg2 ()
    {
    return this.leg2.H ();
    }

  public string get_Leg3 ()
    {
    return this.leg3.H ();
    }

  public string get_Leg4 ()
    {
    return this.leg4.H ();
    }

  public bool get_LegDestinationSpecified ()
    {
    return this.legDestinationSpecified;
    }

  public bool get_IsQuasiCash ()
    {
    return this.isQuasiCash;
    }

  public bool get_ExistingDebtPayment ()
    {
    return this.existingDebtPayment;
    }

  /// <summary>
  /// Returns the Name=V settings text from posDataCodeSettings, not the assembled code and not the
  /// individual slots.
  /// </summary>
  public string get_POSDataCodes ()
    {
    return this.posDataCodeSettings.H ();
    }

  /// <summary>
  /// Gets the specified POSDataCode code from its 12-byte constituent.
  /// </summary>
  /// <param name="index">Index of the code to retrieve.</param>
  /// <returns>String value containing the code at the specified index.</returns>
  public string GetPOSDataCode (int index) // throws Nl
    {
    // Indices 0 to 11 match the twelve slots Clear sets up; any other index throws 508 before
    // posDataCodes is touched.
    if ((index >= 0) && (index <= 11))
      {
      return this.posDataCodes.B (index);
      }
    else
      {
      throw new Nl (508, "Invalid POSDataCode index specified.");
      }
    }

  /// <summary>
  /// Gets the POSDataCode from its constituents and returns it as a single string.
  /// </summary>
  /// <returns>String value containing the POSDataCode.</returns>
  public string get_POSDataCodeAll () // throws Nl
    {
    Nq code = new Nq ();
    int index;

    // Throws 508 unless posDataCodes reports exactly the 12 slots Clear creates; the slots are
    // appended in index order, so slot 0 becomes the first character of the result.
    if (this.posDataCodes.O () != 12)
      {
      throw new Nl (508, "Invalid POSDataCode length.");
      }

    for (index = 0; index < this.posDataCodes.O (); ++index)
      {
      code.W (this.posDataCodes.B (index));
      }

    return code.H ();
    }

  public string get_RetailDepartmentName ()
    {
    return this.retailDepartmentName.H ();
    }

  public string get_LocationDetailName ()
    {
    return this.locationDetailName.H ();
    }

  public string get_LocationDetailAddress ()
    {
    return this.locationDetailAddress.H ();
    }

  public string get_LocationDetailEmail ()
    {
    return this.locationDetailEmail.H ();
    }

  public string get_LocationDetailCity ()
    {
    return this.locationDetailCity.H ();
    }

  public string get_LocationDetailRegion ()
    {
    return this.locationDetailRegion.H ();
    }

  public string get_LocationDetailCountry ()
    {
    return this.locationDetailCountry.H ();
    }

  public string get_LocationDetailPostal ()
    {
    return this.locationDetailPostal.H ();
    }

  public string get_RequesterName ()
    {
    return this.requesterName.H ();
    }

  public string get_TotalTaxAmount ()
    {
    return this.totalTaxAmount.H ();
    }

  public string get_DetailExtension ()
    {
    return this.detailExtension.H ();
    }

  public string get_ACHSECCode ()
    {
    return this.achSECCode.H ();
    }

  public string get_ACHRoutingNumber ()
    {
    return this.achRoutingNumber.H ();
    }

  public string get_ACHCheckNumber ()
    {
    return this.achCheckNumber.H ();
    }

  public string get_ACHIndividualName ()
    {
    return this.achIndividualName.H ();
    }

  public string get_ACHIndividualReferenceID ()
    {
    return this.achIndividualReferenceID.H ();
    }

  public string get_ACHTelephoneNumber ()
    {
    return this.achTelephoneNumber.H ();
    }

  public string get_ACHTerminalCity ()
    {
    return this.achTerminalCity.H ();
    }

  public string get_ACHTerminalState ()
    {
    return this.achTerminalState.H ();
    }

  public string get_ACHPrenoteIndicator ()
    {
    return this.achPrenoteIndicator.H ();
    }

  public string get_ACHCheckingSavingsIndicator ()
    {
    return this.achCheckingSavingsIndicator.H ();
    }

  public string get_ACHPaymentTypeIndicator ()
    {
    return this.achPaymentTypeIndicator.H ();
    }

  public string get_ACHPresentmentInformation ()
    {
    return this.achPresentmentInformation.H ();
    }

  public string get_ACHReturnedCheckIndicator ()
    {
    return this.achReturnedCheckIndicator.H ();
    }

  public string get_ACHCheckReversalIndicator ()
    {
    return this.achCheckReversalIndicator.H ();
    }

  public string get_MerchantDescriptor ()
    {
    return this.merchantDescriptor.H ();
    }

  public string get_EMV_TranType ()
    {
    return this.emvTranType.H ();
    }

  public string get_EMV_TranDate ()
    {
    return this.emvTranDate.H ();
    }

  public string get_EMV_VerificationResult ()
    {
    return this.emvVerificationResult.H ();
    }

  public string get_EMV_CurrencyCode ()
    {
    return this.emvCurrencyCode.H ();
    }

  public string get_EMV_AppTranCounter ()
    {
    return this.emvAppTranCounter.H ();
    }

  public string get_EMV_AppInterchangeProfile ()
    {
    return this.emvAppInterchangeProfile.H ();
    }

  public string get_EMV_AppCryptogram ()
    {
    return this.emvAppCryptogram.H ();
    }

  public string get_EMV_UnpredictableNum ()
    {
    return this.emvUnpredictableNum.H ();
    }

  public string get_EMV_IssuerAppData ()
    {
    return this.emvIssuerAppData.H ();
    }

  public string get_EMV_CryptogramInfoData ()
    {
    return this.emvCryptogramInfoData.H ();
    }

  public string get_EMV_TerminalCapabilities ()
    {
    return this.emvTerminalCapabilities.H ();
    }

  public string get_EMV_CardSeqNum ()
    {
    return this.emvCardSeqNum.H ();
    }

  public string get_EMV_IssuerAuthData ()
    {
    return this.emvIssuerAuthData.H ();
    }

  public string get_EMV_CVMResults ()
    {
    return this.emvCVMResults.H ();
    }

  public string get_EMV_IssuerScriptResults ()
    {
    return this.emvIssuerScriptResults.H ();
    }

  public string get_EMV_FormFactorID ()
    {
    return this.emvFormFactorID.H ();
    }

  public string get_EMV_CryptogramAmount ()
    {
    return this.emvCryptogramAmount.H ();
    }

  public string get_EMV_DedicatedFileName ()
    {
    return this.emvDedicatedFileName.H ();
    }

  public string get_TSYSETB ()
    {
    return this.tsysETB.H ();
    }

  public string get_Token ()
    {
    return this.token.H ();
    }

  public string get_MerchantCurrencyCode ()
    {
    return this.merchantCurrencyCode.H ();
    }


  /// <summary>Sets the CardLevelResults data element contents.</summary>
  /// <param name="value">String version contents to use, no validation.</param>
  /// <returns>Result of operation.</returns>
  public int set_CardLevelResults (string value)
    {
    return this.cardLevelResults.i (value);
    }

  public int set_AllowPartialAuths (bool value)
    {
    this.allowPartialAuths = value;
    return (0);
    }

  public int set_IsEstimatedAmount (bool value)
    {
    this.isEstimatedAmount = value;
    return (0);
    }

  public int set_AuthorizationIndicator (string value)
    {
    return base.L.E (this.authorizationIndicator, value, 1);
    }

  public int set_DebitCashBack (string value)
    {
    return base.L.E (this.debitCashBack, value, 12);
    }

  public int set_DebitTrace (string value)
    {
    // The width arguments given to base.L here and in the other string setters match the widths
    // BuildDetailRecord writes, for example 6 for DebitTrace in both places.
    return base.L.E (this.debitTrace, value, 6);
    }

  public int set_DebitNetworkId (string value)
    {
    return base.L.E (this.debitNetworkId, value, 1);
    }

  public int set_DebitSettleDate (string value)
    {
    return base.L.E (this.debitSettleDate, value, 4);
    }

  public int set_DebitRetrievalNumber (string value)
    {
    return base.L.E (this.debitRetrievalNumber, value, 12);
    }

  public int set_OriginalPurchaseDate (string value)
    {
    return base.L.E (this.originalPurchaseDate, value, 8);
    }

  public int set_RentalReturnCity (string value)
    {
    return base.L.E (this.rentalReturnCity, value, 18);
    }

  public int set_RentalCheckIn (string value)
    {
    // Check-in is read by BuildDetailRecord as six characters in month, day, year order; a value
    // of any other length makes the hotel and rental branch throw 593.
    return base.L.b (this.rentalCheckIn, value, 6, 2);
    }

  public int set_RentalNoShow (string value)
    {
    return base.L.E (this.rentalNoShow, value, 1);
    }

  public int set_RentalReturnState (string value)
    {
    return base.L.E (this.rentalReturnState, value, 3);
    }

  public int set_RentalReturnLocation (string value)
    {
    return base.L.E (this.rentalReturnLocation, value, 10);
    }

  public int set_RenterName (string value)
    {
    return base.L.E (this.renterName, value, 20);
    }

  public int set_LodgingRenterName (string value)
    {
    return base.L.E (this.lodgingRenterName, value, 26);
    }

  public int set_RentalExtraCharges (string value)
    {
    return base.L.E (this.rentalExtraCharges, value, 6);
    }

  public int set_HotelRateAmount (string value)
    {
    return base.L.E (this.hotelRateAmount, value, 12);
    }

  public int set_RetrievalNumber (string value)
    {
    return base.L.E (this.retrievalNumber, value, 12);
    }

  /// <summary>Sets the HotelChargeType data element contents.</summary>
  /// <param name="value">Contents to use.</param>
  /// <returns>Result of operation.</returns>
  public int set_HotelChargeType (int value) // throws Nl 
    {
    // Range 0 to 2. For American Express hotel records the value plus one is written as a single
    // digit, and only 0 writes check-out date, stay duration and rate; ComputeStayDuration also
    // returns 0 at once for any non-zero value.
    if (!((value >= 0) && value < 3))
      {
      throw new Nl (503, "Invalid HotelChargeType.");
      }

    this.hotelChargeType = value;
    return (0);
    }

  public int set_ReimbursementAttribute (int value) // throws Nl 
    {
    // Range 0 to 5, mapped by ReimbursementCodeFor: 0 to Z, 1 to Y, 2 to X, 3 to W, 4 to '0', 5 to
    // D.
    if (!((value >= 0) && value < 6))
      {
      throw new Nl (503, "Invalid value for ReimbursementAttribute.");
      }

    this.reimbursementAttribute = value;
    return (0);
    }

  public int set_PrestigiousIndicator (int value)
    {
    this.prestigiousIndicator = value;
    return (0);
    }

  public int set_RentalDuration (int value) // throws Nl 
    {
    // The lower bound is -1 rather than 0 because Clear stores -1 as the marker that tells
    // ComputeStayDuration to use the computed day count.
    if (!((value >= -1) && (value <= 99)))
      {
      throw new Nl (503, "Invalid RentalDuration. Must be between 0 and 99.");
      }

    this.rentalDuration = value;
    return (0);
    }

  public int set_VoidIndicator (bool value)
    {
    this.voidIndicator = value;
    return (0);
    }

  public int set_InstallmentNumber (int value) // throws Nl 
    {
    // 0 to 99 fits the two digits the record takes; Validate additionally demands number not above
    // count and ties non-zero values to ECI 1, 2, 3 or 7.
    if (!((value >= 0) && (value <= 99)))
      {
      throw new Nl (503, "Invalid InstallmentNumber. Must be between 0 and 99.");
      }

    this.installmentNumber = value;
    return (0);
    }

  public int set_InstallmentCount (int value) // throws Nl 
    {
    if (!(value >= 0 && value <= 99))
      {
      throw new Nl (503, "Invalid InstallmentCount. Must be between 0 and 99.");
      }

    this.installmentCount = value;
    return (0);
    }

  public int set_PassengerNumber (int value) // throws Nl 
    {
    // Zero passes here, but Validate rejects a zero passenger number or count, which is why Clear
    // sets both to 1.
    if (!((value >= 0) && (value <= 99)))
      {
      throw new Nl (503, "Invalid PassengerNumber. Must be between 0 and 99.");
      }

    this.passengerNumber = value;
    return (0);
    }

  public int set_PassengerCount (int value) // throws Nl 
    {
    if (!((value >= 0) && (value <= 99)))
      {
      throw new Nl (503, "Invalid PassengerCount. Must be between 0 and 99.");
      }

    this.passengerCount = value;
    return (0);
    }

  public int set_IndustryType (int value) // throws Nl 
    {
    if (!((value >= 0) && (value < 8)))
      {
      throw new Nl (503, "Invalid Industry Type.");
      }

    this.industryType = value;
    return (0);
    }

  public int set_AuthorizedAmount (string value) // throws Nl
    {
    // Text that base.m turns into a negative number is refused with 503; otherwise the amount is
    // stored through base.L.b at width 12.
    if (base.m (value) < 0) throw new Nl (503, "Out of range (cannot be negative).");
    return base.L.b (this.authorizedAmount, value, 12, 2);
    }

  /// <summary>Sets the CardNumber data element contents.</summary>
  /// <param name="value">Card number.</param>
  /// <returns>Result of operation.</returns>
  public int set_CardNumber (string value)
    {
    // The value passes through a seo instance first. If isEncrypted is set, card.J() is skipped
    // and the last argument to base.L.b is 0 instead of 2, so the stored form depends on
    // set_HeartlandEncryptionMode or set_IsEncrypted having run earlier.
    seo card = new seo ();
    card.s (value);
    if (get_IsEncrypted ())
      {
      return base.L.b (this.cardNumber, card.i (), 22, 0);
      }
    else
      {
      card.J ();
      return base.L.b (this.cardNumber, card.i (), 22, 2);
      }
    }

  /// <summary>Sets the TransactionType.</summary>
  /// <param name="value">Contents to use.</param>
  /// <returns>Result of operation.</returns>
  public int set_TransactionType (int value) // throws Nl 
    {
    // Values outside 0 to 31 and the five listed values 7, 11, 14, 20 and 24 all throw the same
    // 503.
    if (!((value >= 0) && (value < 32)))
      {
      throw new Nl (503, "Invalid TransactionType.");
      }

    switch (value)
      {
      case 7:
      case 11:
      case 14:
      case 20:
      case 24:
        throw new Nl (503, "Invalid TransactionType.");
      }

    // The type is stored first; the defaults below read other fields but never this one.
    this.transactionType = value;

    // What the error texts call offline credits (2) and offline forces (3, 4) get an auth source
    // only when none is set: '9' for 2, 'E' for 3 and 4.
    if (value == 2 && s (get_ResponseAuthSource ()) == 0)
      {
      set_ResponseAuthSource ("9");
      }

    if ((value == 4 || value == 3) && s (get_ResponseAuthSource ()) == 0)
      {
      set_ResponseAuthSource ("E");
      }

    // For these three types the response code, AVS and validation code are overwritten regardless
    // of earlier values, with exactly what Validate later requires; because ParseDetailAggregate
    // sets the type after reading those elements, parsed values are replaced.
    if ((value == 4) || (value == 3) || (value == 2))
      {
      set_ResponseCode ("  ");
      set_ResponseAVS ("0");

      // An empty TransactionId becomes fifteen zeros, filling the 15-wide field; an existing one
      // is kept.
      if (s (get_TransactionId ()) == 0)
        {
        set_TransactionId ("000000000000000");
        }

      set_ValidationCode ("");

      // RequestedACI follows IndustryType as it stands now, 'P' for 5, 6 and 7 and 'Y' otherwise,
      // matching Validate's exemption of those industries; changing IndustryType later does not
      // revisit this choice.
      if (get_IndustryType () == 7 || get_IndustryType () == 5 || get_IndustryType () == 6)
        {
        set_RequestedACI ("P");
        }
      else
        {
        set_RequestedACI ("Y");
        }

      set_ResponseACI (" ");
      }

    return (0);
    }

  public int set_SettlementAmount (string value) // throws Nl 
    {
    if (base.m (value) < 0)
      {
      throw new Nl (503, "Settlement amount may not be negative.");
      }

    return base.L.b (this.settlementAmount, value, 12, 2);
    }

  public int set_TransactionNumber (int value) // throws Nl 
    {
    // Zero is allowed so Clear can reset the number, but Validate rejects 0 before any record is
    // built; 9999 is the largest value the four-digit record field holds.
    if (!(value >= 0 && value <= 9999))
      {
      throw new Nl (503, "Invalid TransactionNumber. Must be between 1 and 9999.");
      }

    this.transactionNumber = value;
    return 0;
    }

  public int set_PurchaseIdentifier (string value)
    {
    return base.L.E (this.purchaseIdentifier, value, 25);
    }

  public int set_ResponseACI (string value)
    {
    return base.L.E (this.responseACI, value, 1);
    }

  public int set_ResponseApprovalCode (string value)
    {
    return base.L.E (this.responseApprovalCode, value, 6);
    }

  public int set_ResponseAuthSource (string value)
    {
    return base.L.E (this.responseAuthSource, value, 1);
    }

  public int set_ResponseAVS (string value)
    {
    return base.L.E (this.responseAVS, value, 1);
    }

  public int set_ResponseCode (string value)
    {
    return base.L.E (this.responseCode, value, 2);
    }

  public int set_TransactionDate (string value)
    {
    return base.L.b (this.transactionDate, value, 6, 2);
    }

  public int set_TransactionId (string value)
    {
    return base.L.E (this.transactionId, value, 15);
    }

  public int set_TransactionTime (string value)
    {
    return base.L.b (this.transactionTime, value, 6, 2);
    }

  public int set_ValidationCode (string value)
    {
    return base.L.E (this.validationCode, value, 4);
    }

  public int set_RequestedACI (string value)
    {
    return base.L.E (this.requestedACI, value, 1);
    }

  public int set_CardholderId (string value)
    {
    return base.L.E (this.cardholderId, value, 1);
    }

  public int set_ECI (string value)
    {
    return base.L.E (this.eci, value, 1);
    }

  public int set_UCAFIndicator (string value)
    {
    return base.L.E (this.ucafIndicator, value, 1);
    }

  public int set_UCAFSecurityIndicator (string value)
    {
    return base.L.E (this.ucafSecurityIndicator, value, 2);
    }

  public int set_TotalAuthorizedAmount (string value)
    {
    return base.L.b (this.totalAuthorizedAmount, value, 12, 2);
    }

  public int set_CashOverAmount (string value)
    {
    return base.L.E (this.cashOverAmount, value, 12);
    }

  public int set_SurchargeAmount (string value)
    {
    return base.L.E (this.surchargeAmount, value, 9);
    }

  public int set_AccountDataSource (string value)
    {
    return base.L.b (this.accountDataSource, value, 1, 0);
    }

  public int set_Gratuity (string value) // throws Nl 
    {
    if (base.m (value) < 0)
      {
      throw new Nl (503, "Gratuity may not be negative.");
      }

    return base.L.b (this.gratuity, value, 12, 2);
    }

  public int set_GoodsIndicator (int value) // throws Nl
    {
    if (!((value >= 0) && (value < 3)))
      {
      throw new Nl (503, "Invalid value for DetailGoodsIndicator.");
      }

    this.goodsIndicator = value;
    return (0);
    }

  public int set_AddendumAggregate (string value)
    {
    // Stored as given and parsed only later by GetAddendumKind, so malformed text first shows up
    // during BuildDetailRecord as the unknown kind, which throws 600.
    return this.addendumAggregate.i (value);
    }

  public int set_AddendumCount (int value)
    {
    // BuildDetailRecord resets this to 0 and only the level 3 branch sets it again.
    this.addendumCount = value;
    return (0);
    }

  public int set_EntryDataSource (int value) // throws Nl
    {
    if (!((value >= 0) && (value < 10)))
      {
      throw new Nl (503, "Invalid Authorization Type.");
      }

    this.entryDataSource = value;
    return (0);
    }

  public int set_MSDI (string value)
    {
    return base.L.b (this.msdi, value, 1, 0);
    }

  public int set_VisaMVV (string value)
    {
    return base.L.b (this.visaMVV, value, 10, 1);
    }

  public int set_PartiallyReversed (bool value)
    {
    this.partiallyReversed = value;
    return (0);
    }

  public int set_Substantiated (int value) // throws Nl
    {
    if (!((value >= 0) && (value <= 2)))
      {
      throw new Nl (503, "Invalid value for Substantiated. Must be 0, 1, or 2.");
      }

    this.substantiated = value;
    return (0);
    }

  public int set_CardExpMonth (int value)
    {
    this.cardExpMonth = value;
    return (0);
    }

  public int set_CardExpYear (int value)
    {
    this.cardExpYear = value;
    return (0);
    }

  public int set_Processor (int value) // throws Nl
    {
    if (!((value >= 0) && (value < 2)))
      {
      throw new Nl (503, "Invalid Processor.");
      }

    this.processor = value;
    return (0);
    }

  public int set_HeartlandEncryptionMode (int value) // throws Nl
    {
    if (!((value >= 0) && (value < 4)))
      {
      throw new Nl (503, "Invalid HeartlandEncryptionMode.");
      }

    this.heartlandEncryptionMode = value;

    // Any mode above 0 marks the entry encrypted, which changes how set_CardNumber stores the
    // number; set the mode first when both are set.
    if (this.heartlandEncryptionMode > 0)
      {
      set_IsEncrypted (true);
      }
    else
      {
      set_IsEncrypted (false);
      }
    return (0);
    }

  public int set_IsEncrypted (bool value)
    {
    this.isEncrypted = value;
    return (0);
    }

  public int set_IsBillPayment (bool value)
    {
    this.isBillPayment = value;
    return (0);
    }

  public int set_IsCardPresent (bool value)
    {
    this.isCardPresent = value;
    return (0);
    }

  public int set_BusinessApplicationId (string value)
    {
    return base.L.b (this.businessApplicationId, value, 2, 1);
    }

  public int set_POSDataCode (string value)
    {
    return base.L.b (this.posDataCode, value, 12, 0);
    }

  public int set_RestrictedTicketIndicator (bool value)
    {
    this.restrictedTicketIndicator = value;
    return (0);
    }

  public int set_TicketNumber (string value)
    {
    return base.L.b (this.ticketNumber, value, 13, 1);
    }

  public int set_PassengerName (string value)
    {
    return base.L.b (this.passengerName, value, 20, 0);
    }

  public int set_DepartureDate (string value) // throws Nl
    {
    // Goes through StoreDepartureDate, which checks the six-character month, day, year form and
    // each part's range before storing.
    return StoreDepartureDate (value);
    }

  public int set_Origin (string value)
    {
    return base.L.b (this.origin, value, 3, 1);
    }

  public int set_Leg1 (string value)
    {
    // Leg text is stored without checks; ParseLeg interprets it only when ValidateLegs runs inside
    // BuildDetailRecord.
    return this.leg1.i (value);
    }

  public int set_Leg2 (string value)
    {
    return this.leg2.i (value);
    }

  public int set_Leg3 (string value)
    {
    return this.leg3.i (value);
    }

  public int set_Leg4 (string value)
    {
    return this.leg4.i (value);
    }

  /// <summary>Sets the specified leg information member.</summary>
  /// <param name="index">Index of the member to set.</param>
  /// <param name="value">New value.</param>
  /// <returns>Result of operation.</returns>
  public int SetLegInfo (int index, string value) // throws Nl
    {
    // Sixteen slots, four per leg, so 0 to 15 covers legs one through four; other indices throw
    // 508.
    if (!((index >= 0) && (index <= 15)))
      {
      throw new Nl (508, "Invalid Leg Information index specified.");
      }
    return this.legInfo.G (index, value);
    }

  public int set_LegDestinationSpecified (bool value)
    {
    this.legDestinationSpecified = value;
    return (0);
    }

  public int set_IsQuasiCash (bool value)
    {
    this.isQuasiCash = value;
    return (0);
    }

  public int set_ExistingDebtPayment (bool value)
    {
    this.existingDebtPayment = value;
    return (0);
    }

  public int set_POSDataCodes (string value)
    {
    // Stored as given; the Name=V pairs are checked only when BuildPOSDataCodes runs during
    // export.
    return this.posDataCodeSettings.i (value);
    }

  /// <summary>Sets the specified POS Data Code member.</summary>
  /// <param name="index">Index of the member to set.</param>
  /// <param name="value">New value.</param>
  /// <returns>Result of operation.</returns>
  public int SetPOSDataCode (int index, string value) // throws Nl
    {
    if ((index >= 0) && (index <= 11))
      {
      return (this.posDataCodes.G (index, value));
      }
    else
      {
      throw new Nl (508, "Invalid POSDataCode index specified.");
      }
    }

  public int set_RetailDepartmentName (string value)
    {
    return base.L.b (this.retailDepartmentName, value, 40, 1);
    }

  public int set_LocationDetailName (string value)
    {
    return base.L.b (this.locationDetailName, value, 38, 0);
    }

  public int set_LocationDetailAddress (string value)
    {
    return base.L.b (this.locationDetailAddress, value, 38, 0);
    }

  public int set_LocationDetailEmail (string value)
    {
    return base.L.b (this.locationDetailEmail, value, 20, 0);
    }

  public int set_LocationDetailCity (string value)
    {
    return base.L.b (this.locationDetailCity, value, 21, 0);
    }

  public int set_LocationDetailRegion (string value)
    {
    return base.L.b (this.locationDetailRegion, value, 3, 1);
    }

  public int set_LocationDetailCountry (string value)
    {
    return base.L.b (this.locationDetailCountry, value, 3, 1);
    }

  public int set_LocationDetailPostal (string value)
    {
    return base.L.b (this.locationDetailPostal, value, 15, 0);
    }

  public int set_RequesterName (string value)
    {
    return base.L.b (this.requesterName, value, 38, 0);
    }

  public int set_TotalTaxAmount (string value)
    {
    return base.L.b (this.totalTaxAmount, value, 12, 2);
    }

  public int set_DetailExtension (string value)
    {
    // Stored as given; names and values are checked only when AppendDetailExtensions formats them,
    // which throws 502 on an unknown name or bad value.
    return this.detailExtension.i (value);
    }

  public int set_ACHSECCode (string value)
    {
    return base.L.b (this.achSECCode, value, 3, 1);
    }

  public int set_ACHRoutingNumber (string value)
    {
    return base.L.b (this.achRoutingNumber, value, 9, 2);
    }

  public int set_ACHCheckNumber (string value)
    {
    return base.L.b (this.achCheckNumber, value, 15, 1);
    }

  public int set_ACHIndividualName (string value)
    {
    return base.L.b (this.achIndividualName, value, 22, 1);
    }

  public int set_ACHIndividualReferenceID (string value)
    {
    return base.L.b (this.achIndividualReferenceID, value, 10, 1);
    }

  public int set_ACHTelephoneNumber (string value)
    {
    return base.L.b (this.achTelephoneNumber, value, 10, 1);
    }

  public int set_ACHTerminalCity (string value)
    {
    return base.L.b (this.achTerminalCity, value, 4, 1);
    }

  public int set_ACHTerminalState (string value)
    {
    return base.L.b (this.achTerminalState, value, 2, 1);
    }

  public int set_ACHPrenoteIndicator (string value)
    {
    return base.L.b (this.achPrenoteIndicator, value, 1, 2);
    }

  public int set_ACHCheckingSavingsIndicator (string value)
    {
    return base.L.b (this.achCheckingSavingsIndicator, value, 1, 1);
    }

  public int set_ACHPaymentTypeIndicator (string value)
    {
    return base.L.b (this.achPaymentTypeIndicator, value, 1, 1);
    }

  public int set_ACHPresentmentInformation (string value)
    {
    return base.L.b (this.achPresentmentInformation, value, 1, 1);
    }

  public int set_ACHReturnedCheckIndicator (string value)
    {
    return base.L.b (this.achReturnedCheckIndicator, value, 1, 1);
    }

  public int set_ACHCheckReversalIndicator (string value)
    {
    return base.L.b (this.achCheckReversalIndicator, value, 1, 1);
    }

  public int set_MerchantDescriptor (string value)
    {
    // Stored without a width; the no-addendum record writes it at width 25.
    return this.merchantDescriptor.i (value);
    }

  public int set_EMV_TranType (string value)
    {
    return base.L.b (this.emvTranType, value, 2, 1);
    }

  public int set_EMV_TranDate (string value)
    {
    return base.L.b (this.emvTranDate, value, 6, 2);
    }

  public int set_EMV_VerificationResult (string value)
    {
    return base.L.b (this.emvVerificationResult, value, 10, 1);
    }

  /// <summary>Sets the EMV currency code, dropping the leading zero of a 4-digit code.</summary>
  /// <param name="value">Currency code.</param>
  /// <returns>Result of operation.</returns>
  public int set_EMV_CurrencyCode (string value)
    {
    // A four-character code starting with '0' loses that first character, so '0123' becomes '123'
    // and fits the 3-wide field; codes of other lengths pass through unchanged.
    Nq code = new Nq ();
    code.i (value);
    if (code.m () == 4 && code.Q ("0"))
      {
      code.YN (1);
      }
    return base.L.b (this.emvCurrencyCode, code.H (), 3, 2);
    }

  public int set_EMV_AppTranCounter (string value)
    {
    return base.L.b (this.emvAppTranCounter, value, 4, 1);
    }

  public int set_EMV_AppInterchangeProfile (string value)
    {
    return base.L.b (this.emvAppInterchangeProfile, value, 4, 1);
    }

  public int set_EMV_AppCryptogram (string value)
    {
    return base.L.b (this.emvAppCryptogram, value, 16, 1);
    }

  public int set_EMV_UnpredictableNum (string value)
    {
    return base.L.b (this.emvUnpredictableNum, value, 8, 1);
    }

  public int set_EMV_IssuerAppData (string value)
    {
    return base.L.b (this.emvIssuerAppData, value, 64, 1);
    }

  public int set_EMV_CryptogramInfoData (string value)
    {
    return base.L.b (this.emvCryptogramInfoData, value, 2, 1);
    }

  public int set_EMV_TerminalCapabilities (string value)
    {
    return base.L.b (this.emvTerminalCapabilities, value, 6, 1);
    }

  public int set_EMV_CardSeqNum (string value)
    {
    return base.L.b (this.emvCardSeqNum, value, 3, 2);
    }

  public int set_EMV_IssuerAuthData (string value)
    {
    return base.L.b (this.emvIssuerAuthData, value, 32, 1);
    }

  public int set_EMV_CVMResults (string value)
    {
    return base.L.b (this.emvCVMResults, value, 6, 1);
    }

  public int set_EMV_IssuerScriptResults (string value)
    {
    return base.L.b (this.emvIssuerScriptResults, value, 50, 1);
    }

  public int set_EMV_FormFactorID (string value)
    {
    return base.L.b (this.emvFormFactorID, value, 64, 1);
    }

  public int set_EMV_CryptogramAmount (string value)
    {
    return base.L.b (this.emvCryptogramAmount, value, 12, 1);
    }

  public int set_EMV_DedicatedFileName (string value)
    {
    return base.L.b (this.emvDedicatedFileName, value, 32, 1);
    }

  public int set_TSYSETB (string value)
    {
    // Any non-empty value here makes the record format letter lower-case, adds bit 68 to the first
    // bitmap and writes the 'E' marker near the end of the no-addendum record.
    return base.L.b (this.tsysETB, value, 300, 0);
    }

  public int set_Token (string value)
    {
    // With processor 0, a non-empty token replaces the card number in the record's 22-wide account
    // field and is the only case in which Token is exported.
    return base.L.b (this.token, value, 19, 1);
    }

  public int set_MerchantCurrencyCode (string value)
    {
    return base.L.b (this.merchantCurrencyCode, value, 3, 2);
    }

  /// <summary>Clears all contents back to zero length, etc.</summary>
  /// <returns>Result of operation.</returns>
  public int Clear ()
    {
    // Most fields are reset through their own setters, so the reset values pass the same width and
    // range rules as caller values.
    set_CardholderId ("");
    set_CardNumber ("");
    set_RequestedACI ("Y");
    set_ResponseACI (" ");
    set_ResponseAuthSource ("");
    // Zero is allowed by the setter but refused by Validate, so a cleared entry cannot be built
    // until a real transaction number is set.
    set_TransactionNumber (0);
    set_ResponseCode (" ");
    set_ResponseApprovalCode ("");
    set_TransactionDate ("");
    set_TransactionTime ("");
    set_ResponseAVS ("");
    set_TransactionId ("");
    set_ValidationCode ("");
    set_VoidIndicator (false);
    // Amounts start as "0" rather than empty, so the offline credit and force rule that
    // AuthorizedAmount be 0 is met by default.
    set_SettlementAmount ("0");
    set_AuthorizedAmount ("0");
    set_TotalAuthorizedAmount ("0");
    set_CashOverAmount ("");
    set_SurchargeAmount ("");
    set_PurchaseIdentifier ("");
    set_CardLevelResults ("");
    set_AllowPartialAuths (false);
    set_IsEstimatedAmount (false);
    set_InstallmentNumber (0);
    set_InstallmentCount (0);
    set_ECI (" ");
    set_Gratuity ("");
    // These three fields are zeroed directly before set_TransactionType(0), so the setter sees
    // industry 0; type 0 sets none of the response defaults.
    this.transactionType = 0;
    this.goodsIndicator = 0;
    this.industryType = 0;
    set_AddendumCount (0);
    set_TransactionType (0);
    set_RentalReturnCity ("");
    set_RentalCheckIn ("");
    set_RentalNoShow ("");
    set_RentalReturnState ("");
    set_RentalReturnLocation ("");
    set_RenterName ("");
    set_LodgingRenterName ("");
    set_RentalExtraCharges ("");
    set_HotelRateAmount ("");
    set_HotelChargeType (0);
    // -1 tells ComputeStayDuration to use the computed number of days between check-in and
    // check-out.
    set_RentalDuration (-1);
    set_PrestigiousIndicator (0);
    // EntryDataSource goes back to 0 and AccountDataSource is emptied, so the next
    // get_AccountDataSource derives it again from 0.
    set_EntryDataSource (0);
    set_AccountDataSource ("");
    set_DebitTrace ("");
    set_DebitNetworkId ("");
    set_DebitSettleDate ("");
    set_ReimbursementAttribute (0);
    set_DebitRetrievalNumber ("");
    set_DebitCashBack ("");
    set_OriginalPurchaseDate ("");
    this.msdi.u ();
    this.visaMVV.u ();
    this.partiallyReversed = false;
    this.substantiated = 0;
    // Month starts at 1 and year at 0, both written directly without a setter.
    this.cardExpMonth = 1;
    this.cardExpYear = 0;
    this.processor = 0;
    this.heartlandEncryptionMode = 0;
    this.isBillPayment = false;
    this.isCardPresent = false;
    this.businessApplicationId.u ();
    this.posDataCode.u ();
    // Both start at 1 because Validate refuses 0 for either and requires the number not to exceed
    // the count.
    set_PassengerNumber (1);
    set_PassengerCount (1);
    set_RestrictedTicketIndicator (false);
    this.ticketNumber.u ();
    this.passengerName.u ();
    this.departureDate.u ();
    this.origin.u ();
    this.leg1.u ();
    this.leg2.u ();
    this.leg3.u ();
    this.leg4.u ();
    // legInfo is rebuilt with 16 slots, the count that SetLegInfo's 0 to 15 range and GetLegData's
    // four-width cycle expect.
    this.legInfo.B ();
    this.legInfo.n (16);
    this.legDestinationSpecified = false;
    set_IsQuasiCash (false);
    set_ExistingDebtPayment (false);
    this.posDataCodeSettings.u ();
    this.retailDepartmentName.u ();
    this.locationDetailName.u ();
    this.locationDetailAddress.u ();
    this.locationDetailCity.u ();
    this.locationDetailEmail.u ();
    this.locationDetailRegion.u ();
    this.locationDetailCountry.u ();
    this.locationDetailPostal.u ();
    this.totalTaxAmount.u ();
    this.requesterName.u ();
    this.detailExtension.u ();
    this.achSECCode.u ();
    this.achRoutingNumber.u ();
    this.achCheckNumber.u ();
    this.achIndividualName.u ();
    this.achIndividualReferenceID.u ();
    this.achTelephoneNumber.u ();
    this.achTerminalCity.u ();
    this.achTerminalState.u ();
    this.achPrenoteIndicator.u ();
    this.achCheckingSavingsIndicator.u ();
    this.achPaymentTypeIndicator.u ();
    this.achPresentmentInformation.u ();
    this.achReturnedCheckIndicator.u ();
    this.achCheckReversalIndicator.u ();
    this.merchantDescriptor.u ();
    this.emvTranType.u ();
    this.emvTranDate.u ();
    this.emvVerificationResult.u ();
    this.emvCurrencyCode.u ();
    this.emvAppTranCounter.u ();
    this.emvAppInterchangeProfile.u ();
    this.emvAppCryptogram.u ();
    this.emvUnpredictableNum.u ();
    this.emvIssuerAppData.u ();
    this.emvCryptogramInfoData.u ();
    this.emvTerminalCapabilities.u ();
    this.emvCardSeqNum.u ();
    this.emvIssuerAuthData.u ();
    this.emvCVMResults.u ();
    this.emvIssuerScriptResults.u ();
    this.emvFormFactorID.u ();
    this.emvCryptogramAmount.u ();
    this.emvDedicatedFileName.u ();
    this.tsysETB.u ();
    this.token.u ();
    // posDataCodes is rebuilt with 12 slots, the count get_POSDataCodeAll requires.
    this.posDataCodes.B ();
    this.posDataCodes.n (12);
    this.merchantCurrencyCode.u ();

    return (0);
    }


  /// <summary>Parses the detail aggregate into the appropriate data members.</summary>
  /// <param name="aggregate">The XML aggregate to parse.</param>
  /// <returns>0 if successful.</returns>
  public int ParseDetailAggregate (string aggregate) // throws Nl
    {
    qH xml = new qH (this, new object ());
    // Whitespace is asked to be preserved because some values are made only of spaces, such as the
    // two-space ResponseCode set for types 2, 3 and 4.
    xml.V ("PreserveWhitespace=true");
    xml.V ("AllowReservedCharacters=true");
    Nq value = new Nq ();
    seI reader = new seI ();
    Nq processorValue;
    string accountDataSourceValue;
    int count, number;

    try
      {
      xml.cc (true);
      xml.m (aggregate);
      processorValue = new Nq ();
      // Cash-over, original purchase date, prestigious indicator and rental duration are read only
      // when a Processor element exists; otherwise the processor becomes 0 and those fields keep
      // their current values.
      if (xml.cG ("/VitalDetailAggregate/Processor"))
        {
        reader.c (xml, "/VitalDetailAggregate/Processor", processorValue);
        set_Processor (processorValue.v ());
        reader.c (xml, "/VitalDetailAggregate/CashOverAmount", this.cashOverAmount);
        set_OriginalPurchaseDate (reader.i (xml, "/VitalDetailAggregate/OriginalPurchaseDate"));
        reader.c (xml, "/VitalDetailAggregate/PrestigiousIndicator", value);
        set_PrestigiousIndicator (value.v ());
        reader.c (xml, "/VitalDetailAggregate/RentalDuration", value);
        set_RentalDuration (value.v ());
        }
      else
        {
        set_Processor (0);
        }
      // Elements read with reader.c go straight into the stored field without a setter, so no
      // range check or width applies to them; elements read through set_ calls get those checks.
      reader.c (xml, "/VitalDetailAggregate/AuthorizedAmount", this.authorizedAmount);
      reader.c (xml, "/VitalDetailAggregate/CardholderId", this.cardholderId);
      reader.c (xml, "/VitalDetailAggregate/CardNumber", this.cardNumber);
      reader.c (xml, "/VitalDetailAggregate/ECI", this.eci);
      reader.c (xml, "/VitalDetailAggregate/Gratuity", this.gratuity);
      reader.c (xml, "/VitalDetailAggregate/PurchaseIdentifier", this.purchaseIdentifier);
      reader.c (xml, "/VitalDetailAggregate/RequestedACI", this.requestedACI);
      reader.c (xml, "/VitalDetailAggregate/ResponseACI", this.responseACI);
      reader.c (xml, "/VitalDetailAggregate/ResponseApprovalCode", this.responseApprovalCode);
      reader.c (xml, "/VitalDetailAggregate/ResponseAuthSource", this.responseAuthSource);
      reader.c (xml, "/VitalDetailAggregate/ResponseAVS", this.responseAVS);
      reader.c (xml, "/VitalDetailAggregate/ResponseCode", this.responseCode);
      reader.c (xml, "/VitalDetailAggregate/SettlementAmount", this.settlementAmount);
      reader.c (xml, "/VitalDetailAggregate/TotalAuthorizedAmount", this.totalAuthorizedAmount);
      reader.c (xml, "/VitalDetailAggregate/TransactionDate", this.transactionDate);
      reader.c (xml, "/VitalDetailAggregate/TransactionTime", this.transactionTime);
      reader.c (xml, "/VitalDetailAggregate/TransactionId", this.transactionId);
      reader.c (xml, "/VitalDetailAggregate/ValidationCode", this.validationCode);
      reader.c (xml, "/VitalDetailAggregate/CardLevelResults", this.cardLevelResults);
      value.i (reader.i (xml, "/VitalDetailAggregate/AllowPartialAuths"));
      set_AllowPartialAuths (value.J ("1"));
      value.i (reader.i (xml, "/VitalDetailAggregate/IsEstimatedAmount"));
      set_IsEstimatedAmount (value.J ("1"));
      value.i (reader.i (xml, "/VitalDetailAggregate/ExistingDebtPayment"));
      set_ExistingDebtPayment (value.J ("1"));
      if (xml.cG ("/VitalDetailAggregate/AuthorizationIndicator"))
        reader.c (xml, "/VitalDetailAggregate/AuthorizationIndicator", this.authorizationIndicator);
      if (xml.cG ("/VitalDetailAggregate/UCAFIndicator"))
        reader.c (xml, "/VitalDetailAggregate/UCAFIndicator", this.ucafIndicator);
      if (xml.cG ("/VitalDetailAggregate/UCAFSecurityIndicator"))
        reader.c (xml, "/VitalDetailAggregate/UCAFSecurityIndicator", this.ucafSecurityIndicator);
      // These hotel, rental and debit values go through their setters, so each is held to its
      // width, and HotelChargeType outside 0 to 2 throws.
      set_HotelRateAmount (reader.i (xml, "/VitalDetailAggregate/HotelRateAmount"));
      set_RentalCheckIn (reader.i (xml, "/VitalDetailAggregate/RentalCheckIn"));
      set_RentalExtraCharges (reader.i (xml, "/VitalDetailAggregate/RentalExtraCharges"));
      set_RentalNoShow (reader.i (xml, "/VitalDetailAggregate/RentalNoShow"));
      set_RentalReturnCity (reader.i (xml, "/VitalDetailAggregate/RentalReturnCity"));
      set_RentalReturnState (reader.i (xml, "/VitalDetailAggregate/RentalReturnState"));
      set_RentalReturnLocation (reader.i (xml, "/VitalDetailAggregate/RentalReturnLocation"));
      set_RenterName (reader.i (xml, "/VitalDetailAggregate/RenterName"));
      set_LodgingRenterName (reader.i (xml, "/VitalDetailAggregate/LodgingRenterName"));
      set_HotelChargeType (base.m (reader.i (xml, "/VitalDetailAggregate/HotelChargeType")));
      // AccountDataSource is also kept in a local because the EntryDataSource fallback below needs
      // its first character.
      accountDataSourceValue = reader.i (xml, "/VitalDetailAggregate/AccountDataSource");
      set_AccountDataSource (accountDataSourceValue);
      set_DebitTrace (reader.i (xml, "/VitalDetailAggregate/DebitTrace"));
      set_DebitNetworkId (reader.i (xml, "/VitalDetailAggregate/DebitNetworkId"));
      set_DebitSettleDate (reader.i (xml, "/VitalDetailAggregate/DebitSettleDate"));
      set_DebitRetrievalNumber (reader.i (xml, "/VitalDetailAggregate/DebitRetrievalNumber"));
      set_DebitCashBack (reader.i (xml, "/VitalDetailAggregate/DebitCashBack"));
      set_RetrievalNumber (reader.i (xml, "/VitalDetailAggregate/RetrievalNumber"));
      set_MSDI (reader.i (xml, "/VitalDetailAggregate/MSDI"));
      set_VisaMVV (reader.i (xml, "/VitalDetailAggregate/VisaMVV"));
      value.i (reader.i (xml, "/VitalDetailAggregate/Substantiated"));
      set_Substantiated (value.v ());
      value.i (reader.i (xml, "/VitalDetailAggregate/PartiallyReversed"));
      set_PartiallyReversed (value.J ("1"));
      // IndustryType is set before TransactionType so set_TransactionType picks RequestedACI from
      // the parsed industry; for types 2, 3 and 4 that setter also replaces the response fields
      // read above.
      reader.c (xml, "/VitalDetailAggregate/TransactionNumber", value);
      set_TransactionNumber (value.v ());
      reader.c (xml, "/VitalDetailAggregate/IndustryType", value);
      set_IndustryType (value.v ());
      reader.c (xml, "/VitalDetailAggregate/TransactionType", value);
      set_TransactionType (value.v ());
      reader.c (xml, "/VitalDetailAggregate/VoidIndicator", value);
      set_VoidIndicator (value.J ("1"));
      reader.c (xml, "/VitalDetailAggregate/GoodsIndicator", value);
      set_GoodsIndicator (value.v ());
      reader.c (xml, "/VitalDetailAggregate/InstallmentCount", value);
      set_InstallmentCount (value.v ());
      reader.c (xml, "/VitalDetailAggregate/InstallmentNumber", value);
      set_InstallmentNumber (value.v ());
      reader.c (xml, "/VitalDetailAggregate/DebitReimbursementAttribute", value);
      set_ReimbursementAttribute (value.v ());
      value.i (reader.i (xml, "/VitalDetailAggregate/EntryDataSource"));
      // With neither EntryDataSource nor AccountDataSource there is nothing to derive the entry
      // source from, so parsing stops with 592.
      if (value.m () == 0 && s (accountDataSourceValue) == 0) throw new Nl (592, "Error parsing detail aggregate. Aggregate is missing elements.");
      // With no EntryDataSource element the first character of AccountDataSource picks it: H 0, D
      // 1, X 2, T 3, @ 4, P 7, S 6; for example an AccountDataSource of 'D' gives EntryDataSource
      // 1.
      if (value.m () == 0)
        {
        switch (accountDataSourceValue[0])
          {
          case 'H':
            set_EntryDataSource (0);
            break;
          case 'D':
            set_EntryDataSource (1);
            break;
          case 'X':
            set_EntryDataSource (2);
            break;
          case 'T':
            set_EntryDataSource (3);
            break;
          case '@':
            set_EntryDataSource (4);
            break;
          case 'P':
            set_EntryDataSource (7);
            break;
          case 'S':
            set_EntryDataSource (6);
            break;
          default:
            set_EntryDataSource (-1);
            break;
          }
        }
      else
        {
        set_EntryDataSource (value.v ());
        }
      // Expiry month and year go straight into the fields through base.m, bypassing the setters.
      this.cardExpMonth = base.m (reader.i (xml, "/VitalDetailAggregate/CardExpMonth"));
      this.cardExpYear = base.m (reader.i (xml, "/VitalDetailAggregate/CardExpYear"));

      // Passenger and leg data are read only for industry 7 with card type 1 or 7, the same
      // condition ExportDetailAggregate and BuildDetailRecord use for these fields.
      if (get_IndustryType () == 7 && (GetCardType () == 1 || GetCardType () == 7))
        {
        reader.c (xml, "/VitalDetailAggregate/PassengerCount", value);
        count = value.v ();
        reader.c (xml, "/VitalDetailAggregate/PassengerNumber", value);
        number = value.v ();
        // Checked before either passenger setter runs; the 593 raised here leaves the method as a
        // 592 carrying the same wording.
        if (number > count) throw new Nl (593, "PassengerNumber cannot be greater than PassengerCount.");
        set_PassengerCount (count);
        set_PassengerNumber (number);
        if (xml.cG ("/VitalDetailAggregate/PassengerName"))
          reader.c (xml, "/VitalDetailAggregate/PassengerName", this.passengerName);
        if (xml.cG ("/VitalDetailAggregate/RestrictedTicketIndicator"))
          {
          // Only '1' and '0' are accepted for the restricted ticket flag; any other text raises a
          // 592 whose message the catch below passes through.
          reader.c (xml, "/VitalDetailAggregate/RestrictedTicketIndicator", value);
          if (value.J ("1")) set_RestrictedTicketIndicator (true);
          else if (value.J ("0")) set_RestrictedTicketIndicator (false);
          else
            throw new Nl (592, "Error parsing detail aggregate. Check RestrictedTicketIndicator field.");
          }
        if (xml.cG ("/VitalDetailAggregate/TicketNumber"))
          reader.c (xml, "/VitalDetailAggregate/TicketNumber", this.ticketNumber);
        if (xml.cG ("/VitalDetailAggregate/DepartureDate"))
          reader.c (xml, "/VitalDetailAggregate/DepartureDate", this.departureDate);
        if (xml.cG ("/VitalDetailAggregate/Origin"))
          reader.c (xml, "/VitalDetailAggregate/Origin", this.origin);
        if (xml.cG ("/VitalDetailAggregate/Leg1"))
          reader.c (xml, "/VitalDetailAggregate/Leg1", this.leg1);
        if (xml.cG ("/VitalDetailAggregate/Leg2"))
          reader.c (xml, "/VitalDetailAggregate/Leg2", this.leg2);
        if (xml.cG ("/VitalDetailAggregate/Leg3"))
          reader.c (xml, "/VitalDetailAggregate/Leg3", this.leg3);
        if (xml.cG ("/VitalDetailAggregate/Leg4"))
          reader.c (xml, "/VitalDetailAggregate/Leg4", this.leg4);
        }

      // The encryption mode is read only for processor 1, and its setter also updates isEncrypted;
      // the card number was already read directly above, so it is not restored through
      // set_CardNumber after this change.
      if (get_Processor () == 1)
        {
        reader.c (xml, "/VitalDetailAggregate/HeartlandEncryptionMode", value);
        set_HeartlandEncryptionMode (value.v ());
        }
      if (xml.cG ("/VitalDetailAggregate/IsBillPayment"))
        this.isBillPayment = reader.H (xml, "/VitalDetailAggregate/IsBillPayment");
      if (xml.cG ("/VitalDetailAggregate/IsQuasiCash"))
        this.isQuasiCash = reader.H (xml, "/VitalDetailAggregate/IsQuasiCash");
      if (xml.cG ("/VitalDetailAggregate/IsCardPresent"))
        this.isCardPresent = reader.H (xml, "/VitalDetailAggregate/IsCardPresent");
      if (xml.cG ("/VitalDetailAggregate/BusinessApplicationId"))
        reader.c (xml, "/VitalDetailAggregate/BusinessApplicationId", this.businessApplicationId);
      if (xml.cG ("/VitalDetailAggregate/POSDataCode"))
        reader.c (xml, "/VitalDetailAggregate/POSDataCode", this.posDataCode);
      if (xml.cG ("/VitalDetailAggregate/RetailDepartmentName"))
        reader.c (xml, "/VitalDetailAggregate/RetailDepartmentName", this.retailDepartmentName);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailName"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailName", this.locationDetailName);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailAddress"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailAddress", this.locationDetailAddress);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailCity"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailCity", this.locationDetailCity);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailEmail"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailEmail", this.locationDetailEmail);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailRegion"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailRegion", this.locationDetailRegion);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailCountry"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailCountry", this.locationDetailCountry);
      if (xml.cG ("/VitalDetailAggregate/LocationDetailPostal"))
        reader.c (xml, "/VitalDetailAggregate/LocationDetailPostal", this.locationDetailPostal);
      if (xml.cG ("/VitalDetailAggregate/RequesterName"))
        reader.c (xml, "/VitalDetailAggregate/RequesterName", this.requesterName);
      if (xml.cG ("/VitalDetailAggregate/TotalTaxAmount"))
        reader.c (xml, "/VitalDetailAggregate/TotalTaxAmount", this.totalTaxAmount);
      if (xml.cG ("/VitalDetailAggregate/DetailExtension"))
        reader.c (xml, "/VitalDetailAggregate/DetailExtension", this.detailExtension);
      if (xml.cG ("/VitalDetailAggregate/MerchantDescriptor"))
        reader.c (xml, "/VitalDetailAggregate/MerchantDescriptor", this.merchantDescriptor);
      if (xml.cG ("/VitalDetailAggregate/TSYSETB"))
        reader.c (xml, "/VitalDetailAggregate/TSYSETB", this.tsysETB);
      if (xml.cG ("/VitalDetailAggregate/Token"))
        reader.c (xml, "/VitalDetailAggregate/Token", this.token);
      if (xml.cG ("/VitalDetailAggregate/SurchargeAmount"))
        reader.c (xml, "/VitalDetailAggregate/SurchargeAmount", this.surchargeAmount);
      if (xml.cG ("/VitalDetailAggregate/ACHSECCode"))
        reader.c (xml, "/VitalDetailAggregate/ACHSECCode", this.achSECCode);
      if (xml.cG ("/VitalDetailAggregate/ACHRoutingNumber"))
        reader.c (xml, "/VitalDetailAggregate/ACHRoutingNumber", this.achRoutingNumber);
      if (xml.cG ("/VitalDetailAggregate/ACHCheckNumber"))
        reader.c (xml, "/VitalDetailAggregate/ACHCheckNumber", this.achCheckNumber);
      if (xml.cG ("/VitalDetailAggregate/ACHIndividualName"))
        reader.c (xml, "/VitalDetailAggregate/ACHIndividualName", this.achIndividualName);
      if (xml.cG ("/VitalDetailAggregate/ACHIndividualReferenceID"))
        reader.c (xml, "/VitalDetailAggregate/ACHIndividualReferenceID", this.achIndividualReferenceID);
      if (xml.cG ("/VitalDetailAggregate/ACHTelephoneNumber"))
        reader.c (xml, "/VitalDetailAggregate/ACHTelephoneNumber", this.achTelephoneNumber);
      if (xml.cG ("/VitalDetailAggregate/ACHTerminalCity"))
        reader.c (xml, "/VitalDetailAggregate/ACHTerminalCity", this.achTerminalCity);
      if (xml.cG ("/VitalDetailAggregate/ACHTerminalState"))
        reader.c (xml, "/VitalDetailAggregate/ACHTerminalState", this.achTerminalState);
      if (xml.cG ("/VitalDetailAggregate/ACHPrenoteIndicator"))
        reader.c (xml, "/VitalDetailAggregate/ACHPrenoteIndicator", this.achPrenoteIndicator);
      if (xml.cG ("/VitalDetailAggregate/ACHCheckingSavingsIndicator"))
        reader.c (xml, "/VitalDetailAggregate/ACHCheckingSavingsIndicator", this.achCheckingSavingsIndicator);
      if (xml.cG ("/VitalDetailAggregate/ACHPaymentTypeIndicator"))
        reader.c (xml, "/VitalDetailAggregate/ACHPaymentTypeIndicator", this.achPaymentTypeIndicator);
      if (xml.cG ("/VitalDetailAggregate/ACHPresentmentInformation"))
        reader.c (xml, "/VitalDetailAggregate/ACHPresentmentInformation", this.achPresentmentInformation);
      if (xml.cG ("/VitalDetailAggregate/ACHReturnedCheckIndicator"))
        reader.c (xml, "/VitalDetailAggregate/ACHReturnedCheckIndicator", this.achReturnedCheckIndicator);
      if (xml.cG ("/VitalDetailAggregate/ACHCheckReversalIndicator"))
        reader.c (xml, "/VitalDetailAggregate/ACHCheckReversalIndicator", this.achCheckReversalIndicator);
      // EMV elements are read only when an EMVAggregate element exists and go straight into the
      // fields, so the EMV setters' widths and the currency code's leading-zero trim do not apply.
      if (xml.cG ("/VitalDetailAggregate/EMVAggregate"))
        {
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/TranType", this.emvTranType);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/TranDate", this.emvTranDate);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/VerificationResult", this.emvVerificationResult);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/CurrencyCode", this.emvCurrencyCode);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/AppTranCounter", this.emvAppTranCounter);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/AppInterchangeProfile", this.emvAppInterchangeProfile);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/AppCryptogram", this.emvAppCryptogram);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/UnpredictableNum", this.emvUnpredictableNum);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/IssuerAppData", this.emvIssuerAppData);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/CryptogramInfoData", this.emvCryptogramInfoData);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/TerminalCapabilities", this.emvTerminalCapabilities);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/CardSeqNum", this.emvCardSeqNum);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/IssuerAuthData", this.emvIssuerAuthData);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/CVMResults", this.emvCVMResults);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/IssuerScriptResults", this.emvIssuerScriptResults);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/FormFactorID", this.emvFormFactorID);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/CryptogramAmount", this.emvCryptogramAmount);
        reader.c (xml, "/VitalDetailAggregate/EMVAggregate/DedicatedFileName", this.emvDedicatedFileName);
        }
      return (0);
      }
    catch (Nl error)
      {
      // Every Nl leaves as a 592. Only the passenger and restricted-ticket messages keep their
      // wording; all other failures, including range errors from setters, are reported as missing
      // elements.
      if (error.N () == "PassengerNumber cannot be greater than PassengerCount.")
        throw new Nl (592, "Error parsing detail aggregate. PassengerNumber cannot be greater than PassengerCount.");
      if (error.N () == "Error parsing detail aggregate. Check RestrictedTicketIndicator field.")
        throw new Nl (592, "Error parsing detail aggregate. Check RestrictedTicketIndicator field.");

      throw new Nl (592, "Error parsing detail aggregate. Aggregate is missing elements.");
      }
    }


  /// <summary>Writes all data members into the detail aggregate XML format.</summary>
  /// <param name="aggregate">Destination of the aggregate.</param>
  /// <returns>0 if successful.</returns>
  public int ExportDetailAggregate (Nq aggregate) // throws Nl
    {
    int count, number;

    base.L.Q (true);
    // The opening tag is added through i and the closing tag through W; in between, base.L.p
    // receives string values and base.L.t integer ones.
    aggregate.i ("<VitalDetailAggregate>");
    // Reading through get_AccountDataSource can derive and store AccountDataSource, so exporting
    // can change the entry.
    base.L.p (aggregate, "AccountDataSource", get_AccountDataSource ());
    base.L.t (aggregate, "EntryDataSource", get_EntryDataSource ());
    base.L.p (aggregate, "AuthorizedAmount", get_AuthorizedAmount ());
    base.L.p (aggregate, "CardholderId", get_CardholderId ());
    base.L.p (aggregate, "CardNumber", get_CardNumber ());
    base.L.t (aggregate, "CardExpMonth", get_CardExpMonth ());
    base.L.t (aggregate, "CardExpYear", get_CardExpYear ());
    base.L.p (aggregate, "CashOverAmount", get_CashOverAmount ());
    base.L.p (aggregate, "ECI", get_ECI ());
    base.L.t (aggregate, "GoodsIndicator", get_GoodsIndicator ());
    base.L.p (aggregate, "Gratuity", get_Gratuity ());
    base.L.t (aggregate, "IndustryType", get_IndustryType ());
    base.L.t (aggregate, "InstallmentCount", get_InstallmentCount ());
    base.L.t (aggregate, "InstallmentNumber", get_InstallmentNumber ());
    base.L.p (aggregate, "PurchaseIdentifier", get_PurchaseIdentifier ());
    base.L.p (aggregate, "RequestedACI", get_RequestedACI ());
    base.L.p (aggregate, "ResponseACI", get_ResponseACI ());
    base.L.p (aggregate, "ResponseApprovalCode", get_ResponseApprovalCode ());
    base.L.p (aggregate, "ResponseAuthSource", get_ResponseAuthSource ());
    base.L.p (aggregate, "ResponseAVS", get_ResponseAVS ());
    base.L.p (aggregate, "ResponseCode", get_ResponseCode ());
    base.L.p (aggregate, "SettlementAmount", get_SettlementAmount ());
    base.L.p (aggregate, "TotalAuthorizedAmount", get_TotalAuthorizedAmount ());
    base.L.p (aggregate, "TransactionDate", get_TransactionDate ());
    base.L.p (aggregate, "TransactionTime", get_TransactionTime ());
    base.L.p (aggregate, "TransactionId", get_TransactionId ());
    base.L.t (aggregate, "TransactionNumber", get_TransactionNumber ());
    base.L.t (aggregate, "TransactionType", get_TransactionType ());
    base.L.p (aggregate, "ValidationCode", get_ValidationCode ());
    // Flags go out as 1 or 0, the form ParseDetailAggregate compares against '1'; IsBillPayment,
    // IsQuasiCash and IsCardPresent further down use True and False and are read back through
    // reader.H.
    base.L.t (aggregate, "VoidIndicator", get_VoidIndicator () ? 1 : 0);
    base.L.t (aggregate, "AllowPartialAuths", get_AllowPartialAuths () ? 1 : 0);
    base.L.t (aggregate, "IsEstimatedAmount", get_IsEstimatedAmount () ? 1 : 0);
    base.L.t (aggregate, "ExistingDebtPayment", get_ExistingDebtPayment () ? 1 : 0);

    // Authorization and UCAF indicators are exported only for the card types tested and only when
    // non-empty; ParseDetailAggregate reads them only when the elements exist.
    if ((GetCardType () == 2 || GetCardType () == 8) && s (get_AuthorizationIndicator ()) > 0)
      base.L.p (aggregate, "AuthorizationIndicator", get_AuthorizationIndicator ());
    if (GetCardType () == 2 && s (get_UCAFIndicator ()) > 0)
      base.L.p (aggregate, "UCAFIndicator", get_UCAFIndicator ());
    if (GetCardType () == 2 && s (get_UCAFSecurityIndicator ()) > 0)
      base.L.p (aggregate, "UCAFSecurityIndicator", get_UCAFSecurityIndicator ());

    base.L.p (aggregate, "CardLevelResults", get_CardLevelResults ());
    base.L.t (aggregate, "HotelChargeType", get_HotelChargeType ());
    base.L.p (aggregate, "HotelRateAmount", get_HotelRateAmount ());
    base.L.p (aggregate, "RentalCheckIn", get_RentalCheckIn ());
    base.L.p (aggregate, "RentalExtraCharges", get_RentalExtraCharges ());
    base.L.p (aggregate, "RentalNoShow", get_RentalNoShow ());
    base.L.p (aggregate, "RentalReturnCity", get_RentalReturnCity ());
    base.L.p (aggregate, "RentalReturnState", get_RentalReturnState ());
    base.L.p (aggregate, "RentalReturnLocation", get_RentalReturnLocation ());
    base.L.p (aggregate, "RenterName", get_RenterName ());
    base.L.p (aggregate, "LodgingRenterName", get_LodgingRenterName ());
    base.L.t (aggregate, "PrestigiousIndicator", get_PrestigiousIndicator ());
    base.L.t (aggregate, "RentalDuration", get_RentalDuration ());
    base.L.p (aggregate, "DebitTrace", get_DebitTrace ());
    base.L.p (aggregate, "DebitNetworkId", get_DebitNetworkId ());
    base.L.p (aggregate, "DebitSettleDate", get_DebitSettleDate ());
    base.L.t (aggregate, "DebitReimbursementAttribute", get_ReimbursementAttribute ());
    base.L.p (aggregate, "DebitRetrievalNumber", get_DebitRetrievalNumber ());
    base.L.p (aggregate, "DebitCashBack", get_DebitCashBack ());
    base.L.p (aggregate, "OriginalPurchaseDate", get_OriginalPurchaseDate ());
    base.L.p (aggregate, "RetrievalNumber", get_RetrievalNumber ());

    // Same condition as in parsing and building; here the passenger check throws 593 as it is,
    // without the 592 wrapping that parsing applies.
    if (get_IndustryType () == 7 && (GetCardType () == 1 || GetCardType () == 7))
      {
      base.L.p (aggregate, "RestrictedTicketIndicator", get_RestrictedTicketIndicator () ? "1" : "0");
      count = get_PassengerCount ();
      number = get_PassengerNumber ();
      if (number > count) throw new Nl (593, "PassengerNumber cannot be greater than PassengerCount.");
      base.L.t (aggregate, "PassengerCount", count);
      base.L.t (aggregate, "PassengerNumber", number);
      if (this.ticketNumber.m () > 0) base.L.p (aggregate, "TicketNumber", get_TicketNumber ());
      if (this.passengerName.m () > 0) base.L.p (aggregate, "PassengerName", get_PassengerName ());
      if (this.origin.m () > 0) base.L.p (aggregate, "Origin", get_Origin ());
      if (this.departureDate.m () > 0) base.L.p (aggregate, "DepartureDate", get_DepartureDate ());
      if (this.leg1.m () > 0) base.L.p (aggregate, "Leg1", get_Leg1 ());
      if (this.leg2.m () > 0) base.L.p (aggregate, "Leg2", get_Leg2 ());
      if (this.leg3.m () > 0) base.L.p (aggregate, "Leg3", get_Leg3 ());
      if (this.leg4.m () > 0) base.L.p (aggregate, "Leg4", get_Leg4 ());
      }

    if (this.msdi.m () > 0)
      base.L.d (aggregate, "MSDI", this.msdi);
    if (GetCardType () == 1 && this.visaMVV.m () > 0)
      base.L.d (aggregate, "VisaMVV", this.visaMVV);
    // Substantiated is exported only for MSDI 'M' with card type 2, and PartiallyReversed only
    // when true, so an absent element parses back as false.
    if (this.msdi.J ("M") && GetCardType () == 2)
      base.L.t (aggregate, "Substantiated", get_Substantiated ());
    if (this.partiallyReversed)
      base.L.p (aggregate, "PartiallyReversed", "1");
    base.L.t (aggregate, "Processor", get_Processor ());
    if (get_Processor () == 1)
      base.L.t (aggregate, "HeartlandEncryptionMode", get_HeartlandEncryptionMode ());
    base.L.p (aggregate, "IsBillPayment", get_IsBillPayment () ? "True" : "False");
    base.L.p (aggregate, "IsQuasiCash", get_IsQuasiCash () ? "True" : "False");
    base.L.p (aggregate, "IsCardPresent", get_IsCardPresent () ? "True" : "False");
    if (s (get_BusinessApplicationId ()) > 0)
      base.L.p (aggregate, "BusinessApplicationId", get_BusinessApplicationId ());
    // An explicit POSDataCode comes first. Otherwise, when settings exist, BuildPOSDataCodes fills
    // the slots, the joined code is stored in posDataCode and exported, so later exports and
    // builds take the first branch.
    if (s (get_POSDataCode ()) > 0)
      {
      base.L.p (aggregate, "POSDataCode", get_POSDataCode ());
      }
    else if (s (get_POSDataCodes ()) > 0)
      {
      BuildPOSDataCodes ();
      base.L.E (this.posDataCode, get_POSDataCodeAll (), 12);
      base.L.p (aggregate, "POSDataCode", get_POSDataCode ());
      }
    if (this.retailDepartmentName.m () > 0)
      base.L.p (aggregate, "RetailDepartmentName", get_RetailDepartmentName ());
    if (this.locationDetailName.m () > 0)
      base.L.p (aggregate, "LocationDetailName", get_LocationDetailName ());
    if (this.locationDetailAddress.m () > 0)
      base.L.p (aggregate, "LocationDetailAddress", get_LocationDetailAddress ());
    if (this.locationDetailCity.m () > 0)
      base.L.p (aggregate, "LocationDetailCity", get_LocationDetailCity ());
    if (this.locationDetailEmail.m () > 0)
      base.L.p (aggregate, "LocationDetailEmail", get_LocationDetailEmail ());
    if (this.locationDetailRegion.m () > 0)
      base.L.p (aggregate, "LocationDetailRegion", get_LocationDetailRegion ());
    if (this.locationDetailCountry.m () > 0)
      base.L.p (aggregate, "LocationDetailCountry", get_LocationDetailCountry ());
    if (this.locationDetailPostal.m () > 0)
      base.L.p (aggregate, "LocationDetailPostal", get_LocationDetailPostal ());
    if (this.requesterName.m () > 0)
      base.L.p (aggregate, "RequesterName", get_RequesterName ());
    if (this.totalTaxAmount.m () > 0)
      base.L.p (aggregate, "TotalTaxAmount", get_TotalTaxAmount ());
    if (s (get_DetailExtension ()) > 0)
      base.L.p (aggregate, "DetailExtension", get_DetailExtension ());
    if (s (get_ACHSECCode ()) > 0)
      base.L.p (aggregate, "ACHSECCode", get_ACHSECCode ());
    if (s (get_ACHRoutingNumber ()) > 0)
      base.L.p (aggregate, "ACHRoutingNumber", get_ACHRoutingNumber ());
    if (s (get_ACHCheckNumber ()) > 0)
      base.L.p (aggregate, "ACHCheckNumber", get_ACHCheckNumber ());
    if (s (get_ACHIndividualName ()) > 0)
      base.L.p (aggregate, "ACHIndividualName", get_ACHIndividualName ());
    if (s (get_ACHIndividualReferenceID ()) > 0)
      base.L.p (aggregate, "ACHIndividualReferenceID", get_ACHIndividualReferenceID ());
    if (s (get_ACHTelephoneNumber ()) > 0)
      base.L.p (aggregate, "ACHTelephoneNumber", get_ACHTelephoneNumber ());
    if (s (get_ACHTerminalCity ()) > 0)
      base.L.p (aggregate, "ACHTerminalCity", get_ACHTerminalCity ());
    if (s (get_ACHTerminalState ()) > 0)
      base.L.p (aggregate, "ACHTerminalState", get_ACHTerminalState ());
    if (s (get_ACHPrenoteIndicator ()) > 0)
      base.L.p (aggregate, "ACHPrenoteIndicator", get_ACHPrenoteIndicator ());
    if (s (get_ACHCheckingSavingsIndicator ()) > 0)
      base.L.p (aggregate, "ACHCheckingSavingsIndicator", get_ACHCheckingSavingsIndicator ());
    if (s (get_ACHPaymentTypeIndicator ()) > 0)
      base.L.p (aggregate, "ACHPaymentTypeIndicator", get_ACHPaymentTypeIndicator ());
    if (s (get_ACHPresentmentInformation ()) > 0)
      base.L.p (aggregate, "ACHPresentmentInformation", get_ACHPresentmentInformation ());
    if (s (get_ACHReturnedCheckIndicator ()) > 0)
      base.L.p (aggregate, "ACHReturnedCheckIndicator", get_ACHReturnedCheckIndicator ());
    if (s (get_ACHCheckReversalIndicator ()) > 0)
      base.L.p (aggregate, "ACHCheckReversalIndicator", get_ACHCheckReversalIndicator ());
    if (s (get_MerchantDescriptor ()) > 0)
      base.L.p (aggregate, "MerchantDescriptor", get_MerchantDescriptor ());
    if (s (get_TSYSETB ()) > 0)
      base.L.p (aggregate, "TSYSETB", get_TSYSETB ());
    // Token is exported only for processor 0, the same condition under which BuildDetailRecord
    // puts it in place of the card number.
    if (get_Processor () == 0 && s (get_Token ()) > 0)
      base.L.p (aggregate, "Token", get_Token ());
    if (s (get_SurchargeAmount ()) > 0)
      base.L.p (aggregate, "SurchargeAmount", get_SurchargeAmount ());
    // The EMV block goes in just before the closing tag and only when some EMV field is set.
    AppendEMVAggregate (aggregate);
    aggregate.W ("</VitalDetailAggregate>");
    return 0;
    }

  /// <summary>Appends the EMV aggregate when EMV data is present.</summary>
  /// <param name="aggregate">Destination of the aggregate.</param>
  /// <returns>0 if successful.</returns>
  private int AppendEMVAggregate (Nq aggregate)
    {
    // Element names below must match the EMVAggregate paths that ParseDetailAggregate reads.
    if (!HasEMVData ())
      {
      return 0;
      }

    aggregate.W ("<EMVAggregate>");
    base.L.p (aggregate, "TranType", get_EMV_TranType ());
    base.L.p (aggregate, "TranDate", get_EMV_TranDate ());
    base.L.p (aggregate, "VerificationResult", get_EMV_VerificationResult ());
    base.L.p (aggregate, "CurrencyCode", get_EMV_CurrencyCode ());
    base.L.p (aggregate, "AppTranCounter", get_EMV_AppTranCounter ());
    base.L.p (aggregate, "AppInterchangeProfile", get_EMV_AppInterchangeProfile ());
    base.L.p (aggregate, "AppCryptogram", get_EMV_AppCryptogram ());
    base.L.p (aggregate, "UnpredictableNum", get_EMV_UnpredictableNum ());
    base.L.p (aggregate, "IssuerAppData", get_EMV_IssuerAppData ());
    base.L.p (aggregate, "CryptogramInfoData", get_EMV_CryptogramInfoData ());
    base.L.p (aggregate, "TerminalCapabilities", get_EMV_TerminalCapabilities ());
    base.L.p (aggregate, "CardSeqNum", get_EMV_CardSeqNum ());
    base.L.p (aggregate, "IssuerAuthData", get_EMV_IssuerAuthData ());
    base.L.p (aggregate, "CVMResults", get_EMV_CVMResults ());
    base.L.p (aggregate, "IssuerScriptResults", get_EMV_IssuerScriptResults ());
    base.L.p (aggregate, "FormFactorID", get_EMV_FormFactorID ());
    base.L.p (aggregate, "CryptogramAmount", get_EMV_CryptogramAmount ());
    base.L.p (aggregate, "DedicatedFileName", get_EMV_DedicatedFileName ());
    aggregate.W ("</EMVAggregate>");
    return 0;
    }

  /// <summary>Determines the kind of addendum held in an addendum aggregate.</summary>
  /// <param name="addendum">The addendum aggregate.</param>
  /// <returns>0 unknown, 1 none, 2 level 3, 3 or 4 level 2.</returns>
  private int GetAddendumKind (string addendum)
    {
    qH xml = new qH (this, new object ());
    xml.V ("AllowReservedCharacters=true");

    // Empty addendum text means no addendum and returns 1 before any parsing.
    if (s (addendum) == 0)
      {
      return 1;
      }

    xml.cc (true);
    try
      {
      // Text that fails to parse gives 0, which BuildDetailRecord rejects with 600 as an invalid
      // or unknown addendum.
      xml.cj (addendum);
      }
    catch (Nl)
      {
      return 0;
      }

    try
      {
      // If the cS call on the Level3Addendum path does not throw, the kind is 2; it is tried
      // before the level 2 path, so it takes precedence.
      xml.cS ("/VitalModuleAggregate/Level3Addendum/");
      return 2;
      }
    catch (Nl)
      {
      }

    try
      {
      xml.cS ("/VitalModuleAggregate/Level2Addendum/CardType");
      // The Level2Addendum CardType value picks the kind through base.m: 0 or 1 give 3, 2 gives 4,
      // any other value or a failing lookup gives 0.
      switch (base.m (xml.rP ()))
        {
        case 0:
        case 1:
          return 3;
        case 2:
          return 4;
        default:
          return 0;
        }
      }
    catch (Nl)
      {
      return 0;
      }
    }

  /// <summary>Returns the transaction code for this detail record.</summary>
  /// <returns>Two-character transaction code.</returns>
  private string GetTransactionCode ()
    {
    // Bill payment is tested before quasi-cash, so an entry with both flags gets a bill-payment
    // code; under either flag, types 2 and 29 still give CR.
    if (get_IsBillPayment ())
      {
      if (get_TransactionType () == 2 || get_TransactionType () == 29) return "CR";
      // Under bill payment, a merchant currency text of exactly "840" with card type 1 or 7 gives
      // 5B; any other combination gives 56.
      if (get_MerchantCurrencyCode () == "840" && (GetCardType () == 1 || GetCardType () == 7)) return "5B";
      return "56";
      }
    else if (get_IsQuasiCash ())
      {
      if (get_TransactionType () == 2 || get_TransactionType () == 29) return "CR";
      return "57";
      }
    return TransactionCodeFor (get_TransactionType ());
    }

  /// <summary>Maps a TransactionType to its transaction code.</summary>
  /// <param name="type">Transaction type.</param>
  /// <returns>Two-character transaction code.</returns>
  public static string TransactionCodeFor (int type)
    {
    // Types 1, 4 and 23 all give 54, and 0 and 3 both give 56; unlisted values, negatives
    // included, give two spaces, which still fill the 2-wide field.
    switch (type)
      {
      case 2:
      case 29:
        return "CR";
      case 0:
      case 3:
        return "56";
      case 1:
      case 4:
        return "54";
      case 5:
        return "93";
      case 6:
        return "94";
      case 7:
        return "9A";
      case 27:
        return "A3";
      case 28:
        return "A4";
      case 8:
        return "98";
      case 9:
        return "92";
      case 10:
        return "9E";
      case 11:
        return "9L";
      case 12:
        return "96";
      case 13:
        return "9F";
      case 14:
        return "9M";
      case 15:
        return "G4";
      case 16:
        return "G5";
      case 17:
        return "G6";
      case 18:
        return "G7";
      case 19:
        return "G2";
      case 20:
        return "G3";
      case 21:
        return "P1";
      case 25:
        return "P2";
      case 22:
        return "P3";
      case 26:
        return "P4";
      case 23:
        return "54";
      case 24:
        return "5L";
      case 30:
        return "H4";
      case 31:
        return "HR";
      default:
        return "  ";
      }
    }

  /// <summary>Builds the detail record and its addenda and adds them to the record list.</summary>
  /// <param name="records">Destination record list.</param>
  /// <returns>0 if successful.</returns>
  public int BuildDetailRecord (NU records) // throws Nl
    {
    // Only the level 3 branch sets the count again, so after a build it reflects the addenda of
    // this build alone.
    set_AddendumCount (0);
    rM record = new rM ();
    char chargeIndicator, marketIndicator;
    rM checkIn, checkOut;
    int stayDuration;
    rM emvRecord;
    byte emvBitmap;
    sMI level3 = new sMI ();
    sMy level2 = new sMy ();
    int cardType;
    bool hasExtensions, hasACH, hasDepartment, hasLocation, hasCardLevelResults, hasRequesterData;
    int bitmap1, bitmap2, bitmap3, bitmap4;

    // The card-present flag is raised before Validate and the indicator bytes read it, and nothing
    // here clears it.
    if (get_TransactionType () == 1 || get_TransactionType () == 4 || this.cardholderId.J ("M") || this.cardholderId.J ("Z") || this.cardholderId.J ("@"))
      {
      set_IsCardPresent (true);
      }

    // Validate runs before any amount is adjusted, so its rules see the caller's values.
    Validate ();

    // An empty or zero total authorized amount falls back to AuthorizedAmount; for example
    // AuthorizedAmount "1500" with no total makes the total "1500".
    if (this.totalAuthorizedAmount.m () == 0 || this.totalAuthorizedAmount.v () == 0)
      {
      set_TotalAuthorizedAmount (get_AuthorizedAmount ());
      }

    // Offline credits (2) and offline forces (3, 4), as the messages name them, must have
    // AuthorizedAmount 0 and always end with a total of "0", replacing the fallback above.
    if (get_TransactionType () == 2)
      {
      if (base.m (get_AuthorizedAmount ()) != 0) throw new Nl (600, "AuthorizedAmount must be 0 for Offline Credits.");
      set_TotalAuthorizedAmount ("0");
      }
    else if (get_TransactionType () == 4 || get_TransactionType () == 3)
      {
      if (base.m (get_AuthorizedAmount ()) != 0) throw new Nl (600, "AuthorizedAmount must be 0 for Offline Force transactions.");
      set_TotalAuthorizedAmount ("0");
      }

    // The record opens with byte 2, 'K', then '5' for a level 3 addendum or '1' otherwise, '.',
    // 'Z', record type, format letter and the three indicator bytes; the EMV record below reuses
    // most of this prefix.
    record.f ((byte)2);
    record.o ('K');
    if (GetAddendumKind () == 2)
      {
      record.o ('5');
      }
    else
      {
      record.o ('1');
      }
    record.o ('.');
    record.o ('Z');
    record.o (GetRecordType ());
    record.o (GetRecordFormat ());
    record.o (GetIndicatorByte1 ());
    record.o (GetIndicatorByte2 ());
    record.o (GetIndicatorByte3 ());
    // Every field from here on is written at a fixed width, so each one keeps the offsets of the
    // fields after it stable.
    base.L.u (record, GetTransactionCode (), 2);
    base.L.u (record, get_CardholderId (), 1);
    base.L.u (record, get_AccountDataSource (), 1);
    // The 22-wide account field is blank for processor 1 with an encryption mode, holds the token
    // for processor 0 with a token, and holds the card number otherwise.
    if (get_Processor () == 1 && get_HeartlandEncryptionMode () > 0)
      {
      base.L.u (record, " ", 22);
      }
    else if (get_Processor () == 0 && s (get_Token ()) > 0)
      {
      base.L.u (record, get_Token (), 22);
      }
    else
      {
      base.L.u (record, get_CardNumber (), 22);
      }
    base.L.u (record, get_RequestedACI (), 1);
    base.L.u (record, get_ResponseACI (), 1);
    base.L.u (record, get_ResponseAuthSource (), 1);
    base.L.n (record, get_TransactionNumber (), 4);
    base.L.u (record, get_ResponseCode (), 2);
    base.L.u (record, get_ResponseApprovalCode (), 6);
    base.L.u (record, get_TransactionDate (), 4);
    base.L.u (record, get_TransactionTime (), 6);
    base.L.u (record, get_ResponseAVS (), 1);
    base.L.u (record, get_TransactionId (), 15);
    base.L.u (record, get_ValidationCode (), 4);
    // Void flag ('V' or space), partial-reversal flag ('1' or '0') and a fixed '0' take one
    // character each.
    base.L.m (record, get_VoidIndicator () ? 'V' : ' ');
    base.L.m (record, this.partiallyReversed ? '1' : '0');
    base.L.m (record, '0');
    // Types 5 and above take the one-character reimbursement code, except 29, 30 and 31, which get
    // '0' like the lower types.
    if (get_TransactionType () >= 5 && get_TransactionType () != 29 && get_TransactionType () != 30 && get_TransactionType () != 31)
      {
      base.L.u (record, GetReimbursementCode (), 1);
      }
    else
      {
      record.o ('0');
      }
    // Settlement and authorized amounts, 12 wide each, end the common part; everything after
    // depends on industry and card type.
    base.L.J (record, get_SettlementAmount (), 12);
    base.L.J (record, get_AuthorizedAmount (), 12);

    if (get_IndustryType () == 4)
      {
      // With a level 3 addendum the total, the '1' and the 25-wide purchase identifier are left
      // out, and indicator byte 3 gives '@' instead of 'D' to match.
      if (GetAddendumKind () != 2)
        {
        base.L.J (record, get_TotalAuthorizedAmount (), 12);
        base.L.H (record, "1");
        base.L.u (record, get_PurchaseIdentifier (), 25);
        }
      base.L.n (record, get_InstallmentNumber (), 2);
      base.L.n (record, get_InstallmentCount (), 2);
      // An empty ECI is written as '7' in this branch, while the card-not-present blocks for
      // industries 1, 2 and 5 default to '1'.
      if (s (get_ECI ()) == 0)
        {
        base.L.m (record, '7');
        }
      else
        {
        base.L.u (record, get_ECI (), 1);
        }
      // Card types 1 and 7 add '8' for quasi-cash or '9' for an existing debt payment, quasi-cash
      // winning when both are set; indicator byte 1 gets bit 72 in the same case.
      if ((GetCardType () == 1 || GetCardType () == 7) && (get_IsQuasiCash () || get_ExistingDebtPayment ()))
        {
        base.L.H (record, get_IsQuasiCash () ? "8" : "9");
        }
      // Goods indicator 1 adds "D " and 2 adds "P "; indicator byte 1 adds bit 96 whenever it is
      // non-zero.
      switch (get_GoodsIndicator ())
        {
        case 0:
          break;
        case 1:
          record.y ("D ");
          break;
        case 2:
          record.y ("P ");
          break;
        default:
          throw new Nl (600, "Invalid GoodsIndicator");
        }
      }
    else if (get_IndustryType () == 1 || get_IndustryType () == 3 || get_IndustryType () == 2)
      {
      if (get_TransactionType () == 1)
        {
        // Cash-over is written only for type 1: industry 2 refuses it unless processor is 1, and
        // any card type other than 4 is refused.
        if (this.cashOverAmount.m () > 0)
          {
          if (get_Processor () != 1 && get_IndustryType () == 2) throw new Nl (600, "CashOver is not allowed for the Restaurant IndustryType.");
          if (GetCardType () != 4) throw new Nl (600, "CashOver is only allowed for Discover Cards.");
          base.L.k (record, this.cashOverAmount, 12);
          }
        }
      // Types 5 to 28 write, in order, cash-back, gratuity, retrieval number 12, trace 6, network
      // id 1 and settle date 4; indicator byte 2 becomes 'H' for these types.
      if (get_TransactionType () >= 5 && get_TransactionType () <= 28)
        {
        if (this.debitCashBack.m () > 0)
          {
          if (get_Processor () != 1 && get_IndustryType () == 2) throw new Nl (600, "CashBack is not allowed for the Restaurant IndustryType.");
          base.L.k (record, this.debitCashBack, 12);
          }
        if (HasGratuity (get_TransactionType ()))
          {
          // Processor 0 refuses a debit entry that carries both cash-back and a gratuity.
          if (get_Processor () == 0 && this.debitCashBack.m () > 0) throw new Nl (600, "TSYS does not support Debit transactions with CashBack and Tip.");
          base.L.J (record, get_Gratuity (), 12);
          }
        base.L.u (record, get_DebitRetrievalNumber (), 12);
        base.L.u (record, get_DebitTrace (), 6);
        base.L.u (record, get_DebitNetworkId (), 1);
        base.L.u (record, get_DebitSettleDate (), 4);
        }
      else if (get_TransactionType () < 5 && get_TransactionType () != 2)
        {
        // Only types below 5 other than 2 reach this branch; type 2 and types 29 to 31 write
        // nothing here.
        if (HasGratuity (get_TransactionType ()))
          {
          if (get_Processor () == 0 && get_TransactionType () == 1 && this.cashOverAmount.m () > 0 && GetCardType () == 4)
            throw new Nl (600, "TSYS does not support transactions with CashOver and Tip.");
          base.L.J (record, get_Gratuity (), 12);
          }
        // Card-not-present entries in industries 1 and 2 add the total, purchase identifier,
        // installments and ECI, matching '`' in indicator byte 2 and bit 68 in byte 3.
        if ((get_IndustryType () == 1 || get_IndustryType () == 2) && !this.isCardPresent)
          {
          if (GetAddendumKind () != 2)
            {
            base.L.J (record, get_TotalAuthorizedAmount (), 12);
            base.L.H (record, "1");
            base.L.u (record, get_PurchaseIdentifier (), 25);
            }
          base.L.n (record, get_InstallmentNumber (), 2);
          base.L.n (record, get_InstallmentCount (), 2);
          if (s (get_ECI ()) == 0)
            {
            base.L.m (record, '1');
            }
          else
            {
            base.L.u (record, get_ECI (), 1);
            }
          }
        }
      // The quasi-cash or existing-debt marker is written after the debit or card-not-present
      // fields for card types 1 and 7.
      if ((GetCardType () == 1 || GetCardType () == 7) && (get_IsQuasiCash () || get_ExistingDebtPayment ()))
        {
        base.L.H (record, get_IsQuasiCash () ? "8" : "9");
        }
      }
    else if (get_IndustryType () == 5 || (get_IndustryType () == 6 && GetCardType () != 3))
      {
      // Cash-back goes into hotel and rental records only for processor 1 and types 5 to 28, the
      // same condition that adds bit 65 to indicator byte 3.
      if (get_Processor () == 1 && get_TransactionType () >= 5 && get_TransactionType () <= 28 && this.debitCashBack.m () > 0)
        {
        base.L.k (record, this.debitCashBack, 12);
        }
      // Hotel (5) takes '4' and rental (6) '3'; the market indicator is a space unless card type
      // is 1 or 7, then 'H' for hotel and 'A' for rental.
      chargeIndicator = get_IndustryType () == 5 ? '4' : '3';
      marketIndicator = !(GetCardType () == 1 || GetCardType () == 7) ? ' ' : get_IndustryType () == 5 ? 'H' : 'A';
      base.L.J (record, get_TotalAuthorizedAmount (), 12);
      record.o (chargeIndicator);
      base.L.u (record, get_PurchaseIdentifier (), 25);
      record.o (marketIndicator);
      base.L.u (record, get_RentalNoShow (), 1);
      // Extra charges are padded to 6 with '0'.
      base.L.h (record, get_RentalExtraCharges (), 6, '0', 1);
      checkIn = new rM ();
      checkOut = new rM ();
      // Check-out is taken from TransactionDate; both dates must be exactly 6 characters or the
      // build stops with 593.
      checkIn.z (this.rentalCheckIn);
      checkOut.z (this.transactionDate);
      if (checkIn.s () != 6) throw new Nl (593, "Invalid Check-in date specified.");
      if (checkOut.s () != 6) throw new Nl (593, "Invalid Check-out date (TransactionDate) specified.");
      // ComputeStayDuration runs before the check-in is written; when HotelChargeType is 0 it
      // reorders both buffers to year, month, day, otherwise it returns at once and the written
      // check-in keeps the caller's order.
      stayDuration = ComputeStayDuration (checkIn, checkOut);
      base.L.g (record, checkIn, 6);
      if (get_IndustryType () == 5 && GetCardType () == 3)
        {
        // For American Express hotel entries, no-show '1' needs a non-zero HotelChargeType, while
        // blank, '2' and '3' need charge type 0; any other value is refused.
        switch (this.rentalNoShow.Yg (0))
          {
          case '1':
            if (get_HotelChargeType () == 0) throw new Nl (593, "Invalid RentalNoShow for this HotelChargeType. (AMEX)");
            break;
          case '\0':
          case ' ':
          case '2':
          case '3':
            if (get_HotelChargeType () != 0) throw new Nl (593, "Invalid RentalNoShow for this HotelChargeType. (AMEX)");
            break;
          default:
            throw new Nl (593, "This RentalNoShow is not supported for American Express cards.");
          }
        // Charge type 0, 1 or 2 is written as 1, 2 or 3 in one digit.
        base.L.n (record, get_HotelChargeType () + 1, 1);
        // Charge type 0 writes check-out 6, stay duration 2 and rate 12; other types fill the same
        // 20 characters with zeros so the layout does not shift.
        if (get_HotelChargeType () == 0)
          {
          base.L.g (record, checkOut, 6);
          base.L.n (record, stayDuration, 2);
          base.L.J (record, get_HotelRateAmount (), 12);
          }
        else
          {
          base.L.u (record, "000000", 6);
          base.L.J (record, "00", 2);
          base.L.J (record, "0", 12);
          }
        }
      // Card-not-present hotel entries add installment number, count and ECI, matching the
      // lower-case '`' or 'a' that indicator byte 2 gives in this case.
      if (get_IndustryType () == 5 && !this.isCardPresent)
        {
        base.L.n (record, get_InstallmentNumber (), 2);
        base.L.n (record, get_InstallmentCount (), 2);
        if (s (get_ECI ()) == 0)
          {
          base.L.m (record, '1');
          }
        else
          {
          base.L.u (record, get_ECI (), 1);
          }
        }
      // Non-American Express rental entries add renter name 20, return city 18, state 3 and
      // location 10.
      if (get_IndustryType () == 6 && GetCardType () != 3)
        {
        base.L.u (record, get_RenterName (), 20);
        base.L.u (record, get_RentalReturnCity (), 18);
        base.L.u (record, get_RentalReturnState (), 3);
        base.L.u (record, get_RentalReturnLocation (), 10);
        }
      if ((GetCardType () == 1 || GetCardType () == 7) && (get_IsQuasiCash () || get_ExistingDebtPayment ()))
        {
        base.L.H (record, get_IsQuasiCash () ? "8" : "9");
        }
      }

    if (get_IndustryType () == 1)
      {
      // Industry 1 adds a 10-wide Visa MVV only for MSDI 'M', a non-empty MVV and card type 1, the
      // same case in which GetRecordFormat returns 'R' or 'r'.
      if (this.msdi.J ("M") && this.visaMVV.m () > 0 && GetCardType () == 1)
        {
        base.L.u (record, this.visaMVV.H (), 10);
        }
      }

    // The passenger block is written only for industry 7 with card type 1 or 7; indicator byte 2
    // returns 'D' in the same case.
    if (get_IndustryType () == 7 && (GetCardType () == 1 || GetCardType () == 7))
      {
      base.L.H (record, get_RestrictedTicketIndicator () ? "1" : "0");
      base.L.n (record, get_PassengerNumber (), 2);
      base.L.n (record, get_PassengerCount (), 2);
      // Ticket number, passenger name, origin and Leg1 are required and throw 593 when empty;
      // departure date is written at width 6 without a presence check.
      if (s (get_TicketNumber ()) == 0) throw new Nl (593, "You must specify the TicketNumber.");
      base.L.H (record, get_TicketNumber ());
      if (s (get_PassengerName ()) == 0) throw new Nl (593, "You must specify the PassengerName.");
      base.L.h (record, get_PassengerName (), 20, ' ', 1);
      base.L.J (record, get_DepartureDate (), 6);
      if (s (get_Origin ()) == 0) throw new Nl (593, "You must specify the Origin.");
      base.L.h (record, get_Origin (), 3, ' ', 1);
      if (s (get_Leg1 ()) == 0) throw new Nl (593, "You must specify the Leg 1 Information.");
      // ValidateLegs fills legInfo from the leg texts, so it must run before GetLegData reads
      // those slots.
      ValidateLegs ();
      base.L.H (record, GetLegData ());
      if ((GetCardType () == 1 || GetCardType () == 7) && (get_IsQuasiCash () || get_ExistingDebtPayment ()))
        {
        base.L.H (record, get_IsQuasiCash () ? "8" : "9");
        }
      }

    // The EMV record is created in every build but filled only when some EMV field is set; the
    // branches below append it only when it holds something.
    emvRecord = new rM ();
    if (HasEMVData ())
      {
      emvRecord.f ((byte)2);
      emvRecord.o ('K');
      emvRecord.o ('1');
      emvRecord.o ('.');
      emvRecord.o ('Z');
      emvRecord.o ('C');
      emvRecord.y ("@@@");
      emvBitmap = 0;
      // Each flag keeps 64 and adds one low bit: 65 for a cryptogram amount, 66 for a dedicated
      // file name on the listed card types, 67 with both; the same two conditions decide the
      // trailing fields written below and must stay in step.
      if (s (get_EMV_CryptogramAmount ()) > 0)
        {
        emvBitmap |= 65;
        }
      if (s (get_EMV_DedicatedFileName ()) > 0 && (GetCardType () == 4 || GetCardType () == 5 || GetCardType () == 6 || GetCardType () == 9 || GetCardType () == 2 || GetCardType () == 8))
        {
        emvBitmap |= 66;
        }
      // With no flag set a plain '@' takes the bitmap position.
      if (emvBitmap > 0)
        {
        emvRecord.f (emvBitmap);
        }
      else
        {
        emvRecord.o ('@');
        }
      base.L.u (emvRecord, get_EMV_TranType (), 2);
      base.L.J (emvRecord, get_EMV_TranDate (), 6);
      base.L.u (emvRecord, get_EMV_VerificationResult (), 10);
      base.L.J (emvRecord, get_EMV_CurrencyCode (), 3);
      base.L.u (emvRecord, get_EMV_AppTranCounter (), 4);
      base.L.u (emvRecord, get_EMV_AppInterchangeProfile (), 4);
      base.L.u (emvRecord, get_EMV_AppCryptogram (), 16);
      base.L.u (emvRecord, get_EMV_UnpredictableNum (), 8);
      base.L.u (emvRecord, get_EMV_IssuerAppData (), 64);
      base.L.u (emvRecord, get_EMV_CryptogramInfoData (), 2);
      base.L.u (emvRecord, get_EMV_TerminalCapabilities (), 6);
      base.L.J (emvRecord, get_EMV_CardSeqNum (), 3);
      base.L.u (emvRecord, get_EMV_IssuerAuthData (), 32);
      base.L.u (emvRecord, get_EMV_CVMResults (), 6);
      base.L.u (emvRecord, get_EMV_IssuerScriptResults (), 50);
      base.L.u (emvRecord, get_EMV_FormFactorID (), 8);
      if (s (get_EMV_CryptogramAmount ()) > 0)
        {
        base.L.u (emvRecord, get_EMV_CryptogramAmount (), 12);
        }
      if (s (get_EMV_DedicatedFileName ()) > 0 && (GetCardType () == 4 || GetCardType () == 5 || GetCardType () == 6 || GetCardType () == 9 || GetCardType () == 2 || GetCardType () == 8))
        {
        base.L.u (emvRecord, get_EMV_DedicatedFileName (), 32);
        }
      // The record ends with byte 23 before base.L.E finishes it, as the detail record does.
      emvRecord.f ((byte)23);
      base.L.E (emvRecord);
      }

    // level2 gets the processor before any addendum branch uses it.
    level2.c (get_Processor ());
    cardType = GetCardType ();
    hasExtensions = s (get_DetailExtension ()) > 0;
    hasACH = s (get_ACHSECCode ()) > 0;
    hasDepartment = s (get_RetailDepartmentName ()) > 0;
    hasLocation = s (get_LocationDetailName ()) > 0 || s (get_LocationDetailAddress ()) > 0;
    // Card-level results belong to card types 1 and 7 unless the type is one of the EBT types.
    hasCardLevelResults = (cardType == 1 || cardType == 7) && !IsEBTTransaction (get_TransactionType ());
    hasRequesterData = false;
    // MSDI 'M' with card type 2 or 8 forces the extension block, because AppendDetailExtensions
    // then adds an IIA entry carrying Substantiated.
    if (this.msdi.J ("M") && (cardType == 2 || cardType == 8))
      {
      hasExtensions = true;
      }

    switch (GetAddendumKind ())
      {
      case 1:
        // Bitmaps start at 64 and each feature ORs in 64 plus one bit, so 64 means nothing
        // optional; for example TSYSETB plus a merchant descriptor makes bitmap1 64|68|72 = 76.
        bitmap1 = 64;
        bitmap2 = 64;
        bitmap3 = 64;
        if (s (get_TSYSETB ()) > 0 || (get_Processor () == 0 && s (get_Token ()) > 0))
          {
          bitmap1 |= 68;
          }
        if (s (get_MerchantDescriptor ()) > 0)
          {
          bitmap1 |= 72;
          }
        if (HasACHData ())
          {
          bitmap1 |= 66;
          }
        record.f ((byte)bitmap1);
        if (hasCardLevelResults) bitmap2 |= 66;
        if (hasExtensions) bitmap2 |= 80;
        record.f ((byte)bitmap2);
        // Bit 65 of bitmap3 announces the one-character marker written after the fourth bitmap:
        // 'B' for bill payment, otherwise the first MSDI character.
        if ((cardType == 1 || cardType == 7) && (get_IsBillPayment () || this.msdi.J ("M") || (get_IndustryType () == 1 && s (get_MSDI ()) > 0)))
          {
          bitmap3 |= 65;
          }
        if (s (get_POSDataCode ()) > 0) bitmap3 |= 66;
        if (hasDepartment) bitmap3 |= 68;
        if (get_IndustryType () == 5 && s (get_LodgingRenterName ()) > 0) bitmap3 |= 72;
        if (hasLocation) bitmap3 |= 96;
        record.f ((byte)bitmap3);
        // In this branch the fourth bitmap is always '@', meaning none of its bits are set.
        record.o ('@');
        if (cardType == 1 || cardType == 7)
          {
          if (this.isBillPayment)
            {
            record.o ('B');
            }
          else if (this.msdi.J ("M") || (get_IndustryType () == 1 && s (get_MSDI ()) > 0))
            {
            record.o (this.msdi.Yg (0));
            }
          }
        // Optional blocks follow in the order their bits were tested: POS data code, department
        // 40, lodging renter name 26, location, card-level results, extensions, ACH, the E or T
        // marker and the 25-wide descriptor.
        if (s (get_POSDataCode ()) > 0)
          {
          record.y (get_POSDataCode ());
          }
        if (hasDepartment)
          {
          base.L.u (record, get_RetailDepartmentName (), 40);
          }
        if (get_IndustryType () == 5 && s (get_LodgingRenterName ()) > 0)
          {
          base.L.u (record, get_LodgingRenterName (), 26);
          }
        if (hasLocation)
          {
          AppendLocationDetail (record);
          }
        // Processor 1 leaves out the "001" prefix, and with processor 1 the 2-wide results field
        // is written only for card type 1.
        if (hasCardLevelResults)
          {
          if (get_Processor () != 1)
            {
            record.y ("001");
            }
          if (get_Processor () != 1 || cardType == 1)
            {
            base.L.u (record, get_CardLevelResults (), 2);
            }
          }
        if (hasExtensions)
          {
          AppendDetailExtensions (cardType, record);
          }
        if (hasACH)
          {
          AppendACHDetail (record);
          }
        // 'E' marks TSYSETB data and 'T' a processor 0 token, the same cases that set bit 68 in
        // bitmap1 and lower-case the format letter.
        if (s (get_TSYSETB ()) > 0)
          {
          record.y ("E");
          }
        else if (get_Processor () == 0 && s (get_Token ()) > 0)
          {
          record.y ("T");
          }
        if (s (get_MerchantDescriptor ()) > 0)
          {
          base.L.u (record, get_MerchantDescriptor (), 25);
          }
        // The detail record is added to the list first and the EMV record, when it holds anything,
        // right after it.
        record.f ((byte)23);
        base.L.E (record);
        records.B (record.V (), record.s ());
        if (emvRecord.s () > 0)
          {
          records.B (emvRecord.V (), emvRecord.s ());
          }
        break;
      case 2:
        // For level 3 the detail record is not finished here; the addendum object receives the
        // totals, codes, EMV text and optional blocks and writes the records itself through Q.
        level3.LR (get_AddendumAggregate ());
        level3.y (get_TotalAuthorizedAmount ());
        level3.m (get_POSDataCode ());
        level3.d (get_CardLevelResults ());
        level3.yy (emvRecord.V ());
        if (hasLocation)
          {
          // Location detail and extensions are each built in workBuffer and passed on as text
          // before the buffer is used again.
          this.workBuffer.R ();
          AppendLocationDetail (this.workBuffer);
          level3.z (this.workBuffer.V ());
          }
        if (hasExtensions)
          {
          this.workBuffer.R ();
          AppendDetailExtensions (cardType, this.workBuffer);
          level3.yq (this.workBuffer.V ());
          }
        // When level3.Da() gives an empty string, the purchase identifier is passed in through
        // level3.o.
        if (s (level3.Da ()) == 0)
          {
          level3.o (get_PurchaseIdentifier ());
          }
        // The addendum count comes from the level 3 object, the only branch that changes it from
        // the 0 set at the start.
        set_AddendumCount (level3.XF ());
        level3.Q (record, records);
        break;
      case 3:
      case 4:
        // Level 2 kinds 3 and 4 share this branch; level2 takes the addendum text and writes into
        // the record before the bitmaps.
        level2.k (get_AddendumAggregate ());
        level2.V (record);
        if (cardType == 1 || cardType == 7 || cardType == 2 || cardType == 8 || (cardType == 3 && get_Processor () == 1))
          {
          // OAI becomes "2" when level2.m() is true, "0" when level2.E() is empty and "1"
          // otherwise; these three SetDetailExtensionValue calls replace existing pairs, so
          // repeated builds do not duplicate them.
          SetDetailExtensionValue ("OAI", level2.m () ? "2" : s (level2.E ()) == 0 ? "0" : "1");
          SetDetailExtensionValue ("OA", level2.E ());
          SetDetailExtensionValue ("PON", level2.H ());
          hasExtensions = true;
          }
        bitmap1 = 64;
        if (HasACHData ())
          {
          bitmap1 |= 66;
          }
        // American Express with a processor other than 1 sets bitmap2 to 68 and adds requester
        // name 38, total tax 12 and "056"; otherwise card-level results give 66 and nothing gives
        // 64.
        if (cardType == 3 && get_Processor () != 1)
          {
          bitmap2 = 68;
          hasRequesterData = true;
          }
        else if (hasCardLevelResults)
          {
          bitmap2 = 66;
          }
        else
          {
          bitmap2 = 64;
          }
        // Unlike the no-addendum branch, four explicit bitmaps are written here.
        bitmap3 = 64;
        bitmap4 = 64;
        if (hasExtensions) bitmap2 |= 80;
        if ((cardType == 1 || cardType == 7) && (get_IsBillPayment () || this.msdi.J ("M") || (get_IndustryType () == 1 && s (get_MSDI ()) > 0)))
          {
          bitmap3 |= 65;
          }
        if (s (get_POSDataCode ()) > 0) bitmap3 |= 66;
        if (hasDepartment) bitmap3 |= 68;
        if (hasLocation) bitmap3 |= 96;
        record.f ((byte)bitmap1);
        record.f ((byte)bitmap2);
        record.f ((byte)bitmap3);
        record.f ((byte)bitmap4);
        if (cardType == 1 || cardType == 7)
          {
          if (this.isBillPayment)
            {
            record.o ('B');
            }
          else if (this.msdi.J ("M") || (get_IndustryType () == 1 && s (get_MSDI ()) > 0))
            {
            record.o (this.msdi.Yg (0));
            }
          }
        if (s (get_POSDataCode ()) > 0)
          {
          record.y (get_POSDataCode ());
          }
        if (hasDepartment)
          {
          base.L.u (record, get_RetailDepartmentName (), 40);
          }
        if (hasLocation)
          {
          AppendLocationDetail (record);
          }
        // This branch always writes the "001" prefix and the 2-wide results, whatever the
        // processor.
        if (hasCardLevelResults)
          {
          record.y ("001");
          base.L.u (record, get_CardLevelResults (), 2);
          }
        if (hasRequesterData)
          {
          base.L.u (record, get_RequesterName (), 38);
          base.L.J (record, get_TotalTaxAmount (), 12);
          base.L.u (record, "056", 3);
          }
        if (hasExtensions)
          {
          AppendDetailExtensions (cardType, record);
          }
        if (HasACHData ())
          {
          AppendACHDetail (record);
          }
        record.f ((byte)23);
        base.L.E (record);
        records.B (record.V (), record.s ());
        // The EMV record is appended after the detail record only when it holds any text.
        if (s (emvRecord.V ()) > 0)
          {
          records.B (emvRecord.V (), emvRecord.s ());
          }
        break;
      default:
        // Kind 0, from unparseable text or an unknown level 2 CardType, stops the build.
        throw new Nl (600, "Invalid or unknown detail addendum.");
      }
    return 0;
    }

  /// <summary>Appends the location detail fields.</summary>
  /// <param name="record">Destination record.</param>
  /// <returns>0 if successful.</returns>
  private int AppendLocationDetail (rM record)
    {
    // Name, address, city, region, country and postal take 38, 38, 21, 3, 3 and 15 characters, 118
    // in all.
    base.L.u (record, get_LocationDetailName (), 38);
    // For American Express direct marketing a non-empty email takes the 38-wide address slot
    // instead of the address.
    if (GetCardType () == 3 && get_IndustryType () == 4 && s (get_LocationDetailEmail ()) > 0)
      {
      base.L.u (record, get_LocationDetailEmail (), 38);
      }
    else
      {
      base.L.u (record, get_LocationDetailAddress (), 38);
      }
    base.L.u (record, get_LocationDetailCity (), 21);
    base.L.u (record, get_LocationDetailRegion (), 3);
    base.L.u (record, get_LocationDetailCountry (), 3);
    base.L.u (record, get_LocationDetailPostal (), 15);
    return 0;
    }

  /// <summary>Appends the DetailExtension name-value pairs in their record format.</summary>
  /// <param name="cardType">Card type.</param>
  /// <param name="record">Destination record.</param>
  /// <returns>0 if successful.</returns>
  private int AppendDetailExtensions (int cardType, rM record) // throws Nl
    {
    rM extensions = new rM ();
    rJ pairs, pair;
    Nq name, value;

    // The automatic IIA entry uses Substantiated and is skipped whenever the stored text contains
    // "IIA", so a caller's own IIA pair is used instead.
    if (this.msdi.J ("M") && (cardType == 2 || cardType == 8) && this.detailExtension.z ("IIA") < 0)
      {
      extensions.y ("IIA");
      extensions.y ("01");
      extensions.s (get_Substantiated ());
      }

    // The stored text is split on ';' and each piece on '='; name and value each pass through l
    // before comparison.
    if (this.detailExtension.m () > 0)
      {
      pairs = new rJ ();
      pairs.i (this.detailExtension.H (), ";");
      pairs.c (true);
      while (pairs.i ())
        {
        pair = new rJ ();
        pair.i (pairs.x (), "=");
        name = new Nq ();
        value = new Nq ();
        name.i (pair.x ());
        name.l ();
        value.i (pair.x ());
        value.l ();

        // Each known name has a fixed maximum length and a numeric flag; OA, PON and TAA are also
        // padded to their full length.
        if (name.E ("ADT")) AppendExtension (name.H (), value.H (), 1, true, extensions);
        else if (name.E ("OAI")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("OA")) AppendExtension (name.H (), value.H (), 12, true, extensions, true);
        else if (name.E ("PON"))
          {
          // PON is 17 wide for card types 1 and 7, 25 wide for 2 and 8 or American Express with
          // processor 1; for any other card type it is skipped without error.
          if (GetCardType () == 1 || GetCardType () == 7)
            {
            AppendExtension (name.H (), value.H (), 17, false, extensions, true);
            }
          else if (GetCardType () == 2 || GetCardType () == 8 || (cardType == 3 && get_Processor () == 1))
            {
            AppendExtension (name.H (), value.H (), 25, false, extensions, true);
            }
          }
        else if (name.E ("ESI")) AppendExtension (name.H (), value.H (), 3, true, extensions);
        else if (name.E ("PEI")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("PTI")) AppendExtension (name.H (), value.H (), 3, true, extensions);
        else if (name.E ("IIA")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("SID")) AppendExtension (name.H (), value.H (), 20, false, extensions);
        else if (name.E ("CDV")) AppendExtension (name.H (), value.H (), 82, false, extensions);
        else if (name.E ("ATS")) AppendExtension (name.H (), value.H (), 10, true, extensions);
        else if (name.E ("TTT")) AppendExtension (name.H (), value.H (), 2, true, extensions);
        else if (name.E ("TIC")) AppendExtension (name.H (), value.H (), 2, false, extensions);
        else if (name.E ("TMI")) AppendExtension (name.H (), value.H (), 2, true, extensions);
        else if (name.E ("TFA")) AppendExtension (name.H (), value.H (), 9, false, extensions);
        else if (name.E ("MDO")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("MDE")) AppendExtension (name.H (), value.H (), 2, false, extensions);
        else if (name.E ("DTC") || name.E ("TTC")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("SQI")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("TAL")) AppendExtension (name.H (), value.H (), 2, false, extensions);
        else if (name.E ("TRI")) AppendExtension (name.H (), value.H (), 11, false, extensions);
        else if (name.E ("ARS")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("WID")) AppendExtension (name.H (), value.H (), 3, false, extensions);
        else if (name.E ("ISO")) AppendExtension (name.H (), value.H (), 11, true, extensions);
        else if (name.E ("PFI")) AppendExtension (name.H (), value.H (), 11, true, extensions);
        else if (name.E ("SMI")) AppendExtension (name.H (), value.H (), 15, true, extensions);
        else if (name.E ("TSI")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("AAV")) AppendExtension (name.H (), value.H (), 32, false, extensions);
        else if (name.E ("BAI")) AppendExtension (name.H (), value.H (), 2, false, extensions);
        else if (name.E ("DEI")) AppendExtension (name.H (), value.H (), 5, false, extensions);
        else if (name.E ("DTI")) AppendExtension (name.H (), value.H (), 36, false, extensions);
        else if (name.E ("MAR")) AppendExtension (name.H (), value.H (), 12, false, extensions);
        else if (name.E ("MCC")) AppendExtension (name.H (), value.H (), 4, true, extensions);
        else if (name.E ("MCI")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("PAR")) AppendExtension (name.H (), value.H (), 35, false, extensions);
        else if (name.E ("PGP")) AppendExtension (name.H (), value.H (), 1, false, extensions);
        else if (name.E ("PRI")) AppendExtension (name.H (), value.H (), 35, false, extensions);
        else if (name.E ("TAA")) AppendExtension (name.H (), value.H (), 12, true, extensions, true);
        else
          {
          // Any name outside the list stops formatting with 502 and names it in the message.
          throw new Nl (502, "Invalid DetailExtension name specified: '" + name.H () + "'");
          }
        }
      }

    // The block gets a 4-wide length prefix that counts itself; for example one 6-character entry
    // such as "OAI011" is preceded by the number 10.
    if (extensions.s () > 0)
      {
      base.L.n (record, extensions.s () + 4, 4);
      record.y (extensions.V ());
      }
    return 0;
    }

  private void AppendExtension (string name, string value, int maxLength, bool numeric, rM destination) // throws Nl
    {
    AppendExtension (name, value, maxLength, numeric, destination, false);
    }

  /// <summary>Appends one DetailExtension field after validating its value.</summary>
  /// <param name="name">Field name.</param>
  /// <param name="value">Field value.</param>
  /// <param name="maxLength">Maximum length of the value.</param>
  /// <param name="numeric">Whether the value must be numeric.</param>
  /// <param name="destination">Destination buffer.</param>
  /// <param name="fixedLength">Whether the value is padded to its maximum length.</param>
  private void AppendExtension (string name, string value, int maxLength, bool numeric, rM destination, bool fixedLength) // throws Nl
    {
    // Fixed-length fields use their maximum as the length, so even an empty value is written
    // padded, while other fields with an empty value are skipped.
    int valueLength = fixedLength ? maxLength : s (value);
    int nameLength = s (name);
    int index;

    if (valueLength <= 0)
      {
      return;
      }

    // The placeholders [SP], [sp] and [space] become a single space, so a field can carry just a
    // blank.
    if (w (value, "[SP]") == 0 || w (value, "[sp]") == 0 || w (value, "[space]") == 0)
      {
      value = " ";
      valueLength = 1;
      }

    // Too long a value, or a non-numeric value where digits are required, raises 502 naming the
    // field.
    if (valueLength > maxLength || (numeric && !base.L.m (value)))
      {
      throw new Nl (502, "An invalid value was specified for the '" + name + "' DetailExtension. Please see the help file.");
      }

    // Each entry is the name padded to 3 with spaces, a 2-digit length and the value; for example
    // OA with value 125 becomes "OA 12" followed by 125 padded with '0' to 12.
    destination.y (name);
    for (index = 0; index < 3 - nameLength; index++)
      {
      destination.o (' ');
      }
    base.L.n (destination, valueLength, 2);

    if (fixedLength)
      {
      if (numeric)
        {
        base.L.h (destination, value, maxLength, '0', 2);
        }
      else
        {
        base.L.h (destination, value, maxLength, ' ', 1);
        }
      }
    else
      {
      destination.y (value);
      }
    }

  /// <summary>Appends the ACH fields.</summary>
  /// <param name="record">Destination record.</param>
  /// <returns>0 if successful.</returns>
  private int AppendACHDetail (rM record) // throws Nl
    {
    // SEC code, routing number, check number, name, reference id and telephone take 3, 9, 15, 22,
    // 10 and 10 characters.
    base.L.u (record, get_ACHSECCode (), 3);
    base.L.u (record, get_ACHRoutingNumber (), 9);
    if (this.achSECCode.J ("POP") && s (get_ACHCheckNumber ()) < 0)
      {
      throw new Nl (593, "You must specify the check number");
      }
    base.L.u (record, get_ACHCheckNumber (), 15);
    base.L.u (record, get_ACHIndividualName (), 22);
    base.L.u (record, get_ACHIndividualReferenceID (), 10);
    base.L.u (record, get_ACHTelephoneNumber (), 10);
    // A POP SEC code needs both terminal city and state, or the build stops with 593.
    if (this.achSECCode.J ("POP") && (get_ACHTerminalState () == "" || get_ACHTerminalCity () == ""))
      {
      throw new Nl (593, "Terminal City and State must be specified");
      }
    base.L.u (record, get_ACHTerminalCity (), 4);
    base.L.u (record, get_ACHTerminalState (), 2);
    base.L.u (record, get_ACHPrenoteIndicator (), 1);
    base.L.u (record, get_ACHCheckingSavingsIndicator (), 1);
    base.L.u (record, get_ACHPaymentTypeIndicator (), 1);
    // A constant "0" sits between the payment type indicator and the returned check indicator.
    base.L.H (record, "0");
    base.L.u (record, get_ACHReturnedCheckIndicator (), 1);
    base.L.u (record, get_ACHCheckReversalIndicator (), 1);
    return 0;
    }

  /// <summary>Validates a MMDDYY departure date and stores it.</summary>
  /// <param name="value">Departure date.</param>
  /// <returns>Result of operation.</returns>
  protected internal int StoreDepartureDate (string value) // throws Nl
    {
    sef formatter = new sef ();
    int part;

    // The date must be six characters passing formatter.m, with month 1 to 12, day 1 to 31 and
    // two-digit year 0 to 99, checked in that order; any failure throws 593.
    if (s (value) != 6) throw new Nl (593, "DepartureDate must be formatted MMDDYY.");
    if (!formatter.m (value)) throw new Nl (593, "Invalid DepartureDate.");
    part = base.m (NH.k (value, 0, 2));
    if (part < 1 || part > 12) throw new Nl (593, "Invalid DepartureDate.");
    part = base.m (NH.k (value, 2, 4));
    if (part < 1 || part > 31) throw new Nl (593, "Invalid DepartureDate.");
    part = base.m (NH.k (value, 4, 6));
    if (part < 0 || part > 99) throw new Nl (593, "Invalid DepartureDate.");
    return base.L.b (this.departureDate, value, 6, 2);
    }

  /// <summary>Fills the POSDataCode members with defaults and the POSDataCodes name-value pairs.</summary>
  /// <returns>0 if successful.</returns>
  protected internal int BuildPOSDataCodes () // throws Nl
    {
    // Defaults and names share index order with the twelve slots; for example "CardInputMode=5"
    // sets slot 6.
    string[] defaults = { "0", "9", "9", "9", "9", "9", "0", "9", "9", "0", "0", "1" };
    string[] names = { "CardInputCap", "CardholderAuthCap", "CardCaptureCap", "TerminalOpEnv", "CardholderPresent", "CardPresent",
      "CardInputMode", "CardholderAuthMethod", "CardholderAuthEntity", "CardOutputCap", "TerminalOutputCap", "PINCaptureCap" };
    rJ pairs, pair;
    Nq name, value;
    int index;

    // Empty slots get their defaults first, so explicit settings below override them and slots set
    // earlier through SetPOSDataCode are kept.
    for (index = 0; index < 12; index++)
      {
      if (s (GetPOSDataCode (index)) == 0)
        {
        SetPOSDataCode (index, defaults[index]);
        }
      }

    pairs = new rJ ();
    pairs.i (this.posDataCodeSettings.H (), ";");
    pairs.c (true);
    while (pairs.i ())
      {
      pair = new rJ ();
      pair.i (pairs.x (), "=");
      name = new Nq ();
      value = new Nq ();
      name.i (pair.x ());
      name.l ();
      value.i (pair.x ());
      value.l ();
      // Each value must be exactly one character or 511 is raised; a piece with more than one '='
      // raises 502.
      if (value.m () != 1)
        {
        throw new Nl (511, "An invalid value was specified for the '" + name.H () + "' POSDataCode. Please see the help file.");
        }
      if (pair.i ())
        {
        throw new Nl (502, "Invalid POSDataCode name-value pair format specified.");
        }

      // The name is matched against the list and its position becomes the slot index; an unknown
      // name raises 511.
      for (index = 0; index < names.Length; index++)
        {
        if (name.E (names[index]))
          {
          break;
          }
        }
      if (index >= names.Length)
        {
        throw new Nl (511, "Invalid POSDataCode name specified: '" + name.H () + "'");
        }
      SetPOSDataCode (index, value.H ());
      }
    return 0;
    }

  /// <summary>Parses and checks the leg information of an airline transaction.</summary>
  /// <returns>0 if successful.</returns>
  protected internal int ValidateLegs () // throws Nl
    {
    // Leg 1 must carry a Destination; BuildDetailRecord has already insisted that Leg1 is
    // non-empty.
    if (s (get_Leg1 ()) != 0) ParseLeg (0, get_Leg1 ());
    if (!get_LegDestinationSpecified ()) throw new Nl (593, "You must specify Leg 1 Destination");

    // An empty Leg2 clears the flag, so a non-empty Leg3 then fails; for example legs 1 and 3
    // alone throw "Leg information invalid."
    if (s (get_Leg2 ()) != 0)
      {
      ParseLeg (4, get_Leg2 ());
      if (!get_LegDestinationSpecified ()) throw new Nl (593, "Leg information invalid.");
      }
    else set_LegDestinationSpecified (false);

    // Leg 3 needs a leg 2 with a destination before it, and must have its own destination.
    if (s (get_Leg3 ()) != 0)
      {
      if (!get_LegDestinationSpecified ()) throw new Nl (593, "Leg information invalid.");
      ParseLeg (8, get_Leg3 ());
      if (!get_LegDestinationSpecified ()) throw new Nl (593, "Leg information invalid.");
      }
    else set_LegDestinationSpecified (false);

    // Leg 4 likewise needs a leg 3 with a destination before it.
    if (s (get_Leg4 ()) != 0)
      {
      if (!get_LegDestinationSpecified ()) throw new Nl (593, "Leg information invalid.");
      ParseLeg (12, get_Leg4 ());
      if (!get_LegDestinationSpecified ()) throw new Nl (593, "Leg information invalid.");
      }
    return 0;
    }

  /// <summary>Parses one leg's name-value pairs into the leg information.</summary>
  /// <param name="start">Index of the leg's first member.</param>
  /// <param name="leg">Leg name-value pairs.</param>
  /// <returns>0 if successful.</returns>
  protected internal int ParseLeg (int start, string leg) // throws Nl
    {
    rJ fields, pair;
    Nq name, value;

    // The flag is cleared first so it reports only on this leg's pairs.
    set_LegDestinationSpecified (false);
    fields = new rJ ();
    fields.i (leg, ";");
    fields.c (true);
    while (fields.i ())
      {
      pair = new rJ ();
      pair.i (fields.x (), "=");
      name = new Nq ();
      value = new Nq ();
      name.i (pair.x ());
      name.l ();
      value.i (pair.x ());
      value.l ();
      // Carrier, ServiceClass, StopOver and Destination go to offsets 0 to 3 from the leg's start,
      // so leg 2 with start 4 fills slots 4 to 7.
      if (name.E ("Carrier"))
        {
        SetLegInfo (start, value.H ());
        }
      else if (name.E ("ServiceClass"))
        {
        SetLegInfo (start + 1, value.H ());
        }
      else if (name.E ("StopOver"))
        {
        SetLegInfo (start + 2, value.H ());
        }
      else if (name.E ("Destination"))
        {
        // A destination longer than 3 characters is refused, matching its 3-wide output; any other
        // field name raises 593.
        if (s (value.H ()) > 3) throw new Nl (593, "Destination is not valid.");
        SetLegInfo (start + 3, value.H ());
        set_LegDestinationSpecified (true);
        }
      else
        {
        throw new Nl (593, "Invalid Leg Information Field name specified: '" + name.H () + "'");
        }
      }
    return 0;
    }

  /// <summary>Returns the leg information in its fixed-width format.</summary>
  /// <returns>Formatted leg data.</returns>
  public string GetLegData ()
    {
    // Widths cycle by slot position, 2, 1, 1, 3 for carrier, class, stop-over and destination;
    // with the 16 slots Clear sets up the result is 4 legs of 7, 28 characters, padded with
    // spaces.
    int[] widths = { 2, 1, 1, 3 };
    sef formatter = new sef ();
    int index;

    this.workBuffer.R ();
    for (index = 0; index < this.legInfo.O (); index++)
      {
      formatter.h (this.workBuffer, this.legInfo.B (index), widths[index % 4], ' ', 1);
      }
    return this.workBuffer.V ();
    }

  /// <summary>Normalizes the check-in and check-out dates and computes the stay duration.</summary>
  /// <param name="checkIn">Check-in date, MMDDYY; rewritten as yyMMdd.</param>
  /// <param name="checkOut">Check-out date, MMDDYY; rewritten as yyMMdd.</param>
  /// <returns>Stay duration in days.</returns>
  private int ComputeStayDuration (rM checkIn, rM checkOut)
    {
    int inYear, inMonth, inDay, outYear, outMonth, outDay;
    rM part;
    System.DateTime checkInDate, checkOutDate;
    int days;

    // Any HotelChargeType other than 0, or a date that is not six characters, returns 0 without
    // touching the buffers.
    if (get_HotelChargeType () != 0) return 0;
    if (checkIn.s () != 6) return 0;
    if (checkOut.s () != 6) return 0;

    part = new rM ();
    part.w (checkIn.yG (0), 2);
    inMonth = part.c ();
    part.w (checkIn.yG (2), 2);
    inDay = part.c ();
    part.w (checkIn.yG (4), 2);
    inYear = part.c ();
    part.w (checkOut.yG (0), 2);
    outMonth = part.c ();
    part.w (checkOut.yG (2), 2);
    outDay = part.c ();
    part.w (checkOut.yG (4), 2);
    outYear = part.c ();
    // Two-digit years are read as 2000 plus the value; an impossible month or day makes the
    // DateTime constructor throw ArgumentOutOfRangeException, which is not an Nl.
    checkInDate = new System.DateTime (inYear + 2000, inMonth, inDay, 0, 0, 0);
    checkOutDate = new System.DateTime (outYear + 2000, outMonth, outDay, 0, 0, 0);
    checkIn.l (checkInDate.ToString ("yyMMdd"));
    checkOut.l (checkOutDate.ToString ("yyMMdd"));
    // The day count is held to 0 through 99 for its two digits; for example days 5 and 8 of one
    // month give 3, a check-out before check-in gives 0, and 120 days gives 99.
    days = checkOutDate.Subtract (checkInDate).Days;
    if (days < 0) days = 0;
    if (days > 99) days = 99;
    // A RentalDuration other than -1 replaces the computed count, though the buffers are still
    // reordered.
    if (get_RentalDuration () == -1)
      {
      return days;
      }
    return get_RentalDuration ();
    }

  public int LoadEMVData (string tlvData)
    {
    // Without issuer response data the issuer authentication data comes only from the card's tag
    // 91.
    return LoadEMVData (tlvData, "");
    }

  /// <summary>Loads the EMV data elements from TLV data.</summary>
  /// <param name="tlvData">Card TLV data.</param>
  /// <param name="issuerResponseData">Issuer response TLV data.</param>
  /// <returns>0 if successful.</returns>
  public int LoadEMVData (string tlvData, string issuerResponseData)
    {
    sMb tags = new sMb ();
    sMb responseTags = new sMb ();
    responseTags.n (issuerResponseData);
    string issuerAuthData = responseTags.d ("91");
    tags.n (tlvData);
    // Each tag goes through its setter, so widths apply and the 9F1A currency code gets the
    // leading-zero trim.
    set_EMV_TranType (tags.d ("9C"));
    set_EMV_TranDate (tags.d ("9A"));
    set_EMV_VerificationResult (tags.d ("95"));
    set_EMV_CurrencyCode (tags.d ("9F1A"));
    set_EMV_AppTranCounter (tags.d ("9F36"));
    set_EMV_AppInterchangeProfile (tags.d ("82"));
    set_EMV_AppCryptogram (tags.d ("9F26"));
    set_EMV_UnpredictableNum (tags.d ("9F37"));
    set_EMV_IssuerAppData (tags.d ("9F10"));
    set_EMV_CryptogramInfoData (tags.d ("9F27"));
    set_EMV_TerminalCapabilities (tags.d ("9F33"));
    set_EMV_CardSeqNum (tags.d ("5F34"));
    // Issuer authentication data prefers tag 91 from the issuer response when it is non-empty,
    // otherwise the same tag from the card data.
    set_EMV_IssuerAuthData (s (issuerAuthData) > 0 ? issuerAuthData : tags.d ("91"));
    set_EMV_CVMResults (tags.d ("9F34"));
    set_EMV_FormFactorID (tags.d ("9F6E"));
    set_EMV_CryptogramAmount (tags.d ("9F02"));
    set_EMV_DedicatedFileName (tags.d ("84"));
    return 0;
    }

  /// <summary>Returns whether any EMV data element is set.</summary>
  public bool HasEMVData ()
    {
    // True as soon as any one EMV field is non-empty; this decides both the EMV record in
    // BuildDetailRecord and the EMVAggregate element in export.
    return s (get_EMV_TranType ()) > 0 || s (get_EMV_TranDate ()) > 0 || s (get_EMV_VerificationResult ()) > 0 ||
      s (get_EMV_CurrencyCode ()) > 0 || s (get_EMV_AppTranCounter ()) > 0 || s (get_EMV_AppInterchangeProfile ()) > 0 ||
      s (get_EMV_AppCryptogram ()) > 0 || s (get_EMV_UnpredictableNum ()) > 0 || s (get_EMV_IssuerAppData ()) > 0 ||
      s (get_EMV_CryptogramInfoData ()) > 0 || s (get_EMV_TerminalCapabilities ()) > 0 || s (get_EMV_CardSeqNum ()) > 0 ||
      s (get_EMV_IssuerAuthData ()) > 0 || s (get_EMV_CVMResults ()) > 0 || s (get_EMV_IssuerScriptResults ()) > 0 ||
      s (get_EMV_FormFactorID ()) > 0 || s (get_EMV_CryptogramAmount ()) > 0 || s (get_EMV_DedicatedFileName ()) > 0;
    }

  /// <summary>Returns whether the ACH SEC code and routing number are set.</summary>
  public bool HasACHData ()
    {
    // Both SEC code and routing number are needed for ACH data to count as present.
    return s (get_ACHSECCode ()) > 0 && s (get_ACHRoutingNumber ()) > 0;
    }

  /// <summary>Returns whether the TransactionType is an EBT transaction.</summary>
  public bool IsEBTTransaction (int type)
    {
    // The same five types Validate's messages call EBT Food Stamp (8 to 10) and EBT Cash Benefit
    // (12, 13); for them the card-level results block is left out.
    return type == 8 || type == 9 || type == 10 || type == 12 || type == 13;
    }

  /// <summary>Returns whether the gratuity is sent for the TransactionType.</summary>
  public bool HasGratuity (int type)
    {
    // Type 2 and types above 28 never carry a gratuity.
    if (!(type != 2 && type <= 28))
      {
      return false;
      }
    // Industry 2 always writes a gratuity field, even when empty; industries 1 and 3 only when one
    // is set; for example industry 1, type 0 and gratuity "500" give true.
    return get_IndustryType () == 2 || (s (get_Gratuity ()) > 0 && (get_IndustryType () == 1 || get_IndustryType () == 3));
    }

  private char GetRecordType ()
    {
    return 'D';
    }

  private char GetRecordFormat ()
    {
    // Token data means TSYSETB is set, or processor 0 with a token, the same test behind bitmap
    // bit 68 and the E or T marker.
    bool hasTokenData = s (get_TSYSETB ()) > 0 || (get_Processor () == 0 && s (get_Token ()) > 0);

    // Level 2 CardType 0 or 1 gives 'P', CardType 2 gives 'T' except for processor 1, level 3
    // always 'P', and no addendum gives 'R' only in the MSDI 'M' Visa MVV case; token data lowers
    // the letter in the cases that allow it.
    switch (GetAddendumKind ())
      {
      case 3:
        return hasTokenData ? 'p' : 'P';
      case 4:
        if (get_Processor () == 1)
          {
          return hasTokenData ? 'p' : 'P';
          }
        return hasTokenData ? 't' : 'T';
      case 2:
        return 'P';
      case 1:
        if (this.msdi.J ("M") && this.visaMVV.m () > 0 && GetCardType () == 1)
          {
          return hasTokenData ? 'r' : 'R';
          }
        return 'P';
      default:
        return 'P';
      }
    }

  private static char BitmapChar (byte bits)
    {
    // Callers use this only when at least one bit is set and write '@' otherwise.
    Nq text = new Nq ();
    text.c (bits);
    return text.Yg (0);
    }

  private char GetIndicatorByte1 ()
    {
    byte bits = 0;
    // Quasi-cash or existing debt on card type 1 or 7 sets bit 72 in every industry, matching the
    // '8' or '9' written in the record body.
    bool quasiCashOrDebt = (GetCardType () == 1 || GetCardType () == 7) && (get_IsQuasiCash () || get_ExistingDebtPayment ());

    // Non-American Express rental adds 65 and direct marketing adds 96 for a non-zero goods
    // indicator; for example industry 4 with goods and quasi-cash on card type 1 gives 64|8|32 =
    // 104.
    switch (get_IndustryType ())
      {
      case 6:
        if (GetCardType () != 3)
          {
          bits |= 65;
          if (quasiCashOrDebt)
            {
            bits |= 72;
            }
          }
        break;
      case 4:
        if (quasiCashOrDebt)
          {
          bits |= 72;
          }
        if (get_GoodsIndicator () != 0)
          {
          bits |= 96;
          }
        break;
      default:
        if (quasiCashOrDebt)
          {
          bits |= 72;
          }
        break;
      }

    if (bits > 0)
      {
      return BitmapChar (bits);
      }
    return '@';
    }

  private char GetIndicatorByte2 ()
    {
    // The returned characters follow the bitmap pattern, '@' being 64 and '`' being 64 plus 32;
    // each choice mirrors a block the record body writes for the same industry, card and presence
    // conditions.
    switch (get_IndustryType ())
      {
      case 5:
        if (!this.isCardPresent)
          {
          return GetCardType () == 3 ? 'a' : '`';
          }
        return GetCardType () == 3 ? 'A' : '@';
      case 6:
        return '@';
      case 1:
      case 2:
      case 3:
        if (get_TransactionType () >= 5 && get_TransactionType () <= 28)
          {
          return 'H';
          }
        if (get_TransactionType () < 5 && get_TransactionType () != 2)
          {
          if (!this.isCardPresent && (get_IndustryType () == 1 || get_IndustryType () == 2)) return '`';
          return '@';
          }
        return '@';
      case 4:
        return '`';
      case 7:
        return (GetCardType () == 1 || GetCardType () == 7) ? 'D' : '@';
      default:
        return '@';
      }
    }

  private char GetIndicatorByte3 ()
    {
    byte bits = 0;

    // Bits mirror optional record fields: 65 for cash-back or cash-over, 66 for a gratuity, 68 for
    // the card-not-present total and purchase block; hotel always adds 80.
    switch (get_IndustryType ())
      {
      case 5:
        bits = 0;
        if ((get_Processor () == 1 && get_TransactionType () >= 5 && get_TransactionType () <= 28 && this.debitCashBack.m () > 0) || s (get_CashOverAmount ()) > 0)
          {
          bits |= 65;
          }
        bits |= 80;
        if (bits > 0)
          {
          return BitmapChar (bits);
          }
        return 'P';
      case 6:
        return GetCardType () == 3 ? '@' : 'H';
      // Industry 2 repeats the tests of industries 1 and 3 with itself in the card-not-present
      // check; for example a gratuity with nothing else gives 66.
      case 2:
        bits = 0;
        if ((get_TransactionType () >= 5 && get_TransactionType () <= 28 && this.debitCashBack.m () > 0) || s (get_CashOverAmount ()) > 0)
          {
          bits |= 65;
          }
        if (HasGratuity (get_TransactionType ()))
          {
          bits |= 66;
          }
        if (get_TransactionType () < 5 && get_TransactionType () != 2 && get_IndustryType () == 2 && !this.isCardPresent && GetAddendumKind () != 2)
          {
          bits |= 68;
          }
        if (bits > 0)
          {
          return BitmapChar (bits);
          }
        return '@';
      case 4:
        // Direct marketing gives 'D' except with a level 3 addendum, when the total and purchase
        // identifier are left out of the body.
        return GetAddendumKind () == 2 ? '@' : 'D';
      case 1:
      case 3:
        bits = 0;
        if ((get_TransactionType () >= 5 && get_TransactionType () <= 28 && this.debitCashBack.m () > 0) || s (get_CashOverAmount ()) > 0)
          {
          bits |= 65;
          }
        if (HasGratuity (get_TransactionType ()))
          {
          bits |= 66;
          }
        if (get_TransactionType () < 5 && get_TransactionType () != 2 && get_IndustryType () == 1 && !this.isCardPresent && GetAddendumKind () != 2)
          {
          bits |= 68;
          }
        if (bits > 0)
          {
          return BitmapChar (bits);
          }
        return '@';
      default:
        return '@';
      }
    }

  /// <summary>Checks the data members before building the detail record.</summary>
  /// <returns>0 if successful.</returns>
  public int Validate () // throws Nl
    {
    // Processor 1 with an encryption mode needs a TransactionId instead of a card number;
    // otherwise a card number or a token must be set.
    if (get_Processor () == 1 && get_HeartlandEncryptionMode () > 0)
      {
      if (this.transactionId.m () == 0) throw new Nl (593, "You must set a TransactionId when using Heartland E3.");
      }
    else
      {
      if (this.cardNumber.m () == 0 && s (get_Token ()) == 0) throw new Nl (593, "You must set a CardNumber.");
      }
    // Number, date and time must all be set; Clear leaves each of them unusable, so every entry
    // has to supply them.
    if (get_TransactionNumber () == 0) throw new Nl (593, "The TransactionNumber cannot be zero.");
    if (this.transactionDate.m () == 0) throw new Nl (593, "You must set a TransactionDate.");
    if (this.transactionTime.m () == 0) throw new Nl (593, "You must set a TransactionTime.");

    // Offline credits (2) must have an empty approval code, offline forces (3, 4) a non-empty one.
    if (get_TransactionType () == 2)
      {
      if (!this.responseApprovalCode.J ("")) throw new Nl (593, "ResponseApprovalCode must be empty for this TransactionType.");
      }
    if (get_TransactionType () == 4 || get_TransactionType () == 3)
      {
      if (this.responseApprovalCode.J ("")) throw new Nl (593, "ResponseApprovalCode must not be empty for this TransactionType.");
      }
    // These checks match what set_TransactionType writes for 2, 3 and 4, so they fail only if the
    // response fields were changed after the type was set; RequestedACI may differ from 'Y' only
    // for industries 5, 6 and 7.
    if (get_TransactionType () == 4 || get_TransactionType () == 3 || get_TransactionType () == 2)
      {
      if (!this.responseCode.J ("  ")) throw new Nl (593, "Response Code must be spaces for this TransactionType.");
      if (!this.responseAVS.J ("0")) throw new Nl (593, "ResponseAVS must be zero for this TransactionType.");
      if (this.validationCode.m () != 0) throw new Nl (593, "ValidationCode must be empty for this TransactionType.");
      if (!this.requestedACI.J ("Y"))
        {
        if (get_IndustryType () != 7 && get_IndustryType () != 5 && get_IndustryType () != 6)
          {
          throw new Nl (593, "RequestedACI must be 'Y' for this TransactionType.");
          }
        }
      }

    // Direct marketing refuses card-present types 1 and 4, debit types 5, 6, 27 and 28, and EBT
    // types 8 to 10, 12 and 13.
    if (get_IndustryType () == 4)
      {
      switch (get_TransactionType ())
        {
        case 1:
        case 4:
          throw new Nl (593, "Cannot send a card-present transaction when the Industry Type is set to Direct Marketing.");
        case 5:
        case 6:
        case 27:
        case 28:
          throw new Nl (593, "Debit card transactions are not supported in the Direct Marketing Industry Type.");
        case 8:
        case 9:
        case 10:
          throw new Nl (593, "EBT Food Stamp transactions are not supported in the Direct Marketing Industry Type.");
        case 12:
        case 13:
          throw new Nl (593, "EBT Cash Benefit transactions are not supported in the Direct Marketing Industry Type.");
        }
      // Direct marketing also needs CardholderId 'N' and an EntryDataSource of 2, 3 or 4.
      if (!this.cardholderId.J ("N")) throw new Nl (593, "CardholderId must be 'N' for the Direct Marketing IndustryType.");
      if (get_EntryDataSource () != 4 && get_EntryDataSource () != 2 && get_EntryDataSource () != 3)
        {
        throw new Nl (593, "Invalid EntryDataSource must be set to manual entry for the Direct Marketing IndustryType.");
        }
      }

    // Types 1, 4, 2 and 29 may not carry installment data.
    if (get_TransactionType () == 1 || get_TransactionType () == 4 || get_TransactionType () == 2 || get_TransactionType () == 29)
      {
      if (get_InstallmentNumber () > 0 || get_InstallmentCount () > 0) throw new Nl (593, "You cannot settle a recurring or installment payment with this TransactionType.");
      }
    // The number may not exceed the count, and any installment data needs ECI 1, 2, 3 or 7.
    if (get_InstallmentNumber () > get_InstallmentCount ()) throw new Nl (593, "Installment number cannot be greater than installment count.");
    if (get_InstallmentNumber () > 0 || get_InstallmentCount () > 0)
      {
      if (!this.eci.J ("3") && !this.eci.J ("2") && !this.eci.J ("1") && !this.eci.J ("7"))
        throw new Nl (593, "Invalid ECI for an Installment, Recurring, or Multiple Clearing/Shipping transaction.");
      }
    // ECI '3' needs both installment values non-zero; for example number 2 of 12 passes while
    // number 0 fails.
    if (this.eci.J ("3") && (get_InstallmentCount () == 0 || get_InstallmentNumber () == 0))
      throw new Nl (593, "You must specify an InstallmentNumber and InstallmentCount for this ECI value.");
    // Passenger number may not exceed the count and neither may be 0; Clear's default of 1 and 1
    // satisfies both.
    if (get_PassengerNumber () > get_PassengerCount ()) throw new Nl (593, "Passenger number cannot be greater than passenger count.");
    if (get_PassengerNumber () == 0 || get_PassengerCount () == 0) throw new Nl (593, "Passenger number or passenger count cannot be 0.");
    // American Express hotel entries with charge type 0 need a rate whose base.m value is above 0
    // and at most 99999.
    if (GetCardType () == 3 && get_IndustryType () == 5 && get_HotelChargeType () == 0 &&
        (base.m (get_HotelRateAmount ()) <= 0 || base.m (get_HotelRateAmount ()) > 99999))
      {
      throw new Nl (593, "Invalid value. HotelRateAmount must be greater than 0 and less then or equal to 99999.");
      }
    return 0;
    }

  private string GetReimbursementCode ()
    {
    return ReimbursementCodeFor (get_ReimbursementAttribute ());
    }

  /// <summary>Maps a ReimbursementAttribute to its record code.</summary>
  /// <param name="attribute">Reimbursement attribute.</param>
  /// <returns>One-character code.</returns>
  public static string ReimbursementCodeFor (int attribute)
    {
    // Both 4 and any unlisted value give "0".
    switch (attribute)
      {
      case 4:
        return "0";
      case 3:
        return "W";
      case 2:
        return "X";
      case 1:
        return "Y";
      case 0:
        return "Z";
      case 5:
        return "D";
      default:
        return "0";
      }
    }

  /// <summary>Returns the value of a DetailExtension name-value pair.</summary>
  /// <param name="name">Name to look up.</param>
  /// <returns>The value, or an empty string.</returns>
  public string GetDetailExtensionValue (string name)
    {
    Nq result = new Nq ();
    int start, end;

    // An empty text, an absent name, or nothing between '=' and the next ';' or the end all give
    // an empty string; for example "OAI=1;PON=AB" asked for PON gives "AB".
    if (this.detailExtension.m () <= 0) return "";
    start = this.detailExtension.z (name);
    if (start < 0) return "";
    end = this.detailExtension.S (";", start);
    if (end < 0) end = this.detailExtension.m ();
    start = this.detailExtension.S ("=", start);
    if (start < 0 || start + 1 >= end) return "";
    result.Y (this.detailExtension.Yh (start + 1), end - start - 1);
    return result.H ();
    }

  /// <summary>Adds or replaces a DetailExtension name-value pair.</summary>
  /// <param name="name">Name of the pair.</param>
  /// <param name="value">New value.</param>
  public void SetDetailExtensionValue (string name, string value)
    {
    Nq text = new Nq ();
    text.i (name);
    text.W ("=");
    // The search text includes '=', so an existing pair is found by its full NAME= prefix.
    int start = this.detailExtension.z (text.H ());
    int end;

    // A new pair is appended, adding ';' first when the text already has content and o(";") is
    // false; for example setting OAI on "PON=12" gives "PON=12;OAI=1".
    if (start < 0)
      {
      if (this.detailExtension.m () > 0 && !this.detailExtension.o (";"))
        {
        this.detailExtension.W (";");
        }
      this.detailExtension.W (name);
      this.detailExtension.W ("=");
      this.detailExtension.W (value);
      }
    else
      {
      // An existing value is replaced up to the next ';' or the end, keeping the rest; for example
      // setting OA to 7 in "PON=12;OA=5" gives "PON=12;OA=7".
      start += text.m ();
      end = this.detailExtension.S (";", start);
      if (end < 0) end = this.detailExtension.m ();
      text.Y (this.detailExtension.H (), start);
      text.W (value);
      text.W (this.detailExtension.Yh (end));
      this.detailExtension.i (text.H ());
      }
    }
  }
}
