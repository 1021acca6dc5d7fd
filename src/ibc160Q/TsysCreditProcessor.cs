/*
 * Builds, sends and parses authorization messages for a credit host reached through the psE base,
 * and keeps every request option and every reply value of one transaction as fields. Callers set
 * options through the Set methods or the name-based dispatcher R, then call Authorize, which runs
 * BuildCreditMessage, BuildMessage and BuildHeader to fill request, sends it with nx and decodes
 * bwx with ParseResponse, while aj checks a reply's fixed layout. In interleaved mode Authorize
 * goes through SendInterleaved instead: it queues a pending record and calls
 * ResetForNextTransaction, and DoEvents later matches replies by transaction number in
 * ReadInterleavedResponses and expires old records. BuildDetailAggregate turns the current request
 * and reply fields into a detail aggregate string, and Ly and ResetForNextTransaction restore
 * defaults between uses.
 */
using System;
using ibc1604;
using ibc1637;
using ibc1637.ibc1637s;

namespace ibc160Q
{
    /// <summary>
    /// One instance carries one transaction's state at a time. In interleaved mode the same fields
    /// are reused for the next request as soon as SendInterleaved has copied what it needs into a
    /// pending entry. The inherited flag p marks an operation in progress: Authorize,
    /// ActivateTerminal, DeactivateTerminal and RetrieveToken throw 143 while it is set and clear
    /// it in a finally block, so a second call made while one is running is refused rather than
    /// queued.
    /// </summary>
    internal class TsysCreditProcessor : psE
    {
        /// <summary>
        /// prestigiousProperty (0 to 3) and rentalDuration (1 to 99) reach the wire only in Field 8
        /// of BuildMessage. rentalDuration is written when Oe() returns 6 or 5, and
        /// prestigiousProperty becomes a letter only when Oe() returns 5. Both are also copied into
        /// the detail aggregate through dK and dw.
        /// </summary>
        private int prestigiousProperty;
        private int rentalDuration;
        /// <summary>
        /// transactionType selects the message type in BuildCreditMessage (0 to 6) and the
        /// aggregate code in BuildDetailAggregate, which accepts only 0, 1, 2, 3 and 6. Types 4 and
        /// 5 get no stored aggregate in SendInterleaved, skip groups 067 and (when Ox() returns 0)
        /// 014, and together with 1 and 6 are the only types allowed to send track data. The field
        /// is public, so a direct write skips the K(value, 8) check in SetTransactionType.
        /// </summary>
        public int transactionType;
        public int detailGoodsIndicator;
        /// <summary>
        /// sendCommCardInd is true after Ly and ResetForNextTransaction. It makes BuildMessage open
        /// Field 11 with "001" followed by "!010" for card types 1, 7 and 2. Callers can change it
        /// only through the SendCommCardInd property in R.
        /// </summary>
        private bool sendCommCardInd;
        /// <summary>
        /// Holds the code decoded from reply group 001: 1 for B, 2 for D, 3 for R, 4 for S, and 0
        /// for '0', any other character or an empty group. ClearResponse sets it back to 0, and
        /// BuildResponse passes it on through response.m.
        /// </summary>
        private int responseCommercialCardType;
        private bool allowPartialAuths;
        /// <summary>
        /// isMerchantInitiatedTransaction only has an effect together with a non-empty MIT
        /// transaction id and card type 1 or 7. Then Field 10 can carry mitTransactionId (when a
        /// POS environment indicator or message reason code is also set), the CVV group 007 is left
        /// out, and group 056 can carry the message reason code.
        /// </summary>
        private bool isMerchantInitiatedTransaction;
        private bool useConfirmationRequest;
        private bool commercialCard;
        /// <summary>
        /// SetExtendedFormat mirrors this flag into the inherited q() as 7 or 4.
        /// ResetForNextTransaction later calls q(4) or q(1) without looking at this field, so in
        /// interleaved mode the q value chosen here is replaced once the first request has been
        /// queued.
        /// </summary>
        private bool extendedFormat;
        private bool pinVerified;
        private bool isExistingDebtPayment;
        private bool sendExtendedAvs;
        /// <summary>
        /// requestToken adds the bare 053 group in BuildMessage, but only when Ox() returns 0 and
        /// no token is set yet. A 053 group in the reply writes the token field, and later requests
        /// send that token in place of the card number.
        /// </summary>
        protected internal bool requestToken;
        /// <summary>
        /// Interleaved state. interleaved routes Authorize to SendInterleaved. connecting is true
        /// only while SendInterleaved opens the connection under lock(aal), and DoEvents skips
        /// reading replies during that time. interleavedTimeout is in seconds, since
        /// SendInterleaved multiplies it by 1000 for a millisecond deadline. maxPendingResponses
        /// caps the size of pendingResponses, and pendingResponseCount goes up per send and down
        /// per parsed reply.
        /// </summary>
        protected internal bool interleaved;
        protected internal bool connecting;
        protected internal int interleavedTimeout;
        protected internal int maxPendingResponses;
        protected internal int pendingResponseCount;
        /// <summary>
        /// Set true by the non-D branch of ResetForNextTransaction. For card types 1 and 7 with no
        /// TSYS ETB value it keeps the CVV group 007 out of the request.
        /// </summary>
        private bool cardPresentMode;
        /// <summary>
        /// Defaults to true in Ly. It gates the 072 group that BuildMessage sends for card type 2
        /// when Oe() returns 4 and IsAuthenticatedEci holds.
        /// </summary>
        private bool sendG3v072;
        /// <summary>
        /// card is read throughout: its b() value picks the entry path in BuildHeader and
        /// BuildDetailAggregate, C() separates manually entered cards from track data, and
        /// GetCardType derives the card type code from it. SetCard swaps the object, while Ly and
        /// ResetForNextTransaction call methods on the current object instead of replacing it.
        /// </summary>
        protected internal pcH card = new pcH();
        /// <summary>
        /// request is the outgoing buffer. BuildHeader calls request.W() before writing the start
        /// byte, and every later build step appends to it. Authorize, ActivateTerminal,
        /// DeactivateTerminal and RetrieveToken hand it to nx, and SendInterleaved hands it to A.
        /// </summary>
        public mq request = new mq();
        protected internal Lt mitTransactionId = new Lt();
        protected internal Lt incrementalTransId = new Lt();
        protected internal Lt incrementalTransDate = new Lt();
        protected internal Lt incrementalTransTime = new Lt();
        protected internal Lt incrementalApprovalCode = new Lt();
        protected internal Lt incrementalRetrievalNumber = new Lt();
        protected internal Lt cumulativeAmount = new Lt();
        /// <summary>
        /// Written in the cardholder block of BuildMessage at widths 19 and 9, and again in group
        /// 029 when extended AVS is on for card types 3 and 4.
        /// </summary>
        public Lt customerAddress = new Lt();
        public Lt customerZip = new Lt();
        /// <summary>
        /// Sent as Field 7. It is also the fallback amount for the full aggregate when the reply
        /// brought no approved amount, and Ly and ResetForNextTransaction set it to "0".
        /// </summary>
        public Lt transactionReference = new Lt();
        public Lt aci = new Lt();
        public Lt cardholderId = new Lt();
        /// <summary>
        /// cavv and xid are sent together in group 017 when either is non-empty. eci goes into
        /// group 014 and decides IsAuthenticatedEci. Ly sets eci to 7, and the non-D branch of
        /// ResetForNextTransaction empties it, which leaves group 014 out.
        /// </summary>
        public Lt cavv = new Lt();
        public Lt eci = new Lt();
        public Lt xid = new Lt();
        /// <summary>
        /// The UCAF fields matter only for card type 2. ucafIndicator and ucafData make group 019,
        /// where the indicator is required once either is set. ucafIndicator and
        /// ucafSecurityIndicator also feed group 072 and the aggregate's AK and Aw values.
        /// ParseResponse overwrites the indicator and the security indicator from reply group 072,
        /// so after such a reply they hold the host's values, not the caller's.
        /// </summary>
        public Lt ucafData = new Lt();
        public Lt ucafIndicator = new Lt();
        public Lt ucafSecurityIndicator = new Lt();
        public Lt messageReasonCode = new Lt();
        /// <summary>
        /// Sent as group 071 for card types 1 and 7 when Ox() returns 0, and echoed as PEI= in the
        /// aggregate's extra data for the same card types.
        /// </summary>
        public Lt posEnvironmentIndicator = new Lt();
        public Lt emvTransactionData = new Lt();
        /// <summary>
        /// A caller value here takes the place of the derived source code in BuildHeader, which
        /// afterwards hands its chosen source code back to this field through Ix. After a build the
        /// field therefore follows the header, and BuildDetailAggregate reads it through AE.
        /// </summary>
        private Lt accountDataSource = new Lt();
        /// <summary>
        /// Looked at only inside group 022. For card type 4 with partial auths allowed and a
        /// fitting Oe() it is sent as amount type 80. For any other card type a non-empty value
        /// throws 544 there.
        /// </summary>
        private Lt cashOverAmount = new Lt();
        private Lt chipConditionCode = new Lt();
        /// <summary>
        /// Holds the string SetEmvData derives through pcV. When non-empty it sets the header
        /// device code to X, makes BuildHeader send the account data source or G as source code,
        /// and adds groups 027 and 055.
        /// </summary>
        private Lt emvData = new Lt();
        /// <summary>
        /// When either alternate field is non-empty, BuildMessage sends the two of them at width 16
        /// in place of the cardholder address and zip.
        /// </summary>
        private Lt alternateField1 = new Lt();
        private Lt alternateField2 = new Lt();
        /// <summary>
        /// posDataCode keeps the raw name=value string. It is parsed into posDataCodeValues only by
        /// ParsePosDataCode during BuildMessage, so a bad name or value shows up as an exception
        /// from Authorize, not from the setter.
        /// </summary>
        private Lt posDataCode = new Lt();
        /// <summary>
        /// The three Amex strings are kept raw in the same way and parsed into their slot lists
        /// only inside BuildMessage, and only for card type 3. The airline data additionally needs
        /// Oe() to return 7, and when it is sent the goods data is left out.
        /// </summary>
        private Lt amexCnpInternetPhoneData = new Lt();
        private Lt amexAirlinePassengerData = new Lt();
        private Lt amexCpGoodsSoldData = new Lt();
        /// <summary>
        /// Stored without a check. BuildMessage throws 593 for a value with Y above 4, but only
        /// when Ox() returns 1, which is also the only case in which it is sent.
        /// </summary>
        private Lt heartlandDeviceId = new Lt();
        /// <summary>
        /// Used only by ActivateTerminal, which writes it right after the TA header.
        /// </summary>
        private Lt authenticationCode = new Lt();
        /// <summary>
        /// A non-empty value, with Ox() at 0 and no token, switches the header's first letter to W
        /// (X for a confirmation), blanks the CVV sent in group 007, appends card.r() after the
        /// expiry and adds group 052 prefixed with V. Ly resets it, but ResetForNextTransaction
        /// does not, so it carries over between interleaved requests.
        /// </summary>
        private Lt tsysEtb = new Lt();
        /// <summary>
        /// When set, its two characters replace the presence pair that group 007 otherwise builds
        /// from pcc.Na(card.o()).
        /// </summary>
        private Lt cvv2Option = new Lt();
        /// <summary>
        /// With Ox() at 0, a non-empty token makes the header start with Y, is sent in place of the
        /// card number with source code @, and can make BuildHeader call card.v(4). ParseResponse
        /// writes it from group 053, and ClearResponse does not touch it, so only that group,
        /// SetToken or ResetForNextTransaction change it.
        /// </summary>
        protected internal Lt token = new Lt();
        /// <summary>
        /// Filled only through SetSurchargeField and sent unchanged after the 025 identifier; the
        /// aggregate gets the same text through Ar.
        /// </summary>
        protected internal Lt surchargeAmount = new Lt();
        /// <summary>
        /// Together the two make group 060 for card type 2, with the domain server written at width
        /// 1 and the device type as is. They also appear as MDO= and MDE= in the aggregate's extra
        /// data.
        /// </summary>
        protected internal Lt mobileDeviceType = new Lt();
        protected internal Lt domainServer = new Lt();
        /// <summary>
        /// For card type 3, a non-empty merchant seller id demands all eight location detail values
        /// and the aggregator name, then sends them as group 063. In the aggregate it also swaps
        /// the location name for the aggregator name and adds SID=.
        /// </summary>
        protected internal Lt merchantSellerId = new Lt();
        protected internal Lt locationDetailPhone = new Lt();
        protected internal Lt locationDetailEmail = new Lt();
        protected internal Lt amexAggregatorName = new Lt();
        /// <summary>
        /// Payment facilitator values. pfIdentifier and pfSubMerchantIdentifier must be set
        /// together, or BuildDetailAggregate throws 593. Group 066 is sent for card type 2 once
        /// pfNameSubMerchantName is set, and the full aggregate copies the sub-merchant details
        /// only for card type 2 with both identifiers present.
        /// </summary>
        protected internal Lt pfIdentifier = new Lt();
        protected internal Lt pfNameSubMerchantName = new Lt();
        protected internal Lt pfSubMerchantIdentifier = new Lt();
        protected internal Lt pfSubMerchantCity = new Lt();
        protected internal Lt pfSubMerchantState = new Lt();
        protected internal Lt pfSubMerchantCountry = new Lt();
        protected internal Lt pfSubMerchantPostalCode = new Lt();
        /// <summary>
        /// Sent as group 067 only for card type 2 with Ox() at 0 and a transaction type other than
        /// 4 or 5. It also goes into the aggregate through v() whenever it is non-empty.
        /// </summary>
        protected internal Lt authorizationIndicator = new Lt();
        /// <summary>
        /// Sent as group 069 whenever it is non-empty and Ox() returns 0.
        /// </summary>
        protected internal Lt laneId = new Lt();
        /// <summary>
        /// Never sent in a request; it appears only in the full detail aggregate through cM.
        /// </summary>
        protected internal Lt retailDepartmentName = new Lt();
        /// <summary>
        /// Sent as group 062 when the Heartland device id branch is not taken, and echoed as TRI=
        /// in the aggregate's extra data.
        /// </summary>
        protected internal Lt tokenRequestorId = new Lt();
        /// <summary>
        /// The location detail values are checked and sent only in group 063, which needs a
        /// merchant seller id and card type 3. Outside the payment facilitator branch the full
        /// aggregate copies all of them except the phone.
        /// </summary>
        protected internal Lt locationDetailName = new Lt();
        protected internal Lt locationDetailAddress = new Lt();
        protected internal Lt locationDetailCity = new Lt();
        protected internal Lt locationDetailRegion = new Lt();
        protected internal Lt locationDetailCountry = new Lt();
        protected internal Lt locationDetailPostal = new Lt();
        /// <summary>
        /// programProtocol and directoryServerTxnId make group 078 when Ox() returns 0, and are
        /// echoed as PGP= and DTI= in the aggregate's extra data.
        /// </summary>
        protected internal Lt programProtocol = new Lt();
        /// <summary>
        /// Holds one psm per queued interleaved request, in send order, with the transaction
        /// number, a deadline and the detail aggregate built at send time. The read, timeout and
        /// removal paths touch it under lock(aal).
        /// </summary>
        protected internal bd pendingResponses = new bd();
        protected internal Lt directoryServerTxnId = new Lt();
        /// <summary>
        /// Fixed-size slot lists for the composite fields: 12 POS data code slots, 9 Amex CNP
        /// slots, 13 airline slots and 1 goods slot. Ly and ResetForNextTransaction rebuild each
        /// with r() and b(n), and each Build method throws 508 unless N() reports exactly that
        /// count.
        /// </summary>
        private Lq posDataCodeValues = new Lq();
        private Lq amexCnpValues = new Lq();
        private Lq amexAirlineValues = new Lq();
        private Lq amexGoodsValues = new Lq();
        /// <summary>
        /// The buffer is shared by BuildPosDataCode, the three Amex builders, the CVV presence pair
        /// in BuildMessage and the PFI and SMI padding in BuildDetailAggregate. Each use starts
        /// with W() and reads F() before the next one begins, so none of these may run inside
        /// another.
        /// </summary>
        private mq buffer = new mq(); //This is an internal variable used to assisted with string concatenation
        /// <summary>
        /// Not sent in a request; it reaches only the full detail aggregate through dN.
        /// </summary>
        private Lt purchaseIdentifier = new Lt();
        /// <summary>
        /// Outputs of BuildDetailAggregate. The full path renders into detailAggregate and the
        /// interleaved path into interleavedAggregate, and both are reset with h() at the start of
        /// every call.
        /// </summary>
        protected internal Lt detailAggregate = new Lt();
        protected internal Lt interleavedAggregate = new Lt();
        /// <summary>
        /// Reply fields. ParseResponse fills the fixed ones from set positions and the optional
        /// ones from reply groups, and ClearResponse resets them before each operation and before
        /// each interleaved reply is parsed.
        /// </summary>
        private Lt responseCvv2Result = new Lt();
        private Lt responseAvsResult = new Lt();
        private Lt responseAci = new Lt();
        private Lt responseCode = new Lt();
        private Lt responseDate = new Lt();
        private Lt responseTime = new Lt();
        private Lt responseTransactionNumber = new Lt();
        private Lt responseStoreNumber = new Lt();
        private Lt responseTerminalNumber = new Lt();
        private Lt responseRetrievalNumber = new Lt();
        private Lt responseApprovalCode = new Lt();
        private Lt responseText = new Lt();
        private Lt responseTransactionId = new Lt();
        private Lt responseValidationCode = new Lt();
        private Lt responseAuthSource = new Lt();
        private Lt responseCavv = new Lt();
        private Lt responseCardLevel = new Lt();
        /// <summary>
        /// Filled only from the amount-type-10 entry of reply group 022. When it is empty, the full
        /// aggregate uses transactionReference instead, and the interleaved path leaves the stored
        /// aggregate's amounts as they were.
        /// </summary>
        protected internal Lt responseApprovedAmount = new Lt();
        private Lt responseCashOverAmount = new Lt();
        private Lt responseEmvData = new Lt();
        /// <summary>
        /// The part of reply group 053 before its inner 28; the token itself goes into the token
        /// field.
        /// </summary>
        protected internal Lt responseTokenStatus = new Lt();
        protected internal Lt responseCardholderVerification = new Lt();
        protected internal Lt responseSpendQualifiedIndicator = new Lt();
        protected internal Lt responseUcaf = new Lt();
        protected internal Lt responseTransactionIntegrityClass = new Lt();

        public TsysCreditProcessor(object owner, object context) : base(owner, context)
        {
            // p starts false so the first operation is not refused as busy; Ly sets it false
            // again.
            base.p = false;
        }

        /// <summary>
        /// Copies the reply fields into a new pst in one pass, taking whatever ParseResponse last
        /// stored. Store and terminal numbers, the cash-over amount, EMV data, token status,
        /// cardholder verification, UCAF and the integrity class are not carried over. Two of the
        /// setters are reached through a psG cast.
        /// </summary>
        protected internal pst BuildResponse()
        {
            pst response = new pst();

            response.U(this.GetResponseApprovalCode());
            response.l(GetResponseApprovedAmount());
            ((psG) response).d(this.GetResponseAuthSource());
            response.b(this.GetResponseAvsResult());
            response.C(this.GetResponseCode());
            response.m(GetResponseCommercialCardType());
            response.W(GetResponseCvv2Result());
            response.K(GetResponseRetrievalNumber());
            response.h(this.GetResponseAci());
            response.J(GetResponseText());
            ((psG) response).t(GetResponseDate());
            response.i(GetResponseTransactionId());
            response.F(GetResponseTransactionNumber());
            response.o(this.GetResponseTime());
            response.x(GetResponseValidationCode());
            response.n(this.GetResponseCardLevel());
            response.EU(this.GetResponseSpendQualifiedIndicator());
            return response;
        }
        public pcH GetCard()
        {
            return card;
        }

        public void SetCard(pcH value)
        {
            card = value;
        }

        public int GetPrestigiousProperty()
        {
            return prestigiousProperty;
        }

        public int GetRentalDuration()
        {
            return rentalDuration;
        }

        public string GetMitTransactionId()
        {
            return mitTransactionId.U();
        }

        public string GetIncrementalTransId()
        {
            return incrementalTransId.U();
        }

        public string GetIncrementalTransDate()
        {
            return incrementalTransDate.U();
        }

        public string GetIncrementalTransTime()
        {
            return incrementalTransTime.U();
        }

        public string GetIncrementalApprovalCode()
        {
            return incrementalApprovalCode.U();
        }

        public string GetIncrementalRetrievalNumber()
        {
            return incrementalRetrievalNumber.U();
        }

        public string GetCumulativeAmount()
        {
            return cumulativeAmount.U();
        }

        /// <summary>
        /// After the base handling, a value of 1 also sets card.L to false; any other value leaves
        /// card.L as it was. ResetForNextTransaction sets card.L back to true.
        /// </summary>
        protected internal override int ag(int value)
        {
            base.ag(value);
            if (value == 1) card.L = false;
            return 0;
        }

        /// <summary>
        /// The range is inclusive: 1 and 99 pass, 0 and 100 throw 502. Ly and
        /// ResetForNextTransaction set 1, the lowest allowed value.
        /// </summary>
        public int SetRentalDuration(int value)
        {
            if (value < 1 || value > 99)
            {
                throw new bA(502, "RentalDuration must be between 1 and 99 days.");
            }

            rentalDuration = value;
            return 0;
        }

        /// <summary>
        /// Accepts 0 to 3. In Field 8, when Oe() returns 5, 1 becomes D, 2 B, 3 S and 0 a space,
        /// each followed by H and the rental duration.
        /// </summary>
        public int SetPrestigiousProperty(int value)
        {
            if ((value < 0) || (value >= 4))
            {
                throw new bA(502, "Invalid Prestigious Property Indicator.");
            }

            prestigiousProperty = value;
            return 0;
        }

        /// <summary>
        /// These setters pass a width to Y(field, value, n) that matches what BuildMessage writes
        /// for the same field: 15 here and for the incremental transaction id, 6 for approval code,
        /// date and time, and 12 for the retrieval number and the cumulative amount. Keep each pair
        /// in step when changing either side.
        /// </summary>
        public int SetMitTransactionId(string value)
        {
            return Y(mitTransactionId, value, 15);
        }

        public int SetIncrementalTransId(string value)
        {
            return Y(incrementalTransId, value, 15);
        }

        public int SetIncrementalTransDate(string value)
        {
            return Y(incrementalTransDate, value, 6);
        }

        public int SetIncrementalTransTime(string value)
        {
            return Y(incrementalTransTime, value, 6);
        }

        public int SetIncrementalApprovalCode(string value)
        {
            return Y(incrementalApprovalCode, value, 6);
        }

        public int SetIncrementalRetrievalNumber(string value)
        {
            return Y(incrementalRetrievalNumber, value, 12);
        }

        public int SetCumulativeAmount(string value)
        {
            return Y(cumulativeAmount, value, 12);
        }

        public int SetCustomerAddress(string value)
        {
            return Y(customerAddress, value, 19);
        }

        /// <summary>
        /// The value goes to pcC.G together with the characters space and hyphen, and the result is
        /// stored with e(…, 9, 1). The width 9 matches the zip width BuildMessage uses in the
        /// cardholder block and in group 029.
        /// </summary>
        public int SetCustomerZip(string value)
        {
            Lt stripped = new Lt();
            pcA cardInfo = new pcA();

            pcc.G(stripped, value, " -");
            return e(customerZip, stripped.U(), 9, 1);
        }

        /// <summary>
        /// Sent as is in Field 7. "0" is the value Ly and ResetForNextTransaction restore, and it
        /// is also what the full aggregate falls back to when no approved amount came back.
        /// </summary>
        public int SetTransactionReference(string value)
        {
            return e(transactionReference, value, 12, 2);
        }

        /// <summary>
        /// Only a value for which Y returns 0 or 28, the 28-byte form the error text names, is
        /// stored. Empty therefore clears, and anything else throws 501 with the old value kept.
        /// </summary>
        public int SetCavv(string value)
        {
            if ((Y(value) == 0) || (Y(value) == 28))
            {
                return cavv.m(value);
            }

            throw new bA(501, "CAVV must be a 28-byte Base-64 encoded value.");
        }

        /// <summary>
        /// Three cases. Y of 0 resets the field with h(); Y of 28 stores the value and then calls
        /// xid.e(); any other value goes to Y(xid, value, 20). Group 017 later writes whatever is
        /// stored at width 40 next to the CAVV.
        /// </summary>
        public int SetXid(string value)
        {
            if (Y(value) == 0)
            {
                xid.h();
                return 0;
            }

            if (Y(value) == 28)
            {
                xid.m(value);
                xid.e();
                return 0;
            }

            return Y(xid, value, 20);
        }

        /// <summary>
        /// Only empty or a value for which Y returns 1 is kept; anything else throws 501.
        /// </summary>
        public int SetUcafIndicator(string value)
        {
            if ((Y(value) == 0) || (Y(value) == 1))
            {
                return ucafIndicator.m(value);
            }

            throw new bA(501, "Invalid value for UCAFIndicator.");
        }

        /// <summary>
        /// Accepts values for which Y is at most 32, empty included. Group 019 writes the value at
        /// width 32 after the one-wide indicator.
        /// </summary>
        public int SetUcafData(string value)
        {
            if ((Y(value) == 0) || (Y(value) <= 32))
            {
                return ucafData.m(value);
            }

            throw new bA(501, "UCAFData must be up to 32 bytes long.");
        }

        /// <summary>
        /// Accepts Y of 0 or 2. Group 072 writes it at width 2 before the indicator, and reply
        /// group 072 overwrites it with the host's first two characters.
        /// </summary>
        public int SetUcafSecurityIndicator(string value)
        {
            if ((Y(value) == 0) || (Y(value) == 2))
            {
                return ucafSecurityIndicator.m(value);
            }

            throw new bA(501, "Invalid value for UCAFSecurityIndicator.");
        }

        public int SetMessageReasonCode(string value)
        {
            return Y(this.messageReasonCode, value, 4);
        }

        public int SetPosEnvironmentIndicator(string value)
        {
            return Y(posEnvironmentIndicator, value, 1);
        }

        public int SetAci(string value)
        {
            return Y(aci, value, 1);
        }

        public virtual int SetEmvTransactionData(string value)
        {
            return 0;
        }

        public int SetCardholderId(string value)
        {
            return Y(cardholderId, value, 1);
        }

        public int SetEci(string value)
        {
            return Y(eci, value, 1);
        }

        /// <summary>
        /// The bound comes from the inherited K(value, 8). BuildCreditMessage throws 508 for a
        /// value it has no message type for, and BuildDetailAggregate throws 604 for anything other
        /// than 0, 1, 2, 3 or 6.
        /// </summary>
        public int SetTransactionType(int value)
        {
            if (!this.K(value, 8))
            {
                throw new bA(503, "Invalid value for this property.");
            }

            transactionType = value;
            return 0;
        }

        /// <summary>
        /// Accepts 0, 1 or 2. The value reaches only the detail aggregate, through AX.
        /// </summary>
        public int SetDetailGoodsIndicator(int value)
        {
            if ((value < 0) || (value >= 3))
            {
                throw new bA(503, "Invalid value for DetailGoodsIndicator.");
            }

            detailGoodsIndicator = value;
            return 0;
        }

        public int SetPurchaseIdentifier(string value)
        {
            return e(purchaseIdentifier, value, 25, 1);
        }

        public int SetAllowPartialAuths(bool value)
        {
            allowPartialAuths = value;
            return 0;
        }

        public int SetIsMerchantInitiatedTransaction(bool value)
        {
            isMerchantInitiatedTransaction = value;
            return 0;
        }

        /// <summary>
        /// A non-empty value replaces the derived source code in BuildHeader unless Ox() returns 1
        /// with OG() above 0, and with EMV data present it is sent in place of G.
        /// </summary>
        public int SetAccountDataSource(string value)
        {
            return e(accountDataSource, value, 1, 0);
        }

        public int SetCashOverAmount(string value)
        {
            return e(cashOverAmount, value, 12, 2);
        }

        public int SetChipConditionCode(string value)
        {
            return e(chipConditionCode, value, 1, 2);
        }

        public int SetCvv2Option(string value)
        {
            return e(cvv2Option, value, 2, 2);
        }

        /// <summary>
        /// The value is handed to parser.l, and the string that parser.l(tags, true) returns is
        /// what gets stored, at width 510. GetEmvData therefore returns that result, not the input.
        /// </summary>
        public int SetEmvData(string value)
        {
            int result = 0;
            pcV parser = new pcV();
            Lq tags = new Lq();

            // Allowed EMV tags.
            tags.o("DF79");
            tags.o("DF78");
            tags.o("9F40");
            tags.o("9F02");
            tags.o("9F03");
            tags.o("9F26");
            tags.o("4F");
            tags.o("9F06");
            tags.o("82");
            tags.o("9F36");
            tags.o("9F34");
            tags.o("9F27");
            tags.o("9F39");
            tags.o("9F33");
            tags.o("9F1A");
            tags.o("9F35");
            tags.o("95");
            tags.o("5F2A");
            tags.o("9A");
            tags.o("9B");
            tags.o("9F21");
            tags.o("9C");
            tags.o("9F37");
            tags.o("5F2D");
            tags.o("91");
            tags.o("5F34");
            tags.o("84");
            tags.o("9F10");
            tags.o("9F5B");
            tags.o("9F0D");
            tags.o("9F0E");
            tags.o("9F0F");
            tags.o("9F4C");
            tags.o("9F6B");
            tags.o("9F6E");
            tags.o("9F7C");
            parser.l(value);
            return e(emvData, parser.l(tags, true), 510, 0);
        }

        public int SetAlternateField1(string value)
        {
            return Y(alternateField1, value, 16);
        }

        public int SetAlternateField2(string value)
        {
            return Y(this.alternateField2, value, 16);
        }

        /// <summary>
        /// Index 0 to 11 matches the 12 slots ParsePosDataCode fills, and each slot's name is
        /// listed there. BuildMessage runs ParsePosDataCode, which calls r() and b(12) on the list,
        /// before BuildPosDataCode reads it, and may then force slot 4 to I.
        /// </summary>
        public int SetPosDataCodeValue(int index, string value)
        {
            if ((index < 0) || (index > 11))
            {
                throw new bA(508, "Invalid POSDataCode index specified.");
            }

            return posDataCodeValues.l(index, value);
        }

        /// <summary>
        /// Stored unchecked. ParsePosDataCode later splits it on ';' into name=value pairs,
        /// requires value.W() of 1 for each value and one of its twelve known names for each name,
        /// and throws 511 otherwise.
        /// </summary>
        public int SetPosDataCode(string value)
        {
            return this.posDataCode.m(value);
        }

        /// <summary>
        /// Index 0 to 8 matches the nine names in ParseAmexCnpData, from CustomerEmail at 0 to
        /// CustomerIIDigits at 8.
        /// </summary>
        public int SetAmexCnpValue(int index, string value)
        {
            if ((index < 0) || (index > 8))
            {
                throw new bA(508, "Invalid AmexCNPInternetPhoneData index specified.");
            }

            return amexCnpValues.l(index, value);
        }

        /// <summary>
        /// Stored as a raw '|'-separated name=value string. It is sent in group 028 only for card
        /// type 3, after ParseAmexCnpData has moved each value into its slot.
        /// </summary>
        public int SetAmexCnpInternetPhoneData(string value)
        {
            return this.amexCnpInternetPhoneData.m(value);
        }

        /// <summary>
        /// Index 0 to 12 follows ParseAmexAirlineData: 0 departure date, 1 passenger name, 2 card
        /// member name, 3 origin, 4 destination, 5 number of cities, 6 routing cities, 7 number of
        /// carriers, 8 carriers, 9 fare basis, 10 number of passengers, 11 e-ticket, 12 reservation
        /// code.
        /// </summary>
        public int SetAmexAirlineValue(int index, string value)
        {
            if ((index < 0) || (index > 12))
            {
                throw new bA(508, "Invalid AmexPassengerAirlineTransport index specified.");
            }

            return amexAirlineValues.l(index, value);
        }

        public int SetAmexAirlinePassengerData(string value)
        {
            return this.amexAirlinePassengerData.m(value);
        }

        /// <summary>
        /// Index 0, the product code slot, is the only one accepted.
        /// </summary>
        public int SetAmexGoodsValue(int index, string value)
        {
            if ((index < 0) || (index > 0))
            {
                throw new bA(508, "Invalid AmexCPGoodsSoldData index specified.");
            }

            return amexGoodsValues.l(index, value);
        }

        public int SetAmexCpGoodsSoldData(string value)
        {
            return amexCpGoodsSoldData.m(value);
        }

        public int SetHeartlandDeviceId(string value)
        {
            return heartlandDeviceId.m(value);
        }

        public int SetUseConfirmationRequest(bool value)
        {
            useConfirmationRequest = value;
            return 0;
        }

        public int SetCommercialCard(bool value)
        {
            commercialCard = value;
            return 0;
        }

        public int SetExtendedFormat(bool value)
        {
            extendedFormat = value;
            // The flag is mirrored into the inherited q() as 7 or 4; ResetForNextTransaction later
            // overrides q() with 4 or 1 regardless of it.
            if (extendedFormat) q(7);
            else q(4);
            return 0;
        }

        public int SetPinVerified(bool value)
        {
            pinVerified = value;
            return 0;
        }

        public int SetIsExistingDebtPayment(bool value)
        {
            isExistingDebtPayment = value;
            return 0;
        }

        public int SetCardPresentMode(bool value)
        {
            cardPresentMode = value;
            return 0;
        }

        public int SetSendG3v072(bool value)
        {
            sendG3v072 = value;
            return 0;
        }

        public int SetSendExtendedAvs(bool value)
        {
            sendExtendedAvs = value;
            return 0;
        }

        /// <summary>
        /// A value with Y above 10 throws 593. ActivateTerminal writes the stored code as the first
        /// field after the TA header.
        /// </summary>
        public int SetAuthenticationCode(string value)
        {
            if (Y(value) > 10) throw new bA(593, "AuthenticationCode must be less than 10 characters long.");
            return this.authenticationCode.m(value);
        }

        public int SetTsysEtb(string value)
        {
            return tsysEtb.m(value);
        }

        public int SetRequestToken(bool value)
        {
            requestToken = value;
            return 0;
        }

        public int SetToken(string value)
        {
            return this.token.m(value);
        }

        public int SetSurchargeAmount(string value)
        {
            return SetSurchargeField(surchargeAmount, value);
        }

        /// <summary>
        /// A value with Y above 11 throws 593. BuildDetailAggregate and group 066 both pass it to
        /// bwt.I with 11 and '0'.
        /// </summary>
        public int SetPfIdentifier(string value)
        {
            if (Y(value) > 11) throw new bA(593, "Maximum length of PFIdentifier is 11 characters.");
            return this.pfIdentifier.m(value);
        }

        public int SetDomainServer(string value)
        {
            return this.domainServer.m(value);
        }

        public int SetMobileDeviceType(string value)
        {
            return this.mobileDeviceType.m(value);
        }

        /// <summary>
        /// Both length bounds are inclusive, so empty throws 593 and only Ly clears the field.
        /// Group 066 is sent for card type 2 whenever it is non-empty.
        /// </summary>
        public int SetPfNameSubMerchantName(string value)
        {
            if ((Y(value) < 3) || (Y(value) > 25))
                throw new bA(593, "The allowed length of PFNameSubMerchantName is 3-25 characters.");
            return this.pfNameSubMerchantName.m(value);
        }

        public int SetPfSubMerchantIdentifier(string value)
        {
            if (Y(value) > 15) throw new bA(593, "Maximum length of PFSubMerchantIdentifier is 15 characters.");
            return pfSubMerchantIdentifier.m(value);
        }

        public int SetPfSubMerchantCity(string value)
        {
            if (Y(value) > 13) throw new bA(593, "Maximum length of PFSubMerchantCity is 13 characters.");
            return this.pfSubMerchantCity.m(value);
        }

        /// <summary>
        /// Exactly 2 for the state and, in the next setter, exactly 3 for the country; empty is
        /// rejected by both.
        /// </summary>
        public int SetPfSubMerchantState(string value)
        {
            if (Y(value) != 2) throw new bA(593, "The allowed length of PFSubMerchantState is 2 characters.");
            return pfSubMerchantState.m(value);
        }

        public int SetPfSubMerchantCountry(string value)
        {
            if (Y(value) != 3) throw new bA(593, "The allowed length of PFSubMerchantCountry is 3 characters.");
            return this.pfSubMerchantCountry.m(value);
        }

        /// <summary>
        /// Y from 5 to 9 inclusive; empty throws 593.
        /// </summary>
        public int SetPfSubMerchantPostalCode(string value)
        {
            if (Y(value) < 5 || Y(value) > 9) throw new bA(593, "The allowed length of PFSubMerchantPostalCode is 5-9 characters.");
            return this.pfSubMerchantPostalCode.m(value);
        }

        public int SetAuthorizationIndicator(string value)
        {
            return authorizationIndicator.m(value);
        }

        public int SetLaneId(string value)
        {
            return laneId.m(value);
        }

        public int SetRetailDepartmentName(string value)
        {
            return this.retailDepartmentName.m(value);
        }

        /// <summary>
        /// Empty is rejected, so only Ly returns the field to empty. While it is set, card type 3
        /// requests must carry the full location detail checked in group 063.
        /// </summary>
        public int SetMerchantSellerId(string value)
        {
            if (Y(value) <= 0 || Y(value) > 20) throw new bA(501, "MerchantSellerID must be up to 20 bytes long.");
            return merchantSellerId.m(value);
        }

        /// <summary>
        /// Empty is rejected here too. Group 063 requires the name, and the aggregate uses it as
        /// the location name when card type 3 has a merchant seller id.
        /// </summary>
        public int SetAmexAggregatorName(string value)
        {
            if (Y(value) <= 0 || Y(value) > 20) throw new bA(501, "AmexAggregatorName must be up to 20 bytes long.");
            return amexAggregatorName.m(value);
        }

        /// <summary>
        /// Only the two values the error text names pass, so empty is rejected. Group 078 writes
        /// the value before the directory server transaction id when Ox() returns 0.
        /// </summary>
        public int SetProgramProtocol(string value)
        {
            if (J(value, "1") != 0 && J(value, "2") != 0) throw new bA(501, "ProgramProtocol must be 1 for 3DS 1.0 or 2 for 3DS 2.0. No other values are allowed");
            return programProtocol.m(value);
        }

        /// <summary>
        /// Y from 1 to 36; empty throws 501, so only Ly clears the field.
        /// </summary>
        public int SetDirectoryServerTxnId(string value)
        {
            if (Y(value) <= 0 || Y(value) > 36) throw new bA(501, "DirectoryServerTxnID must be up to 36 bytes long.");
            return this.directoryServerTxnId.m(value);
        }

        /// <summary>
        /// Y must be 0 or 11, so empty is allowed and clears the field. A set value is sent as
        /// group 062 unless the Heartland device id branch takes that group.
        /// </summary>
        public int SetTokenRequestorId(string value)
        {
            if (Y(value) != 0 && Y(value) != 11) throw new bA(593, "The allowed length of TokenRequestorID is 11 characters.");
            return this.tokenRequestorId.m(value);
        }

        public int SetLocationDetailName(string value)
        {
            return this.locationDetailName.m(value);
        }

        public int SetLocationDetailAddress(string value)
        {
            return this.locationDetailAddress.m(value);
        }

        /// <summary>
        /// Y must be exactly 10, so empty throws 501; group 063 writes the value as is.
        /// </summary>
        public int SetLocationDetailPhone(string value)
        {
            if (Y(value) <= 0 || Y(value) != 10) throw new bA(501, "LocationDetailPhone must be 10 bytes long.");
            return locationDetailPhone.m(value);
        }

        /// <summary>
        /// Y from 1 to 20; empty throws 501, so only Ly clears the field.
        /// </summary>
        public int SetLocationDetailEmail(string value)
        {
            if (Y(value) <= 0 || Y(value) > 20) throw new bA(501, "LocationDetailEmail must be up to 20 bytes long.");
            return this.locationDetailEmail.m(value);
        }

        public int SetLocationDetailCity(string value)
        {
            return locationDetailCity.m(value);
        }

        public int SetLocationDetailRegion(string value)
        {
            return locationDetailRegion.m(value);
        }

        public int SetLocationDetailCountry(string value)
        {
            return this.locationDetailCountry.m(value);
        }

        public int SetLocationDetailPostal(string value)
        {
            return locationDetailPostal.m(value);
        }

        /// <summary>
        /// After the base handling, card.r receives true for any positive value and false for zero
        /// or below.
        /// </summary>
        protected internal override int aw(int value)
        {
            base.aw(value);
            if (value > 0) card.r(true);
            else card.r(false);
            return 0;
        }

        /// <summary>
        /// The checks run in order: Y of 8, ng(value), then the four two-character parts taken with
        /// bH.s at 0, 2, 4 and 6 and read through x(). With the YYYYMMDD layout the error text
        /// names, the first pair must be at least 20, the month 1 to 12 and the day 1 to 31. A
        /// passing value lands in airline slot 0.
        /// </summary>
        public int SetDepartureDate(string value)
        {
            int part;

            if (Y(value) != 8) throw new bA(593, "DepartureDate must be formatted YYYYMMDD.");
            if (ng(value) == false) throw new bA(593, "Invalid DepartureDate.");
            part = x(bH.s(value, 0, 2));
            if (part < 20) throw new bA(593, "Invalid DepartureDate.");
            part = x(bH.s(value, 2, 4));
            if (part < 0 || part > 99) throw new bA(593, "Invalid DepartureDate.");
            part = x(bH.s(value, 4, 6));
            if (part < 1 || part > 12) throw new bA(593, "Invalid DepartureDate.");
            part = x(bH.s(value, 6, 8));
            if (part < 1 || part > 31) throw new bA(593, "Invalid DepartureDate.");
            return SetAmexAirlineValue(0, value);
        }

        /// <summary>
        /// A value whose Y is below padLength goes through formatter.I with spaces and padLength;
        /// any other value goes through formatter.v with maxLength. ParseAmexAirlineData uses 23
        /// and 40 for both the passenger name and the card member name.
        /// </summary>
        public int SetAmexAirlineName(int padLength, int maxLength, int index, string value)
        {
            pcc formatter = new pcc();
            mq formatted = new mq();

            if (Y(value) < padLength)
            {
                formatter.I(formatted, value, padLength, ' ', 1);
            }
            else
            {
                formatter.v(formatted, value, maxLength);
            }

            return SetAmexAirlineValue(index, formatted.F());
        }

        /// <summary>
        /// The value is lower-cased and trimmed first, so "YES" and " true " are accepted, and a
        /// null value throws NullReferenceException from ToLower. Accepted values map to E or a
        /// single space in slot 11; BuildAmexAirlineData writes that slot at width 1.
        /// </summary>
        public int SetETicket(string value)
        {
            string normalized = value.ToLower().Trim();
            if (normalized.Equals("1") || normalized.Equals("yes") || normalized.Equals("true"))
            {
                return SetAmexAirlineValue(11, "E");
            }
            else if (normalized.Equals("0") || normalized.Equals("no") || normalized.Equals("false"))
            {
                return SetAmexAirlineValue(11, " ");
            }
            else
            {
                throw new bA(593, "Invalid value of \"ETicket\"");
            }
        }

        /// <summary>
        /// Splits the list on '/' and checks it against expectedCount (the NumberOfCities or
        /// NumberOfAirlineCarriers slot) and maxCount (10 for cities, 9 for carriers). A non-empty
        /// list with an expectedCount of 0 throws first, then the token count must equal
        /// expectedCount and must not exceed maxCount.
        /// </summary>
        public int SetAmexAirlineList(int index, string value, int expectedCount, int maxCount)
        {
            int count = 0;
            Lt item = new Lt();
            mq formatted = new mq();
            pcc formatter = new pcc();
            mm tokenizer = new mm();

            tokenizer.Y(value, "/");
            tokenizer.U(true);
            if (Y(value) > 0 && expectedCount == 0) throw new bA(593, "You must set the NumberOfCities or NumberOfAirlineCarriers to match the RoutingCities and AirlineCarriers respectively");
            if (tokenizer.i() > maxCount || tokenizer.i() != expectedCount) throw new bA(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
            // Each item is checked against both limits before use, then passed to formatter.I with
            // width 5 and spaces, and a '/' follows every item except the last. For expectedCount
            // 3 and "AAA/BBB/CCC", three width-5 items are joined by two slashes. Routing cities
            // (index 6) need Y of at least 3 per item; carriers only have the upper bound of 5.
            while (tokenizer.m())
            {
                if (count == maxCount || count == expectedCount) throw new bA(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
                item.m(tokenizer.W());
                if (Y(item.U()) > 5) throw new bA(593, "RoutingCities or AirlineCarriers is not valid.");
                if (index == 6 && Y(item.U()) < 3) throw new bA(593, "RoutingCities is not valid.");
                formatter.I(formatted, item.U(), 5, ' ', 1);
                count++;
                if (count < expectedCount) formatted.i('/');
            }
            if (count != expectedCount) throw new bA(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
            return SetAmexAirlineValue(index, formatted.F());
        }

        public string GetCustomerAddress()
        {
            return customerAddress.U();
        }

        public string GetCustomerZip()
        {
            return customerZip.U();
        }

        public string GetAci()
        {
            return aci.U();
        }

        public string GetCardholderId()
        {
            return cardholderId.U();
        }

        public int GetTransactionType()
        {
            return transactionType;
        }

        public string GetTransactionReference()
        {
            return transactionReference.U();
        }

        public string GetCavv()
        {
            return cavv.U();
        }

        public string GetEci()
        {
            return eci.U();
        }

        public string GetXid()
        {
            return xid.U();
        }

        public string GetUcafIndicator()
        {
            return ucafIndicator.U();
        }

        public string GetUcafData()
        {
            return ucafData.U();
        }

        public string GetUcafSecurityIndicator()
        {
            return ucafSecurityIndicator.U();
        }

        public string GetMessageReasonCode()
        {
            return this.messageReasonCode.U();
        }

        public string GetPosEnvironmentIndicator()
        {
            return posEnvironmentIndicator.U();
        }

        public int GetDetailGoodsIndicator()
        {
            return detailGoodsIndicator;
        }

        public string GetPurchaseIdentifier()
        {
            return purchaseIdentifier.U();
        }

        public bool GetAllowPartialAuths()
        {
            return allowPartialAuths;
        }

        public bool GetIsMerchantInitiatedTransaction()
        {
            return isMerchantInitiatedTransaction;
        }

        public string GetAccountDataSource()
        {
            return accountDataSource.U();
        }

        public string GetCashOverAmount()
        {
            return this.cashOverAmount.U();
        }

        public string GetChipConditionCode()
        {
            return chipConditionCode.U();
        }

        public string GetCvv2Option()
        {
            return cvv2Option.U();
        }

        public string GetEmvData()
        {
            return emvData.U();
        }

        public string GetAlternateField1()
        {
            return alternateField1.U();
        }

        public string GetAlternateField2()
        {
            return this.alternateField2.U();
        }

        public string GetPosDataCodeValue(int index)
        {
            if (index < 0 || index > 11)
            {
                throw new bA(508, "Invalid POSDataCode index specified.");
            }

            return posDataCodeValues.r(index);
        }

        /// <summary>
        /// Throws 508 unless the list reports 12 entries, then hands each entry to buffer.G in
        /// index order and returns buffer.F(). With the defaults ParsePosDataCode writes, the
        /// entries in order are 0,9,9,9,9,9,0,9,9,0,0,1, and a CardInputCap of 5 changes only the
        /// first. Group 027 writes the result at width 12.
        /// </summary>
        public string BuildPosDataCode()
        {
            this.buffer.W();

            if (posDataCodeValues.N() != 12)
            {
                throw new bA(508, "Invalid POSDataCode length.");
            }

            int index;
            for (index = 0; index < posDataCodeValues.N(); index++)
            {
                this.buffer.G(posDataCodeValues.r(index));
            }

            return this.buffer.F();
        }

        public string GetPosDataCode()
        {
            return this.posDataCode.U();
        }

        /// <summary>
        /// Starts with AX and ITD, then writes the nine slots in order. Slots 0 to 5 each get a
        /// three-character tag, a two-wide value from bwt.d of Y(value), then the value. Slots 6, 7
        /// and 8 (CustomerIP, CustomerANI, CustomerIIDigits) get no tag and go through bwt.I with
        /// '0' at widths 15, 10 and 2.
        /// </summary>
        public string BuildAmexCnpData()
        {
            this.buffer.W();

            if (amexCnpValues.N() != 9)
            {
                throw new bA(508, "Invalid AmexCNPITD length.");
            }

            this.buffer.G("AX");
            this.buffer.G("ITD");
            for (int index = 0; index < amexCnpValues.N(); index++)
            {
                if (index == 6)
                {
                    bwt.I(this.buffer, amexCnpValues.r(index), 15, '0', 2);
                }
                else if (index == 7)
                {
                    bwt.I(this.buffer, amexCnpValues.r(index), 10, '0', 2);
                }
                else if (index == 8)
                {
                    bwt.I(this.buffer, amexCnpValues.r(index), 2, '0', 2);
                }
                else
                {
                    if (index == 0)
                    {
                        this.buffer.G("CE ");
                    }
                    else if (index == 1)
                    {
                        this.buffer.G("CH ");
                    }
                    else if (index == 2)
                    {
                        this.buffer.G("HBT");
                    }
                    else if (index == 3)
                    {
                        this.buffer.G("STC");
                    }
                    else if (index == 4)
                    {
                        this.buffer.G("SM ");
                    }
                    else if (index == 5)
                    {
                        this.buffer.G("MPS");
                    }
                    
                    bwt.d(this.buffer, Y(amexCnpValues.r(index)), 2);                    
                    this.buffer.G(amexCnpValues.r(index));
                }
            }

            return this.buffer.F();
        }

        public string GetAmexCnpInternetPhoneData()
        {
            return this.amexCnpInternetPhoneData.U();
        }

        /// <summary>
        /// Starts with AX and APD. Before each list, the RTG and ALC tags carry 2 plus Y of the
        /// list (slot 6 or 8); the 2 covers the two-wide count written right after the tag. For
        /// three width-5 cities joined by two slashes, Y of the list would be 17 and the written
        /// value 19. The list itself follows as the next slot.
        /// </summary>
        public string BuildAmexAirlineData()
        {
            this.buffer.W();

            if (amexAirlineValues.N() != 13)
            {
                throw new bA(508, "Invalid AmexAirlinePassengerData length.");
            }

            int citiesLength = Y(amexAirlineValues.r(6));
            int carriersLength = Y(amexAirlineValues.r(8));
            this.buffer.G("AX");
            this.buffer.G("APD");
            for (int index = 0; index < amexAirlineValues.N(); index++)
            {
                if (index == 5)
                {
                    this.buffer.G("RTG");
                    bwt.d(this.buffer, 2 + citiesLength, 2);
                    bwt.A(this.buffer, amexAirlineValues.r(index), 2);
                }
                else if (index == 6)
                {
                    this.buffer.G(amexAirlineValues.r(index));
                }
                else if (index == 7)
                {
                    this.buffer.G("ALC");
                    bwt.d(this.buffer, 2 + carriersLength, 2);
                    bwt.A(this.buffer, amexAirlineValues.r(index), 2);
                }
                else if (index == 8)
                {
                    this.buffer.G(amexAirlineValues.r(index));
                }
                else
                {
                    // Slot 0, the departure date, has no tag. Origin and destination are
                    // space-filled to 5, fare basis is written at width 24, the e-ticket flag at
                    // width 1, and the name and reservation slots get APN, "CN " or RES plus a
                    // two-wide value before the text.
                    if (index == 0)
                    {
                        bwt.J(this.buffer, amexAirlineValues.r(index));
                    }
                    else if (index == 3)
                    {
                        bwt.I(this.buffer, amexAirlineValues.r(index), 5, ' ', 1);
                    }
                    else if (index == 4)
                    {
                        bwt.I(this.buffer, amexAirlineValues.r(index), 5, ' ', 1);
                    }
                    else if (index == 9)
                    {
                        bwt.v(this.buffer, amexAirlineValues.r(index), 24);
                    }
                    else if (index == 10)
                    {
                        // An empty passenger count is written back as "001" before it is read, so
                        // the slot keeps that value after the build.
                        if (Y(amexAirlineValues.r(index)) == 0) SetAmexAirlineValue(10, "001");
                        bwt.A(this.buffer, amexAirlineValues.r(index), 3);
                    }
                    else if (index == 11)
                    {
                        bwt.v(this.buffer, amexAirlineValues.r(index), 1);
                    }
                    else
                    {
                        if (index == 1)
                        {
                            this.buffer.G("APN");
                        }
                        else if (index == 2)
                        {
                            this.buffer.G("CN ");
                        }
                        else if (index == 12)
                        {
                            this.buffer.G("RES");
                        }
                        
                        bwt.d(this.buffer, Y(amexAirlineValues.r(index)), 2);                        
                        this.buffer.G(amexAirlineValues.r(index));
                    }
                }
            }

            return this.buffer.F();
        }

        public string GetAmexAirlinePassengerData()
        {
            return this.amexAirlinePassengerData.U();
        }

        /// <summary>
        /// Starts with AX, CPD and 01, then the GS tag, a two-wide value from bwt.d of Y of the
        /// product code, and the code itself.
        /// </summary>
        public string BuildAmexGoodsData()
        {
            this.buffer.W();

            if (amexGoodsValues.N() != 1)
            {
                throw new bA(508, "Invalid AmexCPGoodsSoldData length.");
            }

            this.buffer.G("AX");
            this.buffer.G("CPD");
            this.buffer.G("01");
            for (int index = 0; index < amexGoodsValues.N(); index++)
            {
                if (index == 0)
                {
                    this.buffer.G("GS ");
                    bwt.d(this.buffer, Y(amexGoodsValues.r(index)), 2);
                    this.buffer.G(amexGoodsValues.r(index));
                }
            }

            return this.buffer.F();
        }

        public string GetAmexCpGoodsSoldData()
        {
            return amexCpGoodsSoldData.U();
        }

        public string GetHeartlandDeviceId()
        {
            return heartlandDeviceId.U();
        }

        public bool GetUseConfirmationRequest()
        {
            return useConfirmationRequest;
        }

        public bool GetCommercialCard()
        {
            return commercialCard;
        }

        public bool GetExtendedFormat()
        {
            return extendedFormat;
        }

        public bool GetPinVerified()
        {
            return pinVerified;
        }

        public bool GetIsExistingDebtPayment()
        {
            return isExistingDebtPayment;
        }

        public bool GetSendG3v072()
        {
            return sendG3v072;
        }

        public bool GetSendExtendedAvs()
        {
            return sendExtendedAvs;
        }

        public string GetAuthenticationCode()
        {
            return this.authenticationCode.U();
        }

        public string GetTsysEtb()
        {
            return tsysEtb.U();
        }

        public bool GetRequestToken()
        {
            return requestToken;
        }

        public string GetToken()
        {
            return this.token.U();
        }

        public string GetSurchargeAmount()
        {
            return surchargeAmount.U();
        }

        public string GetPfIdentifier()
        {
            return this.pfIdentifier.U();
        }

        public string GetMobileDeviceType()
        {
            return this.mobileDeviceType.U();
        }

        public string GetDomainServer()
        {
            return this.domainServer.U();
        }

        public string GetPfNameSubMerchantName()
        {
            return this.pfNameSubMerchantName.U();
        }

        public string GetPfSubMerchantIdentifier()
        {
            return pfSubMerchantIdentifier.U();
        }

        public string GetPfSubMerchantCity()
        {
            return this.pfSubMerchantCity.U();
        }

        public string GetPfSubMerchantState()
        {
            return pfSubMerchantState.U();
        }

        public string GetPfSubMerchantCountry()
        {
            return this.pfSubMerchantCountry.U();
        }

        public string GetPfSubMerchantPostalCode()
        {
            return this.pfSubMerchantPostalCode.U();
        }

        public string GetAuthorizationIndicator()
        {
            return authorizationIndicator.U();
        }

        public string GetLaneId()
        {
            return laneId.U();
        }

        public string GetRetailDepartmentName()
        {
            return this.retailDepartmentName.U();
        }

        public string GetMerchantSellerId()
        {
            return merchantSellerId.U();
        }

        public string GetAmexAggregatorName()
        {
            return amexAggregatorName.U();
        }

        public string GetLocationDetailName()
        {
            return this.locationDetailName.U();
        }

        public string GetLocationDetailAddress()
        {
            return this.locationDetailAddress.U();
        }

        public string GetLocationDetailPhone()
        {
            return locationDetailPhone.U();
        }

        public string GetLocationDetailEmail()
        {
            return this.locationDetailEmail.U();
        }

        public string GetLocationDetailCity()
        {
            return locationDetailCity.U();
        }

        public string GetLocationDetailRegion()
        {
            return locationDetailRegion.U();
        }

        public string GetLocationDetailCountry()
        {
            return this.locationDetailCountry.U();
        }

        public string GetLocationDetailPostal()
        {
            return locationDetailPostal.U();
        }

        public string GetProgramProtocol()
        {
            return programProtocol.U();
        }

        public string GetDirectoryServerTxnId()
        {
            return this.directoryServerTxnId.U();
        }

        public string GetTokenRequestorId()
        {
            return this.tokenRequestorId.U();
        }

        /// <summary>
        /// Both paths fill a psf and render it with tr. When interleaved and a reply's transaction
        /// number is present, the aggregate stored at send time is the base, reply values are laid
        /// over it, and the result goes to interleavedAggregate; otherwise a full aggregate is
        /// built into detailAggregate. SendInterleaved calls this right after Authorize's
        /// ClearResponse, so on that path the reply number is still empty and the full path runs.
        /// </summary>
        public virtual string BuildDetailAggregate()
        {
            this.detailAggregate.h();
            this.interleavedAggregate.h();

            psf aggregate = new psf();
            Lt extraData = new Lt();

            // Extra data entries are added in a fixed order (MDE, MDO, SQI, ESI, PEI, TSI, SID,
            // TIC, PFI, SMI, PGP, DTI, TRI), each only when its source is non-empty, and each ends
            // with ';'. A mobile device type of 3 and nothing else gives "MDE=3;". SQI, ESI and
            // TIC come from reply groups 061, 072 and 074, so they appear only after a reply has
            // been parsed.
            if (Y(this.GetMobileDeviceType()) > 0)
            {
                extraData.Q("MDE=");
                extraData.Q(this.GetMobileDeviceType());
                extraData.Q(";");
            }

            if (Y(GetDomainServer()) > 0)
            {
                extraData.Q("MDO=");
                extraData.Q(GetDomainServer());
                extraData.Q(";");
            }

            if (Y(GetResponseSpendQualifiedIndicator()) > 0)
            {
                extraData.Q("SQI=");
                extraData.Q(GetResponseSpendQualifiedIndicator());
                extraData.Q(";");
            }

            if (Y(GetResponseUcaf()) > 0)
            {
                extraData.Q("ESI=");
                extraData.Q(GetResponseUcaf());
                extraData.Q(";");
            }

            if ((GetCardType(card) == 1 || GetCardType(card) == 7) && Y(this.GetPosEnvironmentIndicator()) > 0)
            {
                extraData.Q("PEI=");
                extraData.Q(GetPosEnvironmentIndicator());
                extraData.Q(";");
            }

            if ((GetCardType(card) == 1 || GetCardType(card) == 7) && Y(GetMessageReasonCode()) > 0)
            {
            	extraData.Q("TSI=I");
                extraData.Q(";");
            }

            if (GetCardType(card) == 3 && Y(GetMerchantSellerId()) > 0)
            {
                extraData.Q("SID=");
                extraData.Q(GetMerchantSellerId());
                extraData.Q(";");
            }

            if (Y(this.GetResponseTransactionIntegrityClass()) > 0)
            {
                extraData.Q("TIC=");
                extraData.Q(GetResponseTransactionIntegrityClass());
                extraData.Q(";");
            }

            // PFI and SMI are passed to bwt.I with '0' at widths 11 and 15 through the shared
            // buffer. Each one throws 593 when the other is missing, so an aggregate cannot carry
            // only one of them.
            if (Y(GetPfIdentifier()) > 0)
            {
                extraData.Q("PFI=");
                this.buffer.W();
                bwt.I(this.buffer, GetPfIdentifier(), 11, '0', 2);
                extraData.Q(this.buffer.F());
                extraData.Q(";");

                if (Y(GetPfSubMerchantIdentifier()) == 0) throw new bA(593, "Missing required PFSubMerchantIdentifier field.");
            }

            if (Y(GetPfSubMerchantIdentifier()) > 0)
            {
                extraData.Q("SMI=");
                this.buffer.W();
                bwt.I(this.buffer, GetPfSubMerchantIdentifier(), 15, '0', 2);
                extraData.Q(this.buffer.F());
                extraData.Q(";");

                if (Y(GetPfIdentifier()) == 0) throw new bA(593, "Missing required PFIdentifier field.");
            }

            if (Y(GetProgramProtocol()) > 0)
            {
                extraData.Q("PGP=");
                extraData.Q(GetProgramProtocol());
                extraData.Q(";");
            }

            if (Y(GetDirectoryServerTxnId()) > 0)
            {
                extraData.Q("DTI=");
                extraData.Q(GetDirectoryServerTxnId());
                extraData.Q(";");
            }

            if (Y(this.GetTokenRequestorId()) > 0)
            {
                extraData.Q("TRI=");
                extraData.Q(this.GetTokenRequestorId());
                extraData.Q(";");
            }

            // Looks up the pending record whose number equals the reply's transaction number.
            // ReadInterleavedResponses calls y(...) before RemovePending, so the record can still
            // be found while y runs; once it has been removed, interleavedAggregate stays as h()
            // left it.
            if (interleaved && Y(responseTransactionNumber.U()) > 0)
            {
                int index;
                for (index = 0; index < pendingResponses.n(); index++)
                {
                    psm pending = (psm)pendingResponses.Y(index);

                    if (responseTransactionNumber.Y() == pending.d())
                    {
                        this.interleavedAggregate.m(pending.b());
                        break;
                    }
                }
                
                // The stored aggregate is loaded first, and every later setter overlays a reply
                // value on it. The approved amount goes to three slots and only when non-empty, so
                // the amounts from send time survive a reply that carries none.
                aggregate.tP(this.interleavedAggregate.U());

                if (Y(GetResponseApprovedAmount()) > 0)
                {
                    aggregate.dG(GetResponseApprovedAmount());
                    aggregate.dI(GetResponseApprovedAmount());
                    aggregate.AJ(GetResponseApprovedAmount());
                }

                aggregate.AP(GetResponseCashOverAmount());
                aggregate.dy(this.GetResponseAci());
                aggregate.dz(this.GetResponseApprovalCode());
                aggregate.AO(GetResponseAuthSource());
                aggregate.Ad(GetResponseAvsResult());
                aggregate.AA(GetResponseCode());
                aggregate.Ac(GetResponseDate());
                aggregate.At(this.GetResponseTime());
                aggregate.AL(GetResponseTransactionId());
                aggregate.AH(GetResponseValidationCode());
                aggregate.A(GetResponseCardLevel());
                aggregate.du(GetResponseRetrievalNumber());
                aggregate.tw(GetToken());
                aggregate.tb(GetEmvData());
                aggregate.cX(isExistingDebtPayment);
                aggregate.Lv(extraData.U());

                // UCAF values reach the aggregate only for card type 2; after a reply they hold
                // what group 072 returned.
                if (GetCardType(card) == 2 && Y(this.GetUcafIndicator()) > 0)
                {
                    aggregate.AK(GetUcafIndicator());
                }

                if (GetCardType(card) == 2 && Y(this.GetUcafSecurityIndicator()) > 0)
                {
                    aggregate.Aw(GetUcafSecurityIndicator());
                }

                aggregate.tr(interleavedAggregate);
                return interleavedAggregate.U();
            }

            // Maps the transaction type to the aggregate's db code: 1 and 3 give 1, 0 and 2 give
            // 0, 6 gives 29. Anything else throws 604 before any card data is read.
            switch (transactionType)
            {
                case 1:
                case 3:
                    aggregate.db(1);
                    break;
                case 0:
                case 2:
                    aggregate.db(0);
                    break;
                case 6:
                    aggregate.db(29);
                    break;
                default:
                    throw new bA(604, "Cannot generate a detail aggregate for this transaction type.");
            }
            
            // Falls back to the transaction reference when the reply has no approved amount. After
            // Ly, with no reply, the amount slots receive "0".
            Lt approvedAmount = new Lt();
            approvedAmount.m(GetResponseApprovedAmount());
            if (approvedAmount.W() == 0)
            {
                approvedAmount.m(GetTransactionReference());
            }
            
            // Request options and reply values are copied one by one. AF, dr, dP and dJ always get
            // the fixed "", 0, 0 and false, and the POS data code is rebuilt here with
            // BuildPosDataCode, which throws 508 if the slot list does not report 12 entries.
            aggregate.cd(Ox());
            aggregate.Ab(card.b());
            aggregate.AE(GetAccountDataSource());
            aggregate.dG(approvedAmount.U());
            aggregate.Av(this.GetCardholderId());

            aggregate.AP(this.GetResponseCashOverAmount());
            aggregate.Aq(GetEci());
            aggregate.AX(GetDetailGoodsIndicator());
            aggregate.AF("");
            aggregate.dX(this.Oe());
            aggregate.dr(0);
            aggregate.dP(0);
            aggregate.Au(GetAci());
            aggregate.dy(this.GetResponseAci());
            aggregate.dz(GetResponseApprovalCode());
            aggregate.AO(GetResponseAuthSource());
            aggregate.Ad(GetResponseAvsResult());
            aggregate.AA(GetResponseCode());
            aggregate.dI(approvedAmount.U());
            aggregate.AJ(approvedAmount.U());
            aggregate.Ac(GetResponseDate());
            aggregate.At(this.GetResponseTime());
            aggregate.AL(GetResponseTransactionId());
            aggregate.ds(this.OC());
            aggregate.At(this.GetResponseTime());
            aggregate.AH(GetResponseValidationCode());
            aggregate.dJ(false);
            aggregate.dN(GetPurchaseIdentifier());
            aggregate.A(GetResponseCardLevel());
            aggregate.du(GetResponseRetrievalNumber());
            aggregate.cA(OG());
            aggregate.dK(GetPrestigiousProperty());
            aggregate.dw(GetRentalDuration());
            aggregate.cL(this.GetCommercialCard());
            aggregate.ct(GetPinVerified());
            aggregate.cX(GetIsExistingDebtPayment());
            aggregate.cH(BuildPosDataCode());
            aggregate.t(GetAllowPartialAuths());
            aggregate.tb(GetEmvData());
            aggregate.tK(GetTsysEtb());
            aggregate.tw(GetToken());
            aggregate.Ar(GetSurchargeAmount());
            aggregate.cM(GetRetailDepartmentName());
            aggregate.Lv(extraData.U());

            // Sub-merchant details replace the location detail only for card type 2 with both
            // facilitator identifiers set, and then each one is copied only when non-empty.
            if (GetCardType(card) == 2 && Y(GetPfIdentifier()) > 0 && Y(this.GetPfSubMerchantIdentifier()) > 0)
            {
                if (Y(GetPfNameSubMerchantName()) > 0)
                {
                    aggregate.cb(GetPfNameSubMerchantName());
                }

                if (Y(this.GetPfSubMerchantCity()) > 0)
                {
                    aggregate.cN(GetPfSubMerchantCity());
                }

                if (Y(GetPfSubMerchantState()) > 0)
                {
                    aggregate.cy(GetPfSubMerchantState());
                }

                if (Y(GetPfSubMerchantCountry()) > 0)
                {
                    aggregate.cz(GetPfSubMerchantCountry());
                }

                if (Y(this.GetPfSubMerchantPostalCode()) > 0)
                {
                    aggregate.Ld(GetPfSubMerchantPostalCode());
                }

            }
            else
            {
                // In the location branch, card type 3 with a merchant seller id uses the
                // aggregator name as cb; every other card uses the location name.
                if (GetCardType(card) == 3 && Y(GetMerchantSellerId()) > 0)
                {
                    aggregate.cb(this.GetAmexAggregatorName());
                }
                else
                {
                    aggregate.cb(this.GetLocationDetailName());
                }

                aggregate.cI(GetLocationDetailAddress());
                aggregate.cs(this.GetLocationDetailEmail());
                aggregate.cN(GetLocationDetailCity());
                aggregate.cy(GetLocationDetailRegion());
                aggregate.cz(GetLocationDetailCountry());
                aggregate.Ld(this.GetLocationDetailPostal());
            }

            if (Y(GetAuthorizationIndicator()) > 0)
            {
                aggregate.v(this.GetAuthorizationIndicator());
            }

            if (GetCardType(card) == 2 && Y(GetUcafIndicator()) > 0)
            {
                aggregate.AK(GetUcafIndicator());
            }

            if (GetCardType(card) == 2 && Y(GetUcafSecurityIndicator()) > 0)
            {
                aggregate.Aw(GetUcafSecurityIndicator());
            }

            // Card number and expiry are added unless Ox() returns 1 with OG() above 0, the same
            // condition under which BuildHeader writes its v block instead of the usual source
            // code.
            if (!(Ox() == 1 && this.OG() > 0))
            {
                Lt accountNumber = new Lt();
                Lt track = new Lt();
                Lt expYear = new Lt();
                Lt expMonth = new Lt();

                track.m(card.G());

                int entrySource = card.b();
                // Track entry sources 0, 1 and 6 with an empty stripe are handled like entry
                // source 2, so the manual number and expiry are used.
                if ((entrySource == 0 || entrySource == 1 || entrySource == 6) && Y(track.U()) == 0) entrySource = 2;
                switch (entrySource)
                {
                    // For entry source 0 the expiry is found after the second '^'. With a stripe
                    // where that '^' is followed by YYMM, the year takes the two characters after
                    // it and the month the next two. If either '^' is missing or the stripe is too
                    // short, the year and month stay empty.
                    case 0:
                        bwt.n(accountNumber, card.G());
                        int caret = track.Ia('^');
                        if (caret == -1)
                        {
                        }
                        else
                        {
                            caret = track.d('^', caret + 1);
                            if (caret == -1)
                            {
                            }
                            else if (track.W() < caret + 4)
                            {
                            }
                            else
                            {
                                expYear.I(track.IS(caret + 1), 2);
                                expMonth.I(track.IS(caret + 3), 2);
                            }
                        }

                        break;
                    // Entry sources 1 and 6 read the expiry after the first '=' in the same YYMM
                    // order, and leave both empty when no '=' is found or fewer than four
                    // positions follow it.
                    case 1:
                    case 6:
                        bwt.o(accountNumber, card.G());
                        int separator = track.Ia('=');
                        if (separator == -1)
                        {
                        }
                        else if (track.W() < separator + 4)
                        {
                        }
                        else
                        {
                            expYear.I(track.IS(separator + 1), 2);
                            expMonth.I(track.IS(separator + 3), 2);
                        }
                        break;
                    // Entry sources 2, 3, 4 and 7 use the card number and the l() and d() values,
                    // the same pair BuildHeader writes as the expiry. Entry source 5 matches no
                    // case and leaves all three empty.
                    case 2:
                    case 3:
                    case 4:
                    case 7:
                        accountNumber.m(card.F());
                        expMonth.C(card.l());
                        expYear.C(card.d());
                        break;
                }
                aggregate.dM(accountNumber.U());
                aggregate.Az(expMonth.Y());
                aggregate.cO(expYear.Y());
            }

            aggregate.tr(detailAggregate);
            return detailAggregate.U();
        }

        public string GetResponseAci()
        {
            return this.responseAci.U();
        }

        public string GetResponseApprovalCode()
        {
            return this.responseApprovalCode.U();
        }

        public string GetResponseAuthSource()
        {
            return this.responseAuthSource.U();
        }

        public string GetResponseAvsResult()
        {
            return responseAvsResult.U();
        }

        public string GetResponseCode()
        {
            return responseCode.U();
        }

        public string GetResponseCvv2Result()
        {
            return responseCvv2Result.U();
        }

        public string GetResponseRetrievalNumber()
        {
            return this.responseRetrievalNumber.U();
        }

        public string GetResponseStoreNumber()
        {
            return this.responseStoreNumber.U();
        }

        public string GetResponseTerminalNumber()
        {
            return responseTerminalNumber.U();
        }

        public string GetResponseText()
        {
            return responseText.U();
        }

        public string GetResponseDate()
        {
            return this.responseDate.U();
        }

        public string GetResponseTransactionId()
        {
            return responseTransactionId.U();
        }

        public string GetResponseTransactionNumber()
        {
            return responseTransactionNumber.U();
        }

        public string GetResponseTime()
        {
            return this.responseTime.U();
        }

        public string GetResponseValidationCode()
        {
            return this.responseValidationCode.U();
        }

        public string GetResponseCardLevel()
        {
            return this.responseCardLevel.U();
        }

        public int GetResponseCommercialCardType()
        {
            return responseCommercialCardType;
        }

        public string GetResponseApprovedAmount()
        {
            return responseApprovedAmount.U();
        }

        public string GetResponseCashOverAmount()
        {
            return responseCashOverAmount.U();
        }

        public string GetResponseEmvData()
        {
            return this.responseEmvData.U();
        }

        public string GetResponseTokenStatus()
        {
            return responseTokenStatus.U();
        }

        public string GetResponseCardholderVerification()
        {
            return responseCardholderVerification.U();
        }

        public string GetResponseSpendQualifiedIndicator()
        {
            return this.responseSpendQualifiedIndicator.U();
        }

        public string GetResponseUcaf()
        {
            return responseUcaf.U();
        }

        public string GetResponseTransactionIntegrityClass()
        {
            return this.responseTransactionIntegrityClass.U();
        }

        /// <summary>
        /// Restores every option to its starting value. Several values go through their setters
        /// (ECI 7, ACI Y, cardholder id N, transaction reference 0, rental duration 1), so the same
        /// validation applies. Interleaving ends up off with a 60-second timeout and a limit of 10
        /// pending responses, and the pending list is emptied.
        /// </summary>
        public override void Ly()
        {
            base.Ly();
            LT(30);
            this.W("Q");
            // ResetForNextTransaction compares bwv.IK(0) with 'D', and the IndustryCode property
            // in R writes bwv, so this value and that property together decide which branch it
            // takes.
            bwv.m("D");
            this.SetTransactionReference("0");
            this.sendExtendedAvs = false;
            this.SetCavv("");
            this.SetEci("7");
            this.SetXid("");
            this.SetUcafIndicator("");
            this.SetUcafData("");
            this.ucafSecurityIndicator.h();
            this.SetPosEnvironmentIndicator("");
            this.SetMessageReasonCode("");
            this.SetMitTransactionId("");
            this.card.kk();
            this.SetAci("Y");
            this.SetCardholderId("N");
            this.transactionType = 0;
            this.cardPresentMode = false;
            this.sendG3v072 = true;
            base.p = false;
            this.card.kk();
            this.SetCustomerAddress("");
            this.SetCustomerZip("");
            this.request.W();
            this.ClearResponse();
            this.SetDetailGoodsIndicator(0);
            this.sendCommCardInd = true;
            this.SetPrestigiousProperty(0);
            this.SetRentalDuration(1);
            this.allowPartialAuths = false;
            this.isMerchantInitiatedTransaction = false;
            this.accountDataSource.h();
            this.cashOverAmount.h();
            this.chipConditionCode.h();
            this.emvData.h();
            this.alternateField1.h();
            this.alternateField2.h();
            this.SetUseConfirmationRequest(false);
            this.commercialCard = false;
            this.extendedFormat = false;
            this.pinVerified = false;
            this.bxa = false;
            this.isExistingDebtPayment = false;
            this.tsysEtb.h();
            this.surchargeAmount.h();
            this.mobileDeviceType.h();
            this.domainServer.h();
            this.merchantSellerId.h();
            this.amexAggregatorName.h();
            this.pfIdentifier.h();
            this.pfNameSubMerchantName.h();
            this.pfSubMerchantIdentifier.h();
            this.pfSubMerchantCity.h();
            this.pfSubMerchantState.h();
            this.pfSubMerchantCountry.h();
            this.pfSubMerchantPostalCode.h();
            this.authorizationIndicator.h();
            this.laneId.h();
            this.retailDepartmentName.h();
            this.locationDetailName.h();
            this.locationDetailAddress.h();
            this.locationDetailPhone.h();
            this.locationDetailEmail.h();
            this.locationDetailCity.h();
            this.locationDetailRegion.h();
            this.locationDetailCountry.h();
            this.locationDetailPostal.h();
            this.programProtocol.h();
            this.directoryServerTxnId.h();
            this.tokenRequestorId.h();
            // Each slot list is rebuilt with r() and b(n) to the count its Build method checks:
            // 12, 9, 13 and 1.
            this.posDataCodeValues.r();
            this.posDataCodeValues.b(12);
            this.amexCnpInternetPhoneData.h();
            this.amexCnpValues.r();
            this.amexCnpValues.b(9);
            this.amexAirlinePassengerData.h();
            this.amexAirlineValues.r();
            this.amexAirlineValues.b(13);
            this.amexCpGoodsSoldData.h();
            this.amexGoodsValues.r();
            this.amexGoodsValues.b(1);
            this.interleaved = false;
            this.connecting = false;
            this.interleavedTimeout = 60;
            this.maxPendingResponses = 10;
            this.pendingResponseCount = 0;
            this.pendingResponses.Clear();
        }

        /// <summary>
        /// Prepares the fields for the next queued request. Per-transaction values are reset, but
        /// merchant-level settings (location detail, payment facilitator values, merchant seller
        /// id, aggregator name, lane id, TSYS ETB, program protocol, directory server id, token
        /// requestor id, domain server) are kept. It ends by setting interleaved to true, so
        /// calling it directly also switches Authorize to interleaved mode.
        /// </summary>
        public void ResetForNextTransaction()
        {
            // The D branch (the default after Ly) restores the card-not-present defaults: q(4),
            // card.v(4), ECI 7, cardholder id N and transaction type 0. The other branch uses
            // q(1), card.v(0), transaction type 1, cardholder id @, an empty ECI and card-present
            // mode.
            if (bwv.IK(0) == 'D')
            {
                q(4);
                card.v(4);
                SetAci("Y");
                SetCardholderId("N");
                SetEci("7");
                SetTransactionType(0);
                cardPresentMode = false;
            }
            else
            {
                q(1);
                SetTransactionType(1);
                cardPresentMode = true;
                card.v(0);
                SetAci("Y");
                SetEmvTransactionData("");
                SetCardholderId("@");
                SetEci("");
            }

            SetXid("");
            SetCavv("");
            SetUcafData("");
            SetUcafIndicator("");
            ucafSecurityIndicator.h();
            SetPosEnvironmentIndicator("");
            SetMessageReasonCode("");
            SetTransactionReference("0");
            S(0);
            sendExtendedAvs = false;
            isMerchantInitiatedTransaction = false;
            card.q(0);
            card.K(1);
            card.P("");
            card.A("");
            card.t(0);
            card.J("");
            card.r(false);
            card.u = true;
            card.L = true;
            SetCustomerAddress("");
            SetCustomerZip("");
            SetDetailGoodsIndicator(0);
            mitTransactionId.h();
            incrementalTransId.h();
            incrementalTransDate.h();
            incrementalTransTime.h();
            incrementalApprovalCode.h();
            incrementalRetrievalNumber.h();
            cumulativeAmount.h();
            sendCommCardInd = true;
            SetPrestigiousProperty(0);
            SetRentalDuration(1);
            accountDataSource.h();
            cashOverAmount.h();
            chipConditionCode.h();
            emvData.h();
            alternateField1.h();
            alternateField2.h();
            requestToken = false;
            commercialCard = false;
            pinVerified = false;
            bxa = false;
            isExistingDebtPayment = false;
            token.h();
            surchargeAmount.h();
            mobileDeviceType.h();
            authorizationIndicator.h();
            purchaseIdentifier.h();
            posDataCode.h();
            posDataCodeValues.r();
            posDataCodeValues.b(12);
            amexCnpInternetPhoneData.h();
            amexCnpValues.r();
            amexCnpValues.b(9);
            amexAirlinePassengerData.h();
            amexAirlineValues.r();
            amexAirlineValues.b(13);
            amexCpGoodsSoldData.h();
            amexGoodsValues.r();
            amexGoodsValues.b(1);
            interleaved = true;
        }

        /// <summary>
        /// Outside interleaved mode it only calls VA(). Otherwise it reads waiting replies (unless
        /// SendInterleaved is connecting), expires overdue pending records, and then calls LO with
        /// the milliseconds until the next deadline, or VA() when nothing is pending. With a head
        /// deadline 2500 ms away, LO(2500) is called.
        /// </summary>
        public void DoEvents()
        {
            int wait;

            if (!interleaved)
            {
                this.VA();
                return;
            }

            if (!connecting)
            {
                ReadInterleavedResponses();
            }

            wait = CheckPendingTimeouts();

            if (wait > 0)
            {
                this.LO(wait);
            }
            else
            {
                this.VA();
            }
        }

        /// <summary>
        /// The busy check comes before p is set, so a refused call leaves p as the running
        /// operation set it. In interleaved mode this returns once the request is queued; the reply
        /// is parsed later by DoEvents. The return value is always 0, and failures surface as
        /// exceptions.
        /// </summary>
        public virtual int Authorize()
        {
            int result = 0;

            if (this.p) throw new bA(143, "Busy performing current action.");
            this.p = true;
            this.ClearResponse();

            try
            {
                if (interleaved)
                {
                    SendInterleaved();
                }
                else
                {
                    this.BuildCreditMessage();
                    this.nx(request);
                    this.ParseResponse(this.bwx);
                }
            }
            finally
            {
                this.p = false;
            }

            return result;
        }

        /// <summary>
        /// Sets the cardholder id to N before BuildHeader so the header carries it. For TA,
        /// BuildHeader writes X as the source code and no card data, but it still checks the entry
        /// source first. The body is the authentication code, On(), base.G() and a bare 049 group,
        /// each closed with 28, then byte 3.
        /// </summary>
        public int ActivateTerminal()
        {
            int result = 0;

            if (this.p) throw new bA(143, "Busy performing current action.");
            this.p = true;
            this.ClearResponse();
            this.A("");
            this.SetCardholderId("N");


            try
            {
                this.BuildHeader("TA");
                bwt.J(this.request, GetAuthenticationCode());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, On());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, base.G());
                bwt.l(this.request, (byte) 28);
                this.request.G("049");
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 3);
                bwt.x(this.request);

                this.nx(this.request);
                this.ParseResponse(this.bwx);
            }
            finally
            {
                this.p = false;
            }

            return result;
        }


        /// <summary>
        /// Uses the TD header, which also skips card data, then three empty fields, 049 followed by
        /// OF(), a 28 and byte 3.
        /// </summary>
        public int DeactivateTerminal()
        {
            int result = 0;

            if (this.p) throw new bA(143, "Busy performing current action.");
            this.p = true;
            this.ClearResponse();

            try
            {
                this.BuildHeader("TD");
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                this.request.G("049");
                this.request.G(OF());
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 3);
                bwt.x(this.request);

                this.nx(this.request);
                this.ParseResponse(this.bwx);
            }
            finally
            {
                this.p = false;
            }

            return result;
        }

        /// <summary>
        /// Both checks run before p is set, so a failed precondition leaves the processor free. The
        /// error texts call OF() the GenKey and require a manually entered card. "5T\0" goes
        /// straight to BuildMessage, so the commercial card and PIN overrides of BuildCreditMessage
        /// do not apply.
        /// </summary>
        public int RetrieveToken()
        {
            int result = 0;

            if (this.p) throw new bA(143, "Busy performing current action.");

            if (Y(OF()) == 0) throw new bA(593, "A GenKey value must be set to retrieve a token.");
            if (!card.C()) throw new bA(593, "The specified card must be manually entered to perform a RetrieveToken request.");
            this.p = true;

            this.ClearResponse();

            try
            {
                this.BuildMessage("5T\0");
                
                this.nx(this.request);
                this.ParseResponse(this.bwx);
            }
            finally
            {
                this.p = false;
            }

            return result;
        }

        /// <summary>
        /// Clears the response fields before a reply is read.
        /// </summary>
        public virtual int ClearResponse()
        {
            // bwx is reset first, then every reply field. The token, bxe, and the UCAF request
            // fields that reply groups 053, 049 and 072 write are not touched here, so values from
            // an earlier reply can remain until a later reply, ResetForNextTransaction or Ly
            // changes them.
            bwx.W();
            this.responseCvv2Result.h();
            responseAvsResult.h();
            this.responseAci.h();         
            responseAvsResult.h();
            this.responseDate.h();
            this.responseTime.h();
            this.responseTransactionNumber.h();
            this.responseStoreNumber.h();
            this.responseTerminalNumber.h();
            this.responseRetrievalNumber.h();
            this.responseApprovalCode.h();
            this.responseText.h();
            this.responseTransactionId.h();
            this.responseValidationCode.h();
            this.responseAuthSource.h();
            responseCode.h();
            this.responseCavv.h();
            responseCommercialCardType = 0;
            this.responseCardLevel.h();
            this.responseApprovedAmount.h();
            this.responseCashOverAmount.h();
            this.responseCardholderVerification.h();
            this.responseSpendQualifiedIndicator.h();
            this.responseUcaf.h();
            this.responseTransactionIntegrityClass.h();
            this.responseEmvData.h();
            this.responseTokenStatus.h();
            return 0;
        }

        /// <summary>
        /// Checks that bwx has the fixed reply layout before ParseResponse reads it. Structural
        /// faults throw 519, while an unknown ACI, authorization source, AVS result or CVV2 code is
        /// only reported through O and parsing continues. The positions checked are those
        /// ParseResponse copies from: 4 ACI, 13 source, 14 to 17 sequence number, 18 to 19 response
        /// code, and so on.
        /// </summary>
        public override int aj()
        {
            mq group = new mq();
            mq header;

            int length = bwx.d();
            this.d(bwx.q(), length);

            // The fixed part read below runs to position 66 and the variable ids start at 68, so
            // anything shorter than 72 is rejected before any position is read.
            if (length < 72)
            {
                throw new bA(512, "Response truncated.");
            }

            header = new mq();

            header.f(bwx.F(), 15);
            header.GK(1);

            // A reply carrying FORMAT ERROR or SYSTEM ERROR in the header gets response code 96
            // and takes its numbers from positions 78, 43 and 47, not the 14, 5 and 9 used by
            // ParseResponse. It then throws 527, so callers see both the exception and those three
            // fields.
            if (header.Z("FORMAT ERROR") || header.Z("SYSTEM ERROR"))
            {
                responseCode.m("96");
                responseTransactionNumber.I(bwx.Gl(78), 4);
                this.responseStoreNumber.I(bwx.Gl(43), 4);
                this.responseTerminalNumber.I(bwx.Gl(47), 4);
                throw new bA(527, "Server returned a Format or System Error.");
            }

            // Position 3 must hold '.', the same character BuildHeader writes fourth in a request.
            if (bwx.Gv(3) != '.')
            {
                throw new bA(519, "Response contains an invalid Message Delimiter.");
            }

            switch (bwx.Gv(4))
            {
                case 'A':
                case 'E':
                case 'F':
                case 'I':
                case 'C':
                case 'K':
                case 'M':
                case 'N':
                case 'P':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'V':
                case 'W':
                case 'X':
                case ' ':
                    // Documented Response ACI.
                    break;
                default:
                    this.O(519, "Response contains an undocumented Returned ACI.");
                    break;
            }

            switch (bwx.Gv(13))
            {
                // Documented Authorization Source codes.
                case ' ':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                    break;
                default:
                    this.O(519, "Response contains an undocumented Authorization Source Code.");
                    break;
            }

            // Positions 14 to 17, the transaction number that interleaved replies are matched on,
            // must pass nL or be spaces. Positions 18 and 19 must pass nV, and the approval code
            // at 20 to 25 may also hold spaces.
            int position = 14;
            for (position = 14; position < 18; position++)
            {
                if (!this.nL(bwx.Gv(position)) && bwx.Gv(position) != ' ')
                {
                    throw new bA(519, "Response contains an invalid Transaction Sequence Number.");
                }
            }

            if (!this.nV(bwx.Gv(18)))
            {
                throw new bA(519, "Response contains an invalid Response Code.");
            }

            if (!this.nV(bwx.Gv(19)))
            {
                throw new bA(519, "Response contains an invalid Response Code.");
            }

            for (position = 20; position < 26; position++)
            {
                if (!this.nV(bwx.Gv(position)) && bwx.Gv(position) != ' ')
                {
                    throw new bA(519, "Response contains an invalid Approval Code.");
                }
            }

            // Positions 26 to 37 cover both the date and the time that ParseResponse copies from
            // 26 and 32, and no space is allowed here.
            for (position = 26; position < 38; position++) // Numeric timestamp.
            {
                if (!this.nL(bwx.Gv(position)))
                {
                    throw new bA(519, "Response contains an invalid timestamp.");
                }
            }

            // Text at 38 to 53 may hold characters that pass nV, plus space, '-', '.' and '^'.
            for (position = 38; position < 54; position++)
            {
                if (!(this.nV(bwx.Gv(position)) || bwx.Gv(position) == ' ' || bwx.Gv(position) == '-' ||
                      bwx.Gv(position) == '.') && bwx.Gv(position) != '^')
                {
                    throw new bA(519, "Response contains an invalid Response Text.");
                }
            }

            if (!this.nV(bwx.Gv(54)) && !(bwx.Gv(54) == ' '))
            {
                this.O(519, "Response contains an undocumented AVS Result Code.");
            }

            for (position = 55; position < 67; position++)
            {
                if (!this.nV(bwx.Gv(position)) && bwx.Gv(position) != ' ')
                {
                    throw new bA(519, "Response contains an invalid Retrieval Reference Number.");
                }
            }

            // The transaction id runs from position 68 to the next 28 and may hold at most 15
            // characters. With 15 the loop reaches the 28 when fieldLength is 15 and exits; with
            // 16 it throws. Position 67 is read by neither this method nor ParseResponse.
            position = 68;
            int fieldLength = 0;

            while (bwx.Gv(position + fieldLength) != 28)
            {
                if (fieldLength >= 15)
                {
                    throw new bA(519, "Response contains an invalid Transaction Id (too long).");
                }

                if (!this.nV(bwx.Gv(position + fieldLength)) && bwx.Gv(position + fieldLength) != ' ')
                {
                    throw new bA(519, "Response contains an invalid Transaction Id.");
                }

                fieldLength++;
            }

            // Skips the 28, then applies the same rule to the validation code with a limit of 4.
            position += fieldLength + 1;
            fieldLength = 0;

            while (bwx.Gv(position + fieldLength) != 28)
            {
                if (fieldLength >= 4)
                {
                    throw new bA(519, "Response contains an invalid Validation code (too long).");
                }

                if (!this.nV(bwx.Gv(position + fieldLength)) && bwx.Gv(position + fieldLength) != ' ')
                {
                    throw new bA(519, "Response contains an invalid Validation code.");
                }

                fieldLength++;
            }

            position += fieldLength + 1;


            // Optional Data.
            if (bwx.Gv(position) == 3)
            {
                // If we are at the end of the buffer, return.
                return 0;
            }

            // Only the first optional group is inspected, and only a 007 group gets its CVV2
            // character checked; every other group passes here unchecked and is read by
            // ParseResponse.
            group.f(bwx.Gl(position), 3);
            position += 3;

            if (group.t("007"))
            {
                // The position moves past the CVV2 character; when that character is 29 the group
                // was empty, so the position steps back onto the 29.
                switch (bwx.Gv(position++))
                {
                    case 'M':
                    case 'N':
                    case 'P':
                    case 'S':
                    case 'U':
                        break;
                    case '\x001D':
                        position--;
                        break;
                    case '\x0003' :
                        break;
                    default:
                        this.O(519, "Response contains an undocumented CVV2 Response Code.");
                        break;
                }

                if (bwx.Gv(position) == 3)
                {
                    return 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Copies the fixed fields by position with CopyField, then the transaction id and
        /// validation code up to their 28s, then walks the optional groups. A zero byte inside
        /// either id throws 519. The reply's 4-character number at 14 is the value interleaved mode
        /// matches against the OC() recorded at send time.
        /// </summary>
        public virtual int ParseResponse(mq response)
        {
            CopyField(this.responseAci, response.Gl(4), 1);
            CopyField(this.responseStoreNumber, response.Gl(5), 4);
            CopyField(this.responseTerminalNumber, response.Gl(9), 4);
            CopyField(this.responseAuthSource, response.Gl(13), 1);
            CopyField(this.responseTransactionNumber, response.Gl(14), 4);
            CopyField(this.responseCode, response.Gl(18), 2);
            CopyField(this.responseApprovalCode, response.Gl(20), 6);
            CopyField(this.responseDate, response.Gl(26), 6);
            CopyField(this.responseTime, response.Gl(32), 6);
            CopyField(this.responseText, response.Gl(38), 16);
            CopyField(this.responseAvsResult, response.Gl(54), 1);
            CopyField(this.responseRetrievalNumber, response.Gl(55), 12);
            int position = 68;

            while (response.Gv(position) != 28)
            {
                if (response.Gv(position) == '\0')
                {
                    throw new bA(519, "Missing field separator.");
                }

                this.responseTransactionId.R(response.Gv(position++));
            }

            // Steps over the 28 after the transaction id. The validation code loop stops on the
            // next 28 without passing it, so the group loop below starts on that separator.
            position++;

            while (response.Gv(position) != 28)
            {
                if (response.Gv(position) == '\0')
                {
                    throw new bA(519, "Missing field separator.");
                }

                this.responseValidationCode.R(response.Gv(position++));
            }

            while (response.Gv(position) != 0 && response.Gv(position) != 3)
            {
                // Groups start after a 28 or 29. A 3 right after the separator ends parsing, and a
                // second 29 restarts the loop on it without the final position++.
                if (response.Gv(position) == 28 || response.Gv(position) == 29)
                {
                    position++;

                    if (response.Gv(position) == 3) return 0;
                    if (response.Gv(position) == 29) continue;

                    // Only one CVV2 character is kept. An empty group (29 or 3 next) steps back so
                    // the position++ at the bottom lands on that separator.
                    if (A(response.Gl(position), "007", 3) == 0)
                    {
                        position += 3;

                        if (response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            position--;
                        }
                        else
                        {
                            this.responseCvv2Result.R(response.Gv(position));
                        }

                    }
                    else if (A(response.Gl(position), "017", 3) == 0)
                    {
                        // Only the single character at the first payload position is appended to
                        // responseCavv; the rest of the payload is passed over byte by byte by the
                        // outer loop.
                        position += 3;

                        if (response.Gv(position) == 28)
                        {
                            this.responseCavv.h();
                        }
                        else
                        {
                            this.responseCavv.R(response.Gv(position));
                        }
                    }
                    else if (A(response.Gl(position), "022", 3) == 0)
                    {
                        position += 3;
                        bool more = true;

                        // Group 022 holds repeated 25-byte amount entries. Amount type "10" is the
                        // approved amount and "80" is cash-over. The offsets add up as 3 + 7 + 2
                        // to reach the 12-digit amount, then 13 more skip it. Any other amount
                        // type skips 22 bytes. A separator or ETX at the top ends the group; the
                        // position steps back so the outer loop sees it.
                        do
                        {
                            if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                            {
                                more = false;
                                position--;
                                break;
                            }

                            position += 3;

                            Lt amountType = new Lt();
                            amountType.m(response.Gl(position));
                            amountType.b(0, 2);

                            if (J(amountType.U(), "10") == 0 || J(amountType.U(), "80") == 0)
                            {
                                position += 7;

                                Lt amount = new Lt();
                                amount.m("");
                                int amountLength = 12;
                                position += 2;
                                amount.Q(response.Gl(position));
                                amount.b(0, amountLength);

                                if (J(amountType.U(), "10") == 0)
                                {
                                    responseApprovedAmount.m(amount.U());
                                }
                                else if (J(amountType.U(), "80") == 0)
                                {
                                    responseCashOverAmount.m(amount.U());
                                    // When Oe() returns 2 and responseCashOverAmount.Y() returns
                                    // 0, the cash-over value is reset with h() instead of being
                                    // kept.
                                    if (this.Oe() == 2 && this.responseCashOverAmount.Y() == 0)
                                    {
                                        responseCashOverAmount.h();
                                    }
                                }

                                position = position + 13;
                            }
                            else
                            {
                                if (more)
                                {
                                    position += 22;
                                }
                            }
                        } while (more);
                    }
                    else if (A(response.Gl(position), "001", 3) == 0)
                    {
                        // An empty group (28 or 29 next) gives code 0, the same as an unknown
                        // letter.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29)
                            responseCommercialCardType = 0;
                        else switch (response.Gv(position))
                        {
                            case 'B':
                                responseCommercialCardType = 1;
                                break;
                            case 'D':
                                responseCommercialCardType = 2;
                                break;
                            case 'R':
                                responseCommercialCardType = 3;
                                break;
                            case 'S':
                                responseCommercialCardType = 4;
                                break;
                            case '0':
                                responseCommercialCardType = 0;
                                break;
                            default:
                                responseCommercialCardType = 0;
                                break;
                        }
                    }
                    else if (A(response.Gl(position), "034", 3) == 0)
                    {
                        // Card level takes two characters; an empty group resets it.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            responseCardLevel.h();
                        }
                        else
                        {
                            responseCardLevel.I(response.Gl(position), 2);
                        }
                    }
                    else if (A(response.Gl(position), "048", 3) == 0)
                    {
                        // Cardholder verification takes five characters. This is the group that
                        // extended AVS requests by writing a bare 048 at the end of group 029.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            responseCardholderVerification.h();
                        }
                        else
                        {
                            responseCardholderVerification.I(response.Gl(position), 5);
                        }
                    }
                    else if (A(response.Gl(position), "049", 3) == 0)
                    {
                        // The payload runs to the nearest 28, 29 or 3 and is stored in bxe. A
                        // negative result from response.Y means that terminator is absent, and
                        // with none found the payload runs to d().
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            bxe.h();
                        }
                        else
                        {
                            // For a payload followed by 29 before any 28, end moves back to the
                            // 29, and a 3 that comes earlier still wins. For example, with a 29 at
                            // position + 8 and a 28 at position + 20, valueLength is 8.
                            int end = response.Y((byte) 28, position);

                            if (end < 0 || response.Y((byte) 29, position) > 0 && response.Y((byte) 29, position) < end)
                            {
                                end = response.Y((byte) 29, position);
                            }
                            if (response.Y((byte) 3, position) > 0 && (end < 0 || response.Y((byte) 3, position) < end))
                            {
                                end = response.Y((byte) 3, position);
                            }

                            int valueLength = 0;

                            if (end < 0)
                            {
                                valueLength = response.d() - position;
                            }
                            else
                            {
                                valueLength = end - position;
                            }

                            bxe.I(response.Gl(position), valueLength);
                        }
                    }
                    else if (A(response.Gl(position), "053", 3) == 0)
                    {
                        // The group holds the token status, a 28, then the token. An empty group
                        // resets both responseTokenStatus and the token field.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            responseTokenStatus.h();
                            this.token.h();
                        }
                        else
                        {
                            int end = response.Y((byte) 28, position);
                            int valueLength = 0;

                            if (end < 0)
                            {
                                valueLength = response.d() - position;
                            }
                            else
                            {
                                valueLength = end - position;
                            }

                            responseTokenStatus.I(response.Gl(position), valueLength);
                            position += valueLength;

                            end = response.Y((byte) 28, position);

                            // When the search from the end of the status finds the 28 right there,
                            // the position moves past it and the search repeats, so the token
                            // starts after the inner separator. The nearest 29 or 3 can then cut
                            // the token short, as in group 049.
                            if (end == position )
                            {
                                position++;
                                end = response.Y((byte) 28, position);
                            }

                            if (end < 0 || response.Y((byte) 29, position) > 0 && response.Y((byte) 29, position) < end)
                            {
                                end = response.Y((byte) 29, position);
                            }
                            if (response.Y((byte) 3, position) > 0 && (end < 0 || response.Y((byte) 3, position) < end))
                            {
                                end = response.Y((byte) 3, position);
                            }

                            valueLength = 0;

                            if (end < 0)
                            {
                                valueLength = response.d() - position;
                            }
                            else
                            {
                                valueLength = end - position;
                            }

                            token.I(response.Gl(position), valueLength);
                        }
                    }
                    else if (A(response.Gl(position), "055", 3) == 0)
                    {
                        // EMV reply data is cut at the nearest 28, 29 or 3, in the same way as
                        // group 049.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            this.responseEmvData.h();
                        }
                        else
                        {
                            int end = response.Y((byte) 28, position);

                            if (end < 0 || response.Y((byte) 29, position) > 0 && response.Y((byte) 29, position) < end)
                            {
                                end = response.Y((byte) 29, position);
                            }
                            if (response.Y((byte) 3, position) > 0 && (end < 0 || response.Y((byte) 3, position) < end))
                            {
                                end = response.Y((byte) 3, position);
                            }

                            int valueLength = 0;

                            if (end < 0)
                            {
                                valueLength = response.d() - position;
                            }
                            else
                            {
                                valueLength = end - position;
                            }

                            this.responseEmvData.I(response.Gl(position), valueLength);
                        }
                    }
                    else if (A(response.Gl(position), "061", 3) == 0)
                    {
                        // The spend qualified indicator is one character, left empty when the
                        // group has no payload; the aggregate echoes it as SQI=.
                        position += 3;
                        char indicator = response.Gv(position);
                        this.responseSpendQualifiedIndicator.h();

                        switch (indicator)
                        {
                            case '\x001C':
                            case '\x001D':
                            case '\x0003':
                                break;
                            default:
                                this.responseSpendQualifiedIndicator.R(indicator);
                                break;
                        }
                    }
                    else if (A(response.Gl(position), "072", 3) == 0)
                    {
                        // The three characters are split: the first two overwrite
                        // ucafSecurityIndicator, the third overwrites ucafIndicator, and all three
                        // go to responseUcaf. This is the same order group 072 uses in a request,
                        // and the aggregate echoes responseUcaf as ESI=.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            ucafSecurityIndicator.h();
                            ucafIndicator.h();
                            responseUcaf.h();
                        }
                        else
                        {
                            ucafSecurityIndicator.I(response.Gl(position), 2);
                            ucafIndicator.I(response.Gl(position + 2), 1);
                            responseUcaf.I(response.Gl(position), 3);
                        }
                    }
                    else if (A(response.Gl(position), "074", 3) == 0)
                    {
                        // The two-character integrity class answers the bare 074 group that card
                        // type 2 requests send, and the aggregate echoes it as TIC=.
                        position += 3;

                        if (response.Gv(position) == 28 || response.Gv(position) == 29 || response.Gv(position) == 3)
                        {
                            this.responseTransactionIntegrityClass.h();
                        }
                        else
                        {
                            this.responseTransactionIntegrityClass.I(response.Gl(position), 2);
                        }
                    }
                }

                // The payload of any group, known or not, is passed over one byte at a time until
                // the next 28 or 29. A 28 inside a payload is taken as the start of a new group,
                // which is why group 053 moves past its inner separator itself.
                position++;
            }

            return 0;
        }

        /// <summary>
        /// Calls h() on the target, then hands the first length characters of source to target.R
        /// one by one. length is cut down to Y(source) first, so a shorter source copies only what
        /// it has instead of indexing past its end.
        /// </summary>
        public int CopyField(Lt target, string source, int length)
        {
            int result = 0;

            target.h();

            int sourceLength = Y(source);
            if (length > sourceLength)
            {
                length = sourceLength;
            }

            for (int index = 0; index < length; index++)
            {
                target.R(source[index]);
            }

            return result;
        }

        public int BuildHeader(string messageType)
        {
            return BuildHeader(messageType, false);
        }

        /// <summary>
        /// Rejects entry source 5 and unknown values with 593 before request is touched. It then
        /// writes the start byte, a letter, a digit and '.', followed by fixed-width terminal
        /// fields, the ACI, the OC() number, the message type, the cardholder id, the source code
        /// and the card data.
        /// </summary>
        public int BuildHeader(string messageType, bool confirmation)
        {
            switch (this.card.b())
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 6:
                case 7:
                    break;
                case 5:
                default:
                    throw new bA(593, "Invalid EntryDataSource value specified. Please see help file for valid values for TSYS.");
            }

            this.request.W();
            bwt.l(this.request, (byte) 2);
            // The letter comes from the first matching rule: Y when Ox() returns 0 and a token is
            // set, X for a confirmation with a TSYS ETB, W for a TSYS ETB alone, T for any other
            // confirmation, otherwise D.
            if (this.Ox() == 0 && Y(this.GetToken()) > 0 )
            {
                bwt.t(this.request, 'Y');
            }
            else if (this.Ox() == 0 && confirmation == true && Y(this.GetTsysEtb()) > 0)
            {
                bwt.t(this.request, 'X');
            }
            else if (this.Ox() == 0 && Y(this.GetTsysEtb()) > 0 )
            {
                bwt.t(this.request, 'W');
            }
            else if (confirmation == true)
            {
                bwt.t(this.request, 'T');
            }
            else
            {
                bwt.t(this.request, 'D');
            }
            // Through the one-argument overload confirmation is false, so this digit is 4 for
            // interleaved requests and 0 otherwise.
            this.request.i((this.interleaved) ? '4' : (confirmation && !this.GetUseConfirmationRequest()) ? '4' : '0');
            bwt.t(this.request, '.');
            bwt.A(this.request, base.n(), 6);
            bwt.A(this.request, this.x(), 12);

            bwt.A(this.request, base.F(), 4);
            bwt.A(this.request, this.Z(), 4);

            // Any EMV data forces the device code X in place of Od().
            bwt.v(this.request, Y(this.GetEmvData())>0 ? "X" : this.Od(), 1);
            bwt.v(this.request, this.OY(), 1);

            bwt.A(this.request, base.C(), 3);
            bwt.A(this.request, r(), 3);
            bwt.v(this.request , this.On(), 9);
            bwt.A(this.request, base.e(), 2);
            bwt.A(this.request, this.Oq(), 3);
            bwt.A(this.request, this.d(), 4);
            bwt.v(this.request, this.GetAci(), 1);
            // OC() is written here at width 4; SendInterleaved records the same value in the
            // pending entry, and replies are matched on it.
            bwt.d(this.request , this.OC(), 4);
            bwt.v(this.request , messageType, 2);
            bwt.v(this.request , this.GetCardholderId(), 1);

            // TA and TD messages carry X as the source code and no card data.
            if (t(messageType, "TA") == 0 || t(messageType, "TD") == 0)
            {
                bwt.v(this.request, "X", 1);
            }
            else
            {
                // The source code starts from pcc.NQ(card.b()). When Ox() returns 1 with OG()
                // above 0, @ becomes + and any other code goes through d(); otherwise a caller
                // account data source takes its place.
                Lt sourceCode = new Lt();

                sourceCode.m(pcc.NQ(card.b()));
                if (this.Ox() == 1 && this.OG() > 0)
                {
                    if (sourceCode.P("@"))
                    {
                        sourceCode.m("+");
                    }
                    else
                    {
                        sourceCode.d();
                    }
                }
                else
                {
                    if (Y(this.GetAccountDataSource()) > 0) sourceCode.m(GetAccountDataSource());
                }

                // The chosen source code is handed back to accountDataSource, which is what
                // GetAccountDataSource returns from here on.
                this.accountDataSource.Ix(sourceCode);

                // A token (with Ox() at 0) sends @, EMV data sends the account data source or G,
                // and every other case sends the code built above.
                if (this.Ox() == 0 && Y(this.GetToken()) > 0)
                {
                    bwt.v(this.request, "@", 1);
                }
                else if (this.Ox() == 0 && this.emvData.W() > 0)
                {
                    bwt.v(this.request, Y(this.GetAccountDataSource()) > 0 ? GetAccountDataSource() : "G", 1);
                }
                else
                {
                    bwt.v(this.request, sourceCode.U(), 1);
                }

                if (this.Ox() == 1 && this.OG() > 0)
                {
                    bwt.v(this.request, "v", 1);
                    bwt.o(this.request, this.OG(), 2, '0', 2);
                    bwt.J(this.request, this.Ob());
                    bwt.l(this.request, (byte) 28);
                }

                // This runs before the switch on card.b(), so whatever change card.v(4) makes to
                // the card decides which branch below writes the account data.
                if (this.Ox() == 0 && Y(this.GetToken()) > 0 && !card.C())
                {
                    this.card.v(4);
                }

                // Track data is sent only for transaction types 1, 4, 5 and 6 and must be
                // non-empty; either rule failing throws 544.
                switch (card.b())
                {
                    case 1:
                    case 0:
                    case 6:
                        if (transactionType != 1 && transactionType != 4 && transactionType != 5 && transactionType != 6)
                            throw new bA(544, "Track1 or Track2 MagneticStripe data can only be sent for card present (retail) transactions.");
                        if (Y(this.card.G()) == 0)
                            throw new bA(544, "EntryDataSource indicates track data present, but MagneticStripe is empty.");

                        bwt.J(this.request, card.G());
                        break;

                    // Manual entry needs a card number or a token. The token replaces the number
                    // when Ox() returns 0, and the expiry is written as card.l() then card.d(),
                    // two wide each, between 28 separators.
                    default:
                        if (Y(this.card.F()) == 0 && Y(GetToken()) == 0)
                            throw new bA(544, "EntryDataSource indicates a manually entry, but the card Number is empty.");

                        if (Ox() == 0 && Y(this.GetToken()) > 0)
                        {
                            bwt.J(this.request, this.GetToken());
                        }
                        else
                        {
                            bwt.I(this.request, card.F(), 22, '\0', 0);
                        }

                        bwt.l(this.request, (byte) 28);
                        bwt.d(this.request, card.l(), 2);
                        bwt.d(this.request, card.d(), 2);
                        bwt.l(this.request, (byte) 28);

                        // With a TSYS ETB and no token, card.r() follows the expiry here, while
                        // group 007 then carries three spaces in its place.
                        if (Ox() == 0 && Y(this.GetTsysEtb()) > 0 && Y(this.GetToken()) == 0)
                            bwt.J(this.request, card.r());

                        break;
                }
            }

            return 0;
        }


        /// <summary>
        /// Maps transaction types 0 to 6 to a message type and throws 508 for any other value.
        /// Example: type 3 on a commercial card with r() equal to "840" gives "6B\0", and with any
        /// other r() it gives "66\0". A PIN-verified request always ends up with "57\0", even for
        /// type 6, which the commercial override skips.
        /// </summary>
        public virtual int BuildCreditMessage()
        {
            string messageType = "";

            switch (transactionType)
            {
                case 1:
                    messageType = "54\0";
                    break;
                case 0:
                    messageType = "56\0";
                    break;
                case 3:
                    messageType = "64\0";
                    break;
                case 2:
                    messageType = "66\0";
                    break;
                case 4:
                    messageType = "58\0";
                    break;
                case 5:
                    messageType = "68\0";
                    break;
                case 6:
                    messageType = "CR\0";
                    break;
                default:
                    throw new bA(508, "Invalid transaction type.");
            }

            if (commercialCard && transactionType != 6)
            {
                if (r() == "840")
                {
                    if (transactionType == 2 || transactionType == 3)
                        messageType = "6B\0";
                    else
                        messageType = "5B\0";
                }
                else
                {
                    if (transactionType == 2 || transactionType == 3)
                        messageType = "66\0";
                    else
                        messageType = "56\0";
                }
            }

            if (this.pinVerified) messageType = "57\0";
            return BuildMessage(messageType);
        }

        protected internal int BuildMessage(string messageType)
        {
            // cardType is taken before BuildHeader runs, so a change BuildHeader makes through
            // card.v(4) does not alter the group choices below.
            int cardType = GetCardType(card);

            this.BuildHeader(messageType);

            // The cardholder block has three forms: both alternate fields at width 16; a bare 28
            // for non-manual cards with extended AVS, which then sends the address in group 029;
            // or address and zip at widths 19 and 9 with a space between them when both are set.
            if (Y(this.GetAlternateField1()) > 0 || Y(this.GetAlternateField2()) > 0)
            {
                bwt.l(this.request, (byte) 28);
                bwt.v(this.request, this.GetAlternateField1(), 16);
                bwt.v(this.request, this.GetAlternateField2(), 16);
            }
            else if (!card.C() && GetSendExtendedAvs())
            {
                bwt.l(this.request, (byte) 28);
            }
            else
            {
                // Cardholder information.
                bwt.l(this.request, (byte) 28);
                bwt.I(this.request, this.GetCustomerAddress(), 19, '\0', 0);
                if (Y(this.GetCustomerAddress()) > 0 && Y(this.GetCustomerZip()) > 0)
                {
                    bwt.t(request, ' ');
                }

                bwt.I(this.request, this.GetCustomerZip(), 9, '\0', 0);
            }

            bwt.l(this.request, (byte) 28);
            bwt.l(this.request, (byte) 28);

            // Optional data
            // Field 7.
            bwt.J(this.request, this.GetTransactionReference());
            // Fields 7 to 10 each write their closing 28 whether or not they have content. In
            // Field 10 every branch writes exactly two separators in total, so the position of
            // Field 11 does not depend on which options are set.
            bwt.l(this.request, (byte) 28);
            bwt.l(this.request, (byte) 28);
            // Field 8.
            if (this.Oe() == 6)
            {
                // Field 8 depends on Oe(): 6 gives " A" plus the rental duration, 5 gives the
                // prestigious letter, H and the duration, and otherwise a commercial card gives "
                // B00". Example: Oe() of 5 with prestigious 2 gives B, H, then the duration.
                this.request.G(" A");
                bwt.d(this.request, this.GetRentalDuration(), 2);
            }
            else if (this.Oe() == 5)
            {
                switch (this.GetPrestigiousProperty())
                {
                    case 1:
                        this.request.i('D');
                        break;
                    case 2:
                        this.request.i('B');
                        break;
                    case 3:
                        this.request.i('S');
                        break;
                    default:
                        this.request.i(' ');
                        break;
                }

                this.request.i('H');
                bwt.d(this.request, this.GetRentalDuration(), 2);
            }
            else if (this.GetCommercialCard())
            {
                this.request.G(" B00");
            }

            bwt.l(this.request, (byte) 28);

            // Field 9
            if (Oe() == 4)
            {
                // Field 9 writes Y(), then base.G() or base.J() depending on whether Oe() returns
                // 4, then base.b(), at widths 25, 13 and 2, and only when at least one of the
                // three is non-empty.
                if (Y(this.Y()) > 0 || Y(base.G()) > 0 || Y(base.b()) > 0)
                {
                    bwt.v(this.request, Y(), 25);
                    bwt.v(this.request, base.G(), 13);
                    bwt.v(this.request, base.b(), 2);
                }
            }
            else if (Y(this.Y()) > 0 || Y(base.J()) > 0 || Y(base.b()) > 0)
            {
                bwt.v(this.request, Y(), 25);
                bwt.v(this.request, base.J(), 13); 
                bwt.v(this.request, base.b(), 2);
            }

            bwt.l(this.request, (byte) 28);

            // Set field 10
            if (this.aci.P("I") && this.incrementalTransId.W() > 0 && this.incrementalTransDate.W() > 0 && this.incrementalTransTime.W() > 0 &&
                this.incrementalApprovalCode.W() > 0 && this.incrementalRetrievalNumber.W() > 0)
            {
                // The incremental branch writes the transaction id space-filled to 15, a 28, then
                // approval code, date, time and retrieval number at 6, 6, 6 and 12.
                bwt.t(this.request, incrementalTransId, 15, ' ', 1);
                bwt.l(this.request, (byte) 28);
                bwt.q(this.request, incrementalApprovalCode, 6);
                bwt.q(this.request, incrementalTransDate, 6);
                bwt.q(this.request, incrementalTransTime, 6);
                bwt.q(this.request, incrementalRetrievalNumber, 12);
            }
            else
            {
                // The MIT id is sent only for a merchant-initiated card of type 1 or 7 that also
                // has a POS environment indicator or a message reason code; otherwise Field 10 is
                // empty.
                if (((cardType == 1) || (cardType == 7)) && (isMerchantInitiatedTransaction == true) && (Y(this.GetMitTransactionId()) > 0) && ((Y(this.GetPosEnvironmentIndicator()) > 0) ||
                                                                                              (Y(this.GetMessageReasonCode()) > 0)))
                {
                    bwt.t(this.request, mitTransactionId, 15, ' ', 1);
                    bwt.l(this.request, (byte) 28);
                }
                else
                {
                    bwt.l(this.request, (byte) 28);
                }
            }

            bwt.l(this.request, (byte) 28);

            // Field 11.
            bool flag = true;
            // flag stays true until the first group of Field 11 is written, and each later group
            // starts with byte 29, so the first group has no leading 29. A new group block must
            // test flag the same way and set it false after writing.
            if (sendCommCardInd && (cardType == 1 || cardType == 7 || cardType == 2))
            {
                bwt.J(this.request, "001");
                bwt.J(this.request, "!010");
                flag = false;
            }

            // CVV group 007 is sent only for manually entered cards. It is skipped when Oe()
            // returns 4 with cardholder id N and ECI 2 or 3, and for card types 1 and 7 when the
            // request is merchant-initiated with an MIT id, or card-present with no TSYS ETB.
            if (card.C())
            {
                if (!((Oe() == 4 && J(this.GetCardholderId(), "N") == 0 && (J(this.GetEci(), "2") == 0 || J(this.GetEci(), "3") == 0)) ||
                    (((cardType == 1) || (cardType == 7)) && ((this.isMerchantInitiatedTransaction && Y(this.GetMitTransactionId()) > 0) || (cardPresentMode && Y(this.GetTsysEtb()) <= 0)))))
                {
                    Lt cvvData = new Lt();

                    // The CVV is three spaces when a TSYS ETB is present (Ox() at 0), because the
                    // header then carries card.r(). Otherwise it is card.r(), with three spaces
                    // for an empty value, IY(4) when W() exceeds 4 and IY(3) when it is below 3.
                    if (Ox() == 0 && Y(this.GetTsysEtb()) > 0)
                        cvvData.m("   ");
                    else
                        cvvData.m(card.r());

                    if (cvvData.W() == 0) cvvData.Q("   ");
                    if (cvvData.W() > 4) cvvData.IY(4);
                    if (cvvData.W() < 3) cvvData.IY(3);

                    if (flag == false)
                    {
                        bwt.l(this.request, (byte) 29);
                    }

                    // The identifier is followed by either the two-character CVV2 option or the
                    // text from pcc.Na(card.o()) plus '1' when that text is "1" and '0' otherwise.
                    // A three-long CVV gets a space before it in both cases.
                    bwt.J(this.request, "007");
                    if (Y(GetCvv2Option()) > 0)
                    {
                        bwt.v(this.request, GetCvv2Option(), 2);
                        if (cvvData.W() == 3)
                        {
                            this.request.i(' ');
                        }
                    }
                    else
                    {
                        buffer.W();
                        buffer.K(pcc.Na(card.o()));
                        bwt.J(this.request, buffer.F());
                        if (J(buffer.F(), "1") == 0)
                        {
                            bwt.t(this.request, '1');
                        }
                        else
                        {
                            bwt.t(this.request, '0');
                        }

                        if (cvvData.W() == 3)
                        {
                            bwt.t(this.request, ' ');
                        }
                    }

                    bwt.P(this.request, cvvData);
                    flag = false;
                }
            }

            // Group 011 carries the one-character chip condition code, and only when Ox() returns
            // 0.
            if (Y(GetChipConditionCode()) > 0 && Ox() == 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                bwt.J(this.request, "011");
                bwt.v(this.request, GetChipConditionCode(), 1);
                flag = false;
            }

            // Group 014 carries the ECI, except for transaction types 4 and 5 while Ox() returns
            // 0.
            if (this.eci.W() > 0 && !(((transactionType == 4) || (transactionType == 5)) && Ox() == 0))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                bwt.J(this.request, "014");
                bwt.v(this.request, GetEci(), 1);
                flag = false;
            }

            // Group 017 writes the XID and then the CAVV, each at width 40. The transforms run on
            // new mq objects loaded with Ga, so the stored xid and cavv are not changed.
            if (this.cavv.W() > 0 || this.xid.W() > 0)
            {
                mq cavvData = new mq();
                mq xidData = new mq();

                cavvData.Ga(this.cavv);
                cavvData.Y();
                cavvData.l();
                xidData.Ga(this.xid);
                xidData.l();

                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                bwt.J(this.request, "017");
                bwt.v(this.request, xidData.F(), 40);
                bwt.v(this.request, cavvData.F(), 40);
                flag = false;
            }

            if (this.isExistingDebtPayment)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("018");
                this.request.G("9");
                flag = false;
            }

            // For card type 2, group 019 is required to have an indicator once either UCAF value
            // is set, and throws 593 before writing anything if it is missing.
            if (cardType == 2 && (this.ucafIndicator.W() > 0 || this.ucafData.W() > 0))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                if (Y(GetUcafIndicator()) <= 0) throw new bA(593, "Required UCAF Collection Indicator is missing.");
                bwt.J(this.request, "019");
                bwt.v(this.request, this.ucafIndicator.U(), 1);
                bwt.v(this.request, this.ucafData.U(), 32);
                bwt.l(this.request, (byte) 28);
                flag = false;
            }

            // The developer group is attempted when either bxf or m is non-empty, and
            // AppendDeveloperInfo throws 544 unless both are.
            if (this.bxf.W() > 0 || this.m.W() > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                AppendDeveloperInfo(this.request);
                flag = false;
            }

            if (this.allowPartialAuths || (Ox() == 0 && this.aci.P("I") && Y(this.GetCumulativeAmount()) > 0 && (cardType == 1 || cardType == 7 || cardType == 4)))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                bwt.J(this.request, "022");
                bool flag2 = false;

                // Cash-over is accepted only for card type 4 with partial auths allowed, and only
                // when Oe() returns 1 or 3, or 2 with Ox() at 1; other Oe() values throw 544 with
                // a message that depends on Ox().
                if (this.allowPartialAuths && cardType == 4 && Y(this.GetCashOverAmount()) > 0)
                {
                    if (this.Oe() == 1 || this.Oe() == 3 || Ox() == 1 && this.Oe() == 2)
                    {
                        this.AppendAdditionalAmount(this.request, "80", this.GetCashOverAmount());
                        this.request.m(15, 28);
                        flag2 = true;
                    }
                    else
                    {
                        if (Ox() == 1) throw new bA(544, "CashOverAmount is only available for the Retail, Grocery Store, and Restaurant industry types.");
                        throw new bA(544, "CashOverAmount is only available for the Retail and Grocery Store industry types.");
                    }
                }
                else if (cardType != 4 && Y(this.GetCashOverAmount()) > 0)
                {
                    throw new bA(544, "CashOverAmount is only valid for Discover cards.");
                }

                // The cumulative amount is added as amount type 43. The request.m argument is 12
                // after a cash-over entry and 15 otherwise.
                if (this.aci.P("I") && Y(this.GetCumulativeAmount()) > 0 && (cardType == 1 || cardType == 7 || cardType == 4))
                {
                    this.AppendAdditionalAmount(this.request, "43", this.GetCumulativeAmount());
                    if (flag2)
                    {
                        this.request.m(12, 28);
                    }
                    else
                    {
                        this.request.m(15, 28);
                    }
                }

                bwt.l(this.request, (byte) 29);
                bwt.J(this.request, "026");
                if (Y(this.GetCashOverAmount()) > 0 && Ox() == 1)
                {
                    bwt.J(this.request, "C");
                }
                else
                {
                    bwt.J(this.request, "A");
                }

                bwt.l(this.request, (byte) 28);
                flag = false;
            }

            // Group 025 copies the stored surcharge text unchanged.
            if (Y(this.GetSurchargeAmount()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("025");
                this.request.G(this.GetSurchargeAmount());
                bwt.l(this.request, (byte) 28);
                flag = false;
            }

            // Group 027 is sent when a POS data code or EMV data is present. ParsePosDataCode
            // rebuilds the slots first, so a bad name or value throws 511 here.
            if ((Y(this.GetPosDataCode()) > 0) || (Y(this.GetEmvData()) > 0))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                ParsePosDataCode();
                if (aci.P("I") && Y(GetCumulativeAmount()) > 0 && cardType == 4)
                {
                    SetPosDataCodeValue(4, "I");
                }

                this.request.G("027");
                bwt.v(this.request, this.BuildPosDataCode(), 12);
            }

            // For card type 3, group 028 can appear twice: once for the CNP data and once for
            // either the airline data (only when Oe() returns 7) or the goods-sold data.
            if (Y(this.GetAmexCnpInternetPhoneData()) > 0 && cardType == 3)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                ParseAmexCnpData();
                this.request.G("028");
                this.request.G(BuildAmexCnpData());
                bwt.l(this.request, (byte) 28);
            }

            if (Y(this.GetAmexAirlinePassengerData()) > 0 && cardType == 3 && this.Oe() == 7)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                ParseAmexAirlineData();
                this.request.G("028");
                this.request.G(this.BuildAmexAirlineData());
                bwt.l(this.request, (byte) 28);
            }
            else if (Y(this.GetAmexCpGoodsSoldData()) > 0 && cardType == 3)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                ParseAmexGoodsData();
                this.request.G("028");
                this.request.G(this.BuildAmexGoodsData());
                bwt.l(this.request, (byte) 28);
            }

            // Extended AVS for card types 3 and 4 writes group 029 with the zip at width 9, a 28,
            // the address at width 19 and fifteen more 28s. It then writes a 29 and the bare 048
            // identifier, which the reply answers with cardholder verification.
            if (GetSendExtendedAvs() && (cardType == 3 || cardType == 4))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("029");
                bwt.v(this.request, this.GetCustomerZip(), 9);
                bwt.l(this.request, (byte) 28);
                bwt.v(this.request, this.GetCustomerAddress(), 19);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 28);
                bwt.l(this.request, (byte) 29);
                this.request.G("048");
            }

            // Group 062 takes either the Heartland device id (after 002, width 4, when Ox()
            // returns 1) or, failing that, the token requestor id, never both.
            if (Ox() == 1 && Y(this.GetHeartlandDeviceId()) > 0)
            {
                if (Y(this.GetHeartlandDeviceId()) > 4) throw new bA(593, "HeartlandDeviceId must be 4 characters or less.");
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("062");
                this.request.G("002");
                bwt.v(this.request, this.GetHeartlandDeviceId(), 4);
            }
            else if (Y(GetTokenRequestorId()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("062");
                bwt.J(this.request, GetTokenRequestorId());
                bwt.l(this.request, (byte) 28);
            }

            // Group 049 carries OF(), the value RetrieveToken's error text calls the GenKey, and
            // the reply's 049 payload is stored in bxe.
            if (Y(this.OF()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("049");
                bwt.J(this.request, this.OF());
                bwt.l(this.request, (byte) 28);
            }

            if (Ox() == 0 && Y(this.GetTsysEtb()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("052");
                bwt.J(this.request, "V");
                bwt.J(this.request, GetTsysEtb());
                bwt.l(this.request, (byte) 28);
            }

            // The bare 053 group asks for a token when requestToken is set, Ox() returns 0 and no
            // token exists yet; the reply's 053 fills the token field.
            if (Ox() == 0 && GetRequestToken() && Y(GetToken()) == 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("053");
            }

            if (Y(this.GetEmvData()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("055");
                bwt.J(this.request, GetEmvData());
                bwt.l(this.request, (byte) 28);
            }

            // Group 056 is sent without its own closing 28 and only when every MIT condition
            // holds: Ox() at 0, card type 1 or 7, a message reason code, the merchant-initiated
            // flag and an MIT id.
            if (Ox() == 0 && (cardType == 1 || cardType == 7) && Y(this.GetMessageReasonCode()) > 0 && GetIsMerchantInitiatedTransaction() && Y(GetMitTransactionId()) > 0)
            {
                if (flag == false) bwt.l(this.request, (byte)29);
                this.request.G("056");
                bwt.J(this.request, GetMessageReasonCode());
            }

            // The bare 034 group is sent for every card of type 1 or 7; the card level comes back
            // in reply group 034.
            if (cardType == 1 || cardType == 7)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("034");
            }

            // Group 060 writes the domain server at width 1 (or nothing), a 28, the mobile device
            // type (or nothing) and a 28, so both positions are present even when only one value
            // is set.
            if ((Y(this.GetMobileDeviceType()) > 0 || Y(this.GetDomainServer()) > 0) && cardType == 2)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("060");

                if (Y(this.GetDomainServer()) > 0)
                {
                    bwt.A(this.request, this.GetDomainServer(), 1);
                }

                bwt.l(this.request, (byte) 28);
                if (Y(this.GetMobileDeviceType()) > 0)
                {
                    bwt.J(this.request, this.GetMobileDeviceType());
                }

                bwt.l(this.request, (byte) 28);
            }

            // The bare 061 group for card type 1 with Ox() at 0 asks for the spend qualified
            // indicator that comes back in reply group 061.
            if (Ox() == 0 && cardType == 1)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("061");
            }

            // All location detail checks run before anything of group 063 is written, so a missing
            // or badly sized value throws 593 without a partial group in the request. Postal must
            // have Y from 5 to 10, name up to 30, address up to 20, region up to 3 and country
            // exactly 3.
            if (cardType == 3 && Y(this.GetMerchantSellerId()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                if (Y(GetLocationDetailName()) == 0) throw new bA(593, "Required LocationDetailName is missing.");
                if (Y(GetLocationDetailAddress()) == 0) throw new bA(593, "Required LocationDetailAddress is missing.");
                if (Y(GetLocationDetailPhone()) == 0) throw new bA(593, "Required LocationDetailPhone is missing.");
                if (Y(GetLocationDetailEmail()) == 0) throw new bA(593, "Required LocationDetailEmail is missing.");
                if (Y(GetLocationDetailPostal()) == 0) throw new bA(593, "Required LocationDetailPostal is missing.");
                if (Y(GetLocationDetailCity()) == 0) throw new bA(593, "Required LocationDetailCity is missing.");
                if (Y(GetLocationDetailRegion()) == 0) throw new bA(593, "Required LocationDetailRegion is missing.");
                if (Y(GetLocationDetailCountry()) == 0) throw new bA(593, "Required LocationDetailCountry is missing.");
                if (Y(GetAmexAggregatorName()) == 0) throw new bA(593, "Required AmexAggregatorName is missing.");
                if (Y(GetLocationDetailPostal()) < 5 || Y(GetLocationDetailPostal()) > 10) throw new bA(593, "LocationDetailPostal should be 5-10 bytes long.");
                if (Y(GetLocationDetailName()) > 30) throw new bA(593, "LocationDetailName must be up to 30 bytes long.");
                if (Y(GetLocationDetailAddress()) > 20) throw new bA(593, "LocationDetailAddress must be up to 20 bytes long.");
                if (Y(GetLocationDetailRegion()) > 3) throw new bA(593, "LocationDetailRegion cannot be greater than 3 bytes long.");
                if (Y(GetLocationDetailCountry()) != 3) throw new bA(593, "LocationDetailCountry must be 3 bytes long.");
                        
                Lt unused = new Lt();
                
                this.request.G("063");
                bwt.J(this.request, this.GetMerchantSellerId());
                bwt.l(this.request, (byte) 28);
                
                bwt.J(this.request, this.GetLocationDetailName());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetLocationDetailAddress());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetLocationDetailPhone());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetLocationDetailEmail());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetLocationDetailPostal());
                bwt.l(this.request, (byte) 28);
                bwt.v(this.request, GetLocationDetailCity(), 13);
                bwt.l(this.request, (byte) 28);
                bwt.v(this.request, this.GetLocationDetailRegion(), 3);
                bwt.l(this.request, (byte) 28);
                bwt.v(this.request, GetLocationDetailCountry(), 3);
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, GetAmexAggregatorName());
                bwt.l(this.request, (byte) 28);
            }

            // Group 066 follows the field order of the payment facilitator setters: identifier
            // zero-filled to 11, name, sub-merchant id space-filled to 15, city, state, country
            // and postal code, each closed with 28.
            if (cardType == 2 && Y(GetPfNameSubMerchantName()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }
                
                // Payment Facilitator.
                this.request.G("066");
                bwt.I(this.request, GetPfIdentifier(), 11, '0', 2);
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, GetPfNameSubMerchantName());
                bwt.l(this.request, (byte) 28);
                bwt.I(this.request, this.GetPfSubMerchantIdentifier(), 15, ' ', 1);
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetPfSubMerchantCity());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, GetPfSubMerchantState());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetPfSubMerchantCountry());
                bwt.l(this.request, (byte) 28);
                bwt.J(this.request, this.GetPfSubMerchantPostalCode());
                bwt.l(this.request, (byte) 28);
            }

            // Group 067 is sent only for card type 2 with Ox() at 0 and a transaction type other
            // than 4 or 5.
            if (Ox() == 0 && cardType == 2 && Y(this.GetAuthorizationIndicator()) > 0 && transactionType != 4 && transactionType != 5)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("067");
                bwt.J(this.request, this.GetAuthorizationIndicator());
            }

            if (Ox() == 0 && Y(GetLaneId()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("069");
                bwt.J(this.request, GetLaneId());
            }

            // Group 071 carries the POS environment indicator for card types 1 and 7 with Ox() at
            // 0, without a closing 28.
            if (Ox() == 0 && (cardType == 1 || cardType == 7) && Y(this.GetPosEnvironmentIndicator()) > 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("071");
                bwt.J(this.request, this.GetPosEnvironmentIndicator());
            }

            // Group 072 is sent for card type 2 when Oe() returns 4, the ECI is authenticated and
            // sendG3v072 is on. Since Ly sets ECI 7 and sendG3v072 true, that is the default. It
            // carries the security indicator and indicator when both are set, and 210 otherwise.
            if (cardType == 2 && Oe() == 4 && IsAuthenticatedEci() && this.GetSendG3v072())
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                bwt.J(this.request, "072");
                if (Y(GetUcafIndicator()) > 0 && Y(GetUcafSecurityIndicator()) > 0)
                {
                    bwt.v(this.request, GetUcafSecurityIndicator(), 2);
                    bwt.v(this.request, GetUcafIndicator(), 1);
                }
                else
                {
                    this.request.G("210");
                }

                bwt.l(this.request, (byte) 28);
            }

            // The bare 074 group for card type 2 with Ox() at 0 asks for the integrity class that
            // reply group 074 returns.
            if (cardType == 2 && Ox() == 0)
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("074");
            }

            // Group 078 writes both values with their 28s even when only one is set, keeping the
            // directory server id in the second position.
            if (Ox() == 0 && (Y(this.GetProgramProtocol()) > 0 || Y(this.GetDirectoryServerTxnId()) > 0))
            {
                if (flag == false)
                {
                    bwt.l(this.request, (byte) 29);
                }

                this.request.G("078");

                bwt.J(this.request, this.GetProgramProtocol());
                bwt.l(this.request, (byte) 28);

                bwt.J(this.request, this.GetDirectoryServerTxnId());
                bwt.l(this.request, (byte) 28);
            }

            // Byte 3 closes the message, and the result of bwt.x(request) becomes the return value
            // of BuildMessage and BuildCreditMessage.
            bwt.l(this.request, (byte) 3);
            return bwt.x(this.request);
        }

        /// <summary>
        /// Throws 544 unless both bxf and m are non-empty, then writes OZ() at width 6 and Hw() at
        /// width 4 after 020, followed by two 28s.
        /// </summary>
        protected internal int AppendDeveloperInfo(mq target)
        {
            if (!(this.bxf.W() > 0 && this.m.W() > 0))
                throw new bA(544, "Both a DeveloperId and a VersionId must be specified to build Group 020.");
            bwt.J(target, "020");
            bwt.v(target, this.OZ(), 6);
            bwt.v(target, Hw(), 4);
            bwt.l(target, (byte) 28);
            bwt.l(target, (byte) 28);
            return 0;
        }

        /// <summary>
        /// An empty amount adds nothing. Otherwise it writes "00", the amount type, base.C(), "C"
        /// and the amount at width 12, each followed by 28. For a cash-over the type is 80, the
        /// same code ParseResponse reads back from reply group 022.
        /// </summary>
        protected internal int AppendAdditionalAmount(mq target, string amountType, string amount)
        {
            int result = 0;

            if (Y(amount) == 0)
            {
                return 0;
            }

            target.G("00");
            target.b(28);
            target.G(amountType);
            target.b(28);
            target.G(base.C());
            target.b(28);
            target.G("C");
            target.b(28);
            bwt.A(target, amount, 12);
            target.b(28);

            return result;
        }

        /// <summary>
        /// Determines the card type code of the given card.
        /// </summary>
        protected internal int GetCardType(pcH value)
        {
            // Manually entered cards are classified from card.F() with pcA.F, and track cards by
            // loading card.G() into a pcA. Any bA thrown on the way gives 0, which matches none of
            // the card-type tests in BuildMessage or BuildDetailAggregate, so such a card gets
            // none of the brand-specific groups.
            int cardType = 0;
            try
            {
                if (!value.C())
                {
                    pcA cardInfo = new pcA();

                    cardInfo.W(value.G());
                    cardInfo.Dy();
                    cardType = cardInfo.DO();
                }
                else
                {
                    cardType = pcA.F(value.F());
                }
            }
            catch (bA)
            {
                cardType = 0;
            }

            return cardType;
        }

        /// <summary>
        /// True when the ECI is any of 5, 6, 7, 8 or A; the code is written as the negation of
        /// "none of them match". Ly's default ECI of 7 counts as authenticated.
        /// </summary>
        protected internal bool IsAuthenticatedEci()
        {
            return !(J(this.GetEci(), "5") != 0 && J(this.GetEci(), "6") != 0 && J(this.GetEci(), "7") != 0 && J(this.GetEci(), "8") != 0 && J(this.GetEci(), "A") != 0);
        }

        /// <summary>
        /// The slot list is re-sized with r() and b(12), and every empty slot gets its default: 0
        /// for slots 0, 6, 9 and 10, 1 for slot 11, and 9 for the rest. The names in posDataCode
        /// then overwrite single slots.
        /// </summary>
        protected internal int ParsePosDataCode()
        {
            int result = 0;
            Lt message = new Lt();

            this.posDataCodeValues.r();
            this.posDataCodeValues.b(12);

            if (Y(this.GetPosDataCodeValue(0)) == 0) this.SetPosDataCodeValue(0, "0");
            if (Y(this.GetPosDataCodeValue(1)) == 0) this.SetPosDataCodeValue(1, "9");
            if (Y(this.GetPosDataCodeValue(2)) == 0) this.SetPosDataCodeValue(2, "9");
            if (Y(this.GetPosDataCodeValue(3)) == 0) this.SetPosDataCodeValue(3, "9");
            if (Y(this.GetPosDataCodeValue(4)) == 0) this.SetPosDataCodeValue(4, "9");
            if (Y(this.GetPosDataCodeValue(5)) == 0) this.SetPosDataCodeValue(5, "9");
            if (Y(this.GetPosDataCodeValue(6)) == 0) this.SetPosDataCodeValue(6, "0");
            if (Y(this.GetPosDataCodeValue(7)) == 0) this.SetPosDataCodeValue(7, "9");
            if (Y(this.GetPosDataCodeValue(8)) == 0) this.SetPosDataCodeValue(8, "9");
            if (Y(this.GetPosDataCodeValue(9)) == 0) this.SetPosDataCodeValue(9, "0");
            if (Y(this.GetPosDataCodeValue(10)) == 0) this.SetPosDataCodeValue(10, "0");
            if (Y(this.GetPosDataCodeValue(11)) == 0) this.SetPosDataCodeValue(11, "1");

            // Pairs are split on ';' and then on '='. A value whose W() is not 1 throws 511 naming
            // the pair, the pair.m() test throws 502, and a name not among the twelve throws 511.
            // Example: "CardInputCap=5;PINCaptureCap=4" sets slots 0 and 11.
            mm pairs = new mm();
            pairs.Y(this.posDataCode.U(), ";");
            pairs.U(true);

            while (pairs.m())
            {
                mm pair = new mm();
                pair.Y(pairs.W(), "=");
                Lt name = new Lt();
                Lt value = new Lt();
                name.m(pair.W());
                name.c();
                value.m(pair.W());
                value.c();

                if (value.W() != 1)
                {
                    message.h();
                    message.m("An invalid value was specified for the '");
                    message.Q(name.U());
                    message.Q("' POSDataCode. Please see the help file.");
                    throw new bA(511, message.U());
                }

                if (!pair.m())
                {
                    throw new bA(502, "Invalid POSDataCode name-value pair format specified.");
                }

                if (name.o("CardInputCap"))
                {
                    this.SetPosDataCodeValue(0, value.U());
                }
                else if (name.o("CardholderAuthCap"))
                {
                    this.SetPosDataCodeValue(1, value.U());
                }
                else if (name.o("CardCaptureCap"))
                {
                    this.SetPosDataCodeValue(2, value.U());
                }
                else if (name.o("TerminalOpEnv"))
                {
                    this.SetPosDataCodeValue(3, value.U());
                }
                else if (name.o("CardholderPresent"))
                {
                    this.SetPosDataCodeValue(4, value.U());
                }
                else if (name.o("CardPresent"))
                {
                    this.SetPosDataCodeValue(5, value.U());
                }
                else if (name.o("CardInputMode"))
                {
                    this.SetPosDataCodeValue(6, value.U());
                }
                else if (name.o("CardholderAuthMethod"))
                {
                    this.SetPosDataCodeValue(7, value.U());
                }
                else if (name.o("CardholderAuthEntity"))
                {
                    this.SetPosDataCodeValue(8, value.U());
                }
                else if (name.o("CardOutputCap"))
                {
                    this.SetPosDataCodeValue(9, value.U());
                }
                else if (name.o("TerminalOutputCap"))
                {
                    this.SetPosDataCodeValue(10, value.U());
                }
                else if (name.o("PINCaptureCap"))
                {
                    this.SetPosDataCodeValue(11, value.U());
                }
                else
                {
                    message.h();
                    message.m("Invalid POSDataCode name specified: '");
                    message.Q(name.U());
                    message.Q("'");
                    throw new bA(511, message.U());
                }
            }

            return result;
        }

        /// <summary>
        /// Pairs are split on '|' and '=', and the nine known names fill slots 0 to 8 in the order
        /// BuildAmexCnpData writes them; any other name throws 511. No value check runs here, so
        /// slot contents are sent as given, apart from the zero-fill of slots 6 to 8.
        /// </summary>
        protected internal int ParseAmexCnpData()
        {
            int result = 0;
            Lt message = new Lt();
            mm pairs = new mm();
            pairs.Y(amexCnpInternetPhoneData.U(), "|");
            pairs.U(true);

            while (pairs.m())
            {
                mm pair = new mm();
                pair.Y(pairs.W(), "=");
                Lt name = new Lt();
                Lt value = new Lt();
                name.m(pair.W());
                name.c();
                value.m(pair.W());
                value.c();

                if (name.o("CustomerEmail"))
                {
                    SetAmexCnpValue(0, value.U());
                }
                else if (name.o("CustomerHostName"))
                {
                    SetAmexCnpValue(1, value.U());
                }
                else if (name.o("BrowserType"))
                {
                    SetAmexCnpValue(2, value.U());
                }
                else if (name.o("ShipToCountry"))
                {
                    SetAmexCnpValue(3, value.U());
                }
                else if (name.o("ShippingMethod"))
                {
                    SetAmexCnpValue(4, value.U());
                }
                else if (name.o("ProductSKU"))
                {
                    SetAmexCnpValue(5, value.U());
                }
                else if (name.o("CustomerIP"))
                {
                    SetAmexCnpValue(6, value.U());
                }
                else if (name.o("CustomerANI"))
                {
                    SetAmexCnpValue(7, value.U());
                }
                else if (name.o("CustomerIIDigits"))
                {
                    SetAmexCnpValue(8, value.U());
                }
                else
                {
                    message.h();
                    message.m("Invalid AmexCNPInternetPhoneData name specified: '");
                    message.Q(name.U());
                    message.Q("'");
                    throw new bA(511, message.U());
                }
            }

            return result;
        }

        /// <summary>
        /// Each name has its own rule: dates through SetDepartureDate, names through
        /// SetAmexAirlineName, origin and destination with Y from 3 to 5, cities 2 to 10, carriers
        /// 1 to 9 and passengers 1 to 999 through ng and x, and e-ticket through SetETicket.
        /// Unknown names throw 511.
        /// </summary>
        protected internal int ParseAmexAirlineData()
        {
            int result = 0;
            Lt message = new Lt();
            mm pairs = new mm();
            pairs.Y(amexAirlinePassengerData.U(), "|");
            pairs.U(true);

            while (pairs.m())
            {
                mm pair = new mm();
                pair.Y(pairs.W(), "=");
                Lt name = new Lt();
                Lt value = new Lt();
                name.m(pair.W());
                name.c();
                value.m(pair.W());
                value.c();

                if (name.o("DepartureDate"))
                {
                    SetDepartureDate(value.U());
                }
                else if (name.o("PassengerName"))
                {
                    SetAmexAirlineName(23, 40, 1, value.U());
                }
                else if (name.o("CardMemberName"))
                {
                    SetAmexAirlineName(23, 40, 2, value.U());
                }
                else if (name.o("Origin"))
                {
                    {
                        if (Y(value.U()) > 5) throw new bA(593, "Origin is not valid.");
                        if (Y(value.U()) < 3) throw new bA(593, "Origin is not valid.");
                    }
                    SetAmexAirlineValue(3, value.U());
                }
                else if (name.o("Destination"))
                {
                    if (Y(value.U()) > 5) throw new bA(593, "Destination is not valid.");
                    if (Y(value.U()) < 3) throw new bA(593, "Destination is not valid.");
                    SetAmexAirlineValue(4, value.U());
                }
                else if (name.o("NumberOfCities"))
                {
                    if (!ng(value.U())) throw new bA(593, "Invalid NumberOfCities.");
                    if (x(value.U()) < 2 || x(value.U()) > 10) throw new bA(593, "Invalid NumberOfCities.");
                    SetAmexAirlineValue(5, value.U());
                }
                else if (name.o("RoutingCities"))
                {
                    // Routing cities and airline carriers pass through value.J("/") and, when it
                    // holds, value.b(0, value.W() - 1) before storing.
                    if (value.J("/")) value.b(0, value.W() - 1);
                    SetAmexAirlineValue(6, value.U());
                }
                else if (name.o("NumberOfAirlineCarriers"))
                {
                    if (!ng(value.U())) throw new bA(593, "Invalid NumberOfAirlineCarriers.");
                    if (x(value.U()) < 1 || x(value.U()) > 9) throw new bA(593, "Invalid NumberOfAirlineCarriers.");
                    SetAmexAirlineValue(7, value.U());
                }
                else if (name.o("AirlineCarriers"))
                {
                    if (value.J("/")) value.b(0, value.W() - 1);
                    SetAmexAirlineValue(8, value.U());
                }
                else if (name.o("FareBasis"))
                {
                    SetAmexAirlineValue(9, value.U());
                }
                else if (name.o("NumberOfPassengers"))
                {
                    if (!ng(value.U())) throw new bA(593, "Invalid NumberOfPassengers.");
                    if (x(value.U()) < 1 || x(value.U()) > 999) throw new bA(593, "Invalid NumberOfPassengers.");
                    SetAmexAirlineValue(10, value.U());
                }
                else if (name.o("ETicket"))
                {
                    SetETicket(value.U());
                }
                else if (name.o("ReservationCode"))
                {
                    SetAmexAirlineValue(12, value.U());
                }
                else
                {
                    message.h();
                    message.m("Invalid AmexAirlinePassengerData name specified: '");
                    message.Q(name.U());
                    message.Q("'");
                    throw new bA(511, message.U());
                }
            }

            // The lists are checked only after every pair has been read, so the counts may appear
            // anywhere in the string. The carrier count must be one less than the city count: 3
            // cities with 2 carriers passes, 3 with 3 throws 593.
            int cityCount = amexAirlineValues.l(5);
            int carrierCount = amexAirlineValues.l(7);
            if (carrierCount != cityCount - 1) throw new bA(593, "Invalid NumberOfCities or NumberOfAirlineCarriers. Check the help file for more information");
            SetAmexAirlineList(6, amexAirlineValues.r(6), cityCount, 10);
            SetAmexAirlineList(8, amexAirlineValues.r(8), carrierCount, 9);
            return result;
        }

        /// <summary>
        /// ProductCode, stored in slot 0, is the only name accepted; anything else throws 511.
        /// </summary>
        protected internal int ParseAmexGoodsData()
        {
            int result = 0;
            Lt message = new Lt();
            mm pairs = new mm();
            pairs.Y(amexCpGoodsSoldData.U(), "|");
            pairs.U(true);

            while (pairs.m())
            {
                mm pair = new mm();
                pair.Y(pairs.W(), "=");
                Lt name = new Lt();
                Lt value = new Lt();
                name.m(pair.W());
                name.c();
                value.m(pair.W());
                value.c();

                if (name.o("ProductCode"))
                {
                    this.SetAmexGoodsValue(0, value.U());
                }
                else
                {
                    message.h();
                    message.m("Invalid AmexCPGoodsSoldData name specified: '");
                    message.Q(name.U());
                    message.Q("'");
                    throw new bA(511, message.U());
                }
            }

            return result;
        }

        /// <summary>
        /// The target is reset with h() first, so an empty value clears the surcharge. A value
        /// whose Y is 9 is kept only when it starts with D or C; a value with Y above 9 throws 502.
        /// </summary>
        protected internal int SetSurchargeField(Lt target, string value)
        {
            int result = 0;

            target.h();

            if (Y(value) > 0)
            {
                if (Y(value) == 9)
                {
                    if (A(value, "D", 1) == 0 || A(value, "C", 1) == 0)
                    {
                        if (Y(value) != 9)
                        {
                            throw new bA(502, "SurchargeAmount must be 9 characters in length. See help for format information.");
                        }

                        target.m(value);
                    }
                }
                else if (Y(value) < 9)
                {
                    // Shorter values get D and 8 - Y(value) zeros before the value, after bwt.G
                    // accepts it. Example: if Y returns 3 for "125", five zeros are added, giving
                    // "D00000125", nine characters.
                    target.Q("D");
                    for (int index = 0; index < (8 - Y(value)); index++)
                    {
                        target.Q("0");
                    }

                    if (bwt.G(value) == false)
                    {
                        throw new bA(502, "Invalid SurchargeAmount format. See help for format information.");
                    }

                    target.Q(value);
                }
                else
                {
                    throw new bA(502, "Invalid SurchargeAmount format. See help for format information.");
                }
            }

            return result;
        }

        /// <summary>
        /// Milliseconds since the Unix epoch from DateTime.UtcNow. Only differences between two
        /// calls are used, as deadlines and waits.
        /// </summary>
        private long CurrentTimeMillis()
        {
            DateTime currentDate = DateTime.UtcNow;

            return (long)(currentDate - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>
        /// The pending limit is checked against the list size, not pendingResponseCount. If no
        /// connection exists, one is opened under lock(aal) with connecting set, so DoEvents does
        /// not read replies meanwhile. The request is then built, handed to A(request, false),
        /// recorded with its deadline and aggregate, and the fields are reset for the next request.
        /// </summary>
        public int SendInterleaved()
        {
            psm pending;

            if (this.pendingResponses.n() >= this.maxPendingResponses)
            {
                throw new bA(596, "The maximum number of pending responses has been exceeded. Retry after one or more response has been received.");
            }

            if (this.tr() == false)
            {
                lock (this.aal)
                {
                    this.connecting = true;
                    ((nW)this).J(this.OJ(), this.Or());
                    this.nn(5);
                    this.bwy.W();
                    this.connecting = false;
                }
            }

            BuildCreditMessage();

            A(request, false);
            pendingResponseCount++;

            pending = new psm();
            long now = CurrentTimeMillis();

            // The entry records OC(), the same number BuildHeader wrote in the request, and a
            // deadline of now plus interleavedTimeout times 1000. With the default 60 seconds,
            // that is now + 60000.
            pending.t(this.OC());
            pending.e(now + (this.interleavedTimeout * 1000));

            // Types 4 and 5 store an empty aggregate because BuildDetailAggregate throws 604 for
            // them.
            if (transactionType == 4 || transactionType == 5)
                pending.r("");
            else
                pending.r(this.BuildDetailAggregate());

            this.pendingResponses.Add(pending);
            
            // Reset runs only after the entry is added, and it sets interleaved to true again.
            this.ResetForNextTransaction();

            return 0;
        }

        /// <summary>
        /// Returns -1 with nothing pending, otherwise the milliseconds until the head entry's
        /// deadline. With entries pending and no connection it throws 595. Expired head entries are
        /// reported through O with code 597 and removed, one after another.
        /// </summary>
        protected internal int CheckPendingTimeouts()
        {
            int result = 0;
            long now;
            psm pending;

            if (this.pendingResponses.n() > 0)
            {
                if (this.tr() == false)
                {
                    throw new bA(595, "Host Disconnect.");
                }

                now = CurrentTimeMillis();

                lock (this.aal)
                {
                    // Only the head is compared with the clock. Entries are appended in send order
                    // with now plus the current timeout, so this relies on the head having the
                    // earliest deadline.
                    while (this.pendingResponses.n() > 0)
                    {
                        pending = (psm) this.pendingResponses.Y(0);

                        if (pending.l() <= now)
                        {
                            this.O(597, "Pending response timed out.  Transaction number: " + pending.d());
                            this.RemovePending(pending.d());
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                // The clock is read again for the wait, so a head that expired after the scan
                // gives zero or less, and DoEvents then calls VA().
                if (this.pendingResponses.n() == 0)
                    return -1;

                pending = (psm) this.pendingResponses.Y(0);
                return (int) (pending.l() - CurrentTimeMillis());
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Removes the first entry with a matching number and does nothing when none matches; the
        /// return value is always 0.
        /// </summary>
        protected internal int RemovePending(int transactionNumber)
        {
            // Locate this response/transaction number in our list.
            int found, index;
            psm pending;

            lock (this.aal)
            {
                found = -1;
                for (index = 0; index < this.pendingResponses.n(); index++)
                {
                    pending = (psm) this.pendingResponses.Y(index);

                    if (transactionNumber == pending.d())
                    {
                        found = index;
                        break;
                    }
                }

                if (found >= 0)
                {
                    this.pendingResponses.J(found);
                }
            }

            return 0;
		}

        /// <summary>
        /// Takes complete frames out of bwy, parses each one and matches it to a pending entry. It
        /// returns as soon as no frame start (130) is found, the frame's ETX is missing, or the
        /// buffer does not yet reach end + 2. A lone 149, which the code treats as a negative
        /// acknowledgment, throws 595, and a lone 5 is dropped with bwy.W().
        /// </summary>
        protected internal void ReadInterleavedResponses()
        {
            while (bwy.d() > 0)
            {
                if (bwy.d() == 1 && bwy.Gv(0) == 149)
                { // Negative Acknowledgment.
                    throw new bA(595, "Negative Acknowledge received from host.");
                }

                if (bwy.d() == 1 && bwy.Gv(0) == 5)
                {
                    bwy.W();
                }

                lock (this.aal)
                {
                    int start = bwy.Gy(130);
                    int next = -1;

                    if (start >= 0)
                    {
                        next = bwy.Y((byte) 130, start + 1);
                        int end = bwy.Y((byte) 3, start + 1);

                        if (next >= 0)
                        {
                            // A 130 directly after the ETX is taken as part of this frame, and the
                            // search moves on to the 130 after it.
                            if (next == end + 1)
                            {
                                next = bwy.Y((byte) 130, next + 1);
                            }
                        }

                        if (end <= start)
                        {
                            // No ETX found.
                            return;
                        }

                        this.ClearResponse();

                        bwx.GQ(this.bwy);
                        // When another frame start follows, bwx takes the range from start to next
                        // and bwy keeps the rest from next. Otherwise the frame ends at end + 2,
                        // and if bwy is not that long yet, bwx is reset and the loop waits for
                        // more data.
                        if (next > 0)
                        {
                            bwx.R(start, next);
                            bwy.r(next);
                        }
                        else if (end + 2 <= bwy.d())
                        {
                            bwx.R(start, end + 2);
                            bwy.GK(end + 2);
                        }
                        else
                        {
                            bwx.W();
                            return;
                        }

                        // Each frame is parsed into the shared reply fields, which ClearResponse
                        // reset just before, then y(...) receives the number, code, text and
                        // approval code before the pending entry is removed.
                        this.HO();
                        this.ParseResponse(this.bwx);

                        pendingResponseCount--;

                        this.y(this.responseTransactionNumber.U(), this.responseCode.U(), this.responseText.U(), this.responseApprovalCode.U());

                        this.RemovePending(this.responseTransactionNumber.Y());
                    }
                    else
                    {
                        return;
                    }
                }
            }
		}

        /// <summary>
        /// Does nothing when tr() is false; otherwise sends the two-character psE.bwu message
        /// through nd and then calls VY(false).
        /// </summary>
        public void DisconnectInterleaved()
        {
            if (tr())
            {
                mq message = new mq();

                message.W(psE.bwu, 2);
                this.nd(message);
                this.VY(false);
            }
        }

        /// <summary>
        /// Dispatches a property by name (property.o) and direction (property.A() reads, anything
        /// else writes). Reads return strings, with booleans as "True" or "False". Most writes go
        /// through the same setters callers use, so their checks and exceptions apply, while
        /// IsExistingDebtPayment, SendCommCardInd, InterleavedMode, InterleavedTimeout and the
        /// pending limit are assigned directly. Writes then fall through to the final return of "".
        /// </summary>
        protected internal override string R(bY property)
        {
            pcV parser;

            if (property.o("AccountDataSource"))
            {
                if (property.A())
                    return GetAccountDataSource();
                else
                    SetAccountDataSource(property.x());
            }
            else if (property.o("DeviceCode"))
            {
                if (property.A())
                    return this.Od();
                else
                    W(property.x());
            }
            else if (property.o("IsExistingDebtPayment"))
            {
                if (property.A())
                    return isExistingDebtPayment ? "True" : "False";
                else
                    isExistingDebtPayment = property.I();
            }
            else if (property.o("ACI"))
            {
                if (property.A())
                    return GetAci();
                else
                    SetAci(property.x());
            }
            else if (property.o("ECI"))
            {
                if (property.A())
                    return this.GetEci();
                else
                    SetEci(property.x());
            }
            else if (property.o("MessageReasonCode"))
            {
                if (property.A())
                    return this.GetMessageReasonCode();
                else
                    SetMessageReasonCode(property.x());
            }
            else if (property.o("POSEnvironmentIndicator"))
            {
                if (property.A())
                    return this.GetPosEnvironmentIndicator();
                else
                    SetPosEnvironmentIndicator(property.x());
            }
            else if (property.o("XID"))
            {
                if (property.A())
                    return this.GetXid();
                else
                    SetXid(property.x());
            }
            else if (property.o("CAVV"))
            {
                if (property.A())
                    return this.GetCavv();
                else
                    SetCavv(property.x());
            }
            else if (property.o("UCAFIndicator"))
            {
                if (property.A())
                    return this.GetUcafIndicator();
                else
                    SetUcafIndicator(property.x());
            }
            else if (property.o("UCAFData"))
            {
                if (property.A())
                    return this.GetUcafData();
                else
                    SetUcafData(property.x());
            }
            else if (property.o("UCAFSecurityIndicator"))
            {
                if (property.A())
                    return this.GetUcafSecurityIndicator();
                else
                    SetUcafSecurityIndicator(property.x());
            }
            else if (property.o("ResponseUCAF"))
            {
                // Reply-only properties send writes to base.R instead of changing the field.
                if (property.A())
                    return this.responseUcaf.U();
                else
                    return base.R(property);
            }
            else if (property.o("IndustryCode"))
            {
                // IndustryCode reads and writes bwv directly; ResetForNextTransaction's D test and
                // Ly's default of D both use the same bwv.
                if (property.A())
                    return this.bwv.U();
                else
                    bwv.m(property.x());
            }
            else if (property.o("CustomerZip"))
            {
                if (property.A())
                    return this.GetCustomerZip();
                else
                    SetCustomerZip(property.x());
            }
            else if (property.o("CardholderId"))
            {
                if (property.A())
                    return GetCardholderId();
                else
                    this.SetCardholderId(property.x());
            }
            else if (property.o("CustomerAddress"))
            {
                if (property.A())
                    return this.GetCustomerAddress();
                else
                    SetCustomerAddress(property.x());
            }
            else if (property.o("ResponseCAVV"))
            {
                if (property.A())
                    return this.responseCavv.U();
                else
                    return base.R(property);
            }
            else if (property.o("PurchaseIdentifier"))
            {
                if (property.A())
                    return this.GetPurchaseIdentifier();
                else
                    SetPurchaseIdentifier(property.x());
            }
            else if (property.o("SendCommCardInd"))
            {
                if (property.A())
                    return this.sendCommCardInd ? "True" : "False";
                else
                    this.sendCommCardInd = property.I();
            }
            else if (property.o("MITTransactionId"))
            {
                if (property.A())
                    return this.GetMitTransactionId();
                else
                    SetMitTransactionId(property.x());
            }
            else if (property.o("IncrementalTransId"))
            {
                if (property.A())
                    return this.GetIncrementalTransId();
                else
                    SetIncrementalTransId(property.x());
            }
            else if (property.o("IncrementalTransDate"))
            {
                if (property.A())
                    return GetIncrementalTransDate();
                else
                    SetIncrementalTransDate(property.x());
            }
            else if (property.o("IncrementalTransTime"))
            {
                if (property.A())
                    return GetIncrementalTransTime();
                else
                    this.SetIncrementalTransTime(property.x());
            }
            else if (property.o("IncrementalApprovalCode"))
            {
                if (property.A())
                    return GetIncrementalApprovalCode();
                else
                    SetIncrementalApprovalCode(property.x());
            }
            else if (property.o("IncrementalRetrievalNumber"))
            {
                if (property.A())
                    return GetIncrementalRetrievalNumber();
                else
                    SetIncrementalRetrievalNumber(property.x());
            }
            else if (property.o("CumulativeAmount"))
            {
                if (property.A())
                    return GetCumulativeAmount();
                else
                    SetCumulativeAmount(property.x());
            }
            else if (property.o("ResponseStoreNumber"))
            {
                if (property.A())
                    return this.GetResponseStoreNumber();
                else
                    return base.R(property);
            }
            else if (property.o("ResponseTerminalNumber"))
            {
                if (property.A())
                    return this.GetResponseTerminalNumber();
                else
                    return base.R(property);
            }
            else if (property.o("ResponseTransactionIntegrityClass"))
            {
                if (property.A())
                    return this.responseTransactionIntegrityClass.U();
                else
                    return base.R(property);
            }
            else if (property.o("AllowPartialAuths"))
            {
                if (property.A())
                    return this.allowPartialAuths ? "True" : "False";
                else
                    this.SetAllowPartialAuths(property.I());
            }
            else if (property.o("IsMerchantInitiatedTransaction"))
            {
                if (property.A())
                    return this.isMerchantInitiatedTransaction ? "True" : "False";
                else
                    this.SetIsMerchantInitiatedTransaction(property.I());
            }
            else if (property.o("SendG3v072"))
            {
                if (property.A())
                    return this.sendG3v072 ? "True" : "False";
                else
                    this.SetSendG3v072(property.I());
            }
            else if (property.o("CashOverAmount"))
            {
                if (property.A())
                    return this.GetCashOverAmount();
                else
                    this.SetCashOverAmount(property.x());
            }
            else if (property.o("ResponseCashOverAmount"))
            {
                if (property.A())
                    return this.GetResponseCashOverAmount();
                else
                    return base.R(property);
            }
            else if (property.o("UseConfirmationRequest"))
            {
                if (property.A())
                    return GetUseConfirmationRequest() ? "True" : "False";
                else
                    SetUseConfirmationRequest(property.I());
            }
            else if (property.o("POSDataCode"))
            {
                if (property.A())
                    return this.GetPosDataCode();
                else
                    this.SetPosDataCode(property.x());
            }
            else if (property.o("AmexCNPInternetPhoneData"))
            {
                if (property.A())
                    return this.GetAmexCnpInternetPhoneData();
                else
                    SetAmexCnpInternetPhoneData(property.x());
            }
            else if (property.o("AmexAirlinePassengerData"))
            {
                if (property.A())
                    return this.GetAmexAirlinePassengerData();
                else
                    SetAmexAirlinePassengerData(property.x());
            }
            else if (property.o("AmexCPGoodsSoldData"))
            {
                if (property.A())
                    return this.GetAmexCpGoodsSoldData();
                else
                    SetAmexCpGoodsSoldData(property.x());
            }
            else if (property.o("SendExtendedAVS"))
            {
                if (property.A())
                    return GetSendExtendedAvs() ? "True" : "False";
                else
                    this.SetSendExtendedAvs(property.I());
            }
            else if (property.o("ResponseCardholderVerification"))
            {
                if (property.A())
                    return this.GetResponseCardholderVerification();
                else
                    return base.R(property);
            }
            else if (property.o("HeartlandDeviceId"))
            {
                if (property.A())
                    return this.GetHeartlandDeviceId();
                else
                    SetHeartlandDeviceId(property.x());
            }
            else if (property.o("ActivateTerminal"))
            {
                // Reading ActivateTerminal performs the whole exchange and returns "0";
                // DeactivateTerminal below works the same way.
                if (property.A())
                    return "" + this.ActivateTerminal();
                else
                    return base.R(property);
            }
            else if (property.o("DeactivateTerminal"))
            {
                if (property.A())
                    return "" + DeactivateTerminal();
                else
                    return base.R(property);
            }
            else if (property.o("AuthenticationCode"))
            {
                if (property.A())
                    return GetAuthenticationCode();
                else
                    this.SetAuthenticationCode(property.x());
            }
            else if (property.o("ChipConditionCode"))
            {
                if (property.A())
                    return this.GetChipConditionCode();
                else
                    this.SetChipConditionCode(property.x());
            }
            else if (property.o("ParseEMVData"))
            {
                // ParseEMVData parses the value with a fresh pcV in either direction and keeps
                // nothing, returning "".
                parser = new pcV();
                parser.l(property.x());
            }
            else if (property.o("TsysETB"))
            {
                // TsysETB writes take property.f(), not property.x() as the other string
                // properties do.
                if (property.A())
                    return "" + this.GetTsysEtb();
                else
                    this.SetTsysEtb(property.f());
            }
            else if (property.o("RequestToken"))
            {
                if (property.A())
                    return GetRequestToken() ? "True" : "False";
                else
                    this.SetRequestToken(property.I());
            }
            else if (property.o("ResponseTokenStatus"))
            {
                // A write to ResponseTokenStatus is ignored and returns "" without reaching
                // base.R.
                if (property.A())
                    return this.GetResponseTokenStatus();
            }
            else if (property.o("Token"))
            {
                if (property.A())
                    return this.GetToken();
                else
                    this.SetToken(property.x());
            }
            else if (property.o("RetrieveToken"))
            {
                // RetrieveToken runs the request on both reads and writes and returns "".
                this.RetrieveToken();
            }
            else if (property.o("SurchargeAmount"))
            {
                if (property.A())
                    return this.GetSurchargeAmount();
                else
                    this.SetSurchargeAmount(property.x());
            }
            else if (property.o("PFIdentifier"))
            {
                if (property.A())
                    return this.GetPfIdentifier();
                else
                    this.SetPfIdentifier(property.x());
            }
            else if (property.o("PFNameSubMerchantName"))
            {
                if (property.A())
                    return this.GetPfNameSubMerchantName();
                else
                    this.SetPfNameSubMerchantName(property.x());
            }
            else if (property.o("PFSubMerchantIdentifier"))
            {
                if (property.A())
                    return this.GetPfSubMerchantIdentifier();
                else
                    this.SetPfSubMerchantIdentifier(property.x());
            }
            else if (property.o("PFSubMerchantCity"))
            {
                if (property.A())
                    return this.GetPfSubMerchantCity();
                else
                    this.SetPfSubMerchantCity(property.x());
            }
            else if (property.o("PFSubMerchantState"))
            {
                if (property.A())
                    return this.GetPfSubMerchantState();
                else
                    this.SetPfSubMerchantState(property.x());
            }
            else if (property.o("PFSubMerchantCountry"))
            {
                if (property.A())
                    return this.GetPfSubMerchantCountry();
                else
                    this.SetPfSubMerchantCountry(property.x());
            }
            else if (property.o("PFSubMerchantPostalCode"))
            {
                if (property.A())
                    return this.GetPfSubMerchantPostalCode();
                else
                    this.SetPfSubMerchantPostalCode(property.x());
            }
            else if (property.o("AuthorizationIndicator"))
            {
                if (property.A())
                    return this.GetAuthorizationIndicator();
                else
                    this.SetAuthorizationIndicator(property.x());
            }
            else if (property.o("LaneId"))
            {
                if (property.A())
                    return this.GetLaneId();
                else
                    this.SetLaneId(property.x());
            }
            else if (property.o("DomainServer"))
            {
                if (property.A())
                    return this.GetDomainServer();
                else
                    this.SetDomainServer(property.x());
            }
            else if (property.o("MobileDeviceType"))
            {
                if (property.A())
                    return this.GetMobileDeviceType();
                else
                    this.SetMobileDeviceType(property.x());
            }
            else if (property.o("CVV2Option"))
            {
                if (property.A())
                    return this.GetCvv2Option();
                else
                    this.SetCvv2Option(property.x());
            }
            else if (property.o("InterleavedMode"))
            {
                // Switching InterleavedMode assigns the flag directly, without checking or
                // clearing pending entries.
                if (property.A())
                    return this.interleaved ? "True" : "False";
                else
                    this.interleaved = property.I();
            }
            else if (property.o("InterleavedTimeout"))
            {
                if (property.A())
                    return "" + this.interleavedTimeout;
                else
                    this.interleavedTimeout = property.R();
            }
            else if (property.o("PendingResponseCount") || property.o("MaxPendingResponseCount"))
            {
                // PendingResponseCount and MaxPendingResponseCount both name the limit; the live
                // count is CurrentPendingResponseCount.
                if (property.A())
                    return "" + this.maxPendingResponses;
                else
                    this.maxPendingResponses = property.R();
            }
            else if (property.o("CurrentPendingResponseCount"))
            {
                if (property.A())
                    return "" + this.pendingResponseCount;
                else
                    return base.R(property);
            }
            else if (property.o("DisconnectInterleaved"))
            {
                // Reading DisconnectInterleaved or DoEvents performs the action and returns "";
                // writing either goes to base.R.
                if (property.A())
                {
                    DisconnectInterleaved();
                    return "";
                }
                else
                    return base.R(property);
            }
            else if (property.o("RetailDepartmentName"))
            {
                if (property.A())
                    return this.GetRetailDepartmentName();
                else
                    this.SetRetailDepartmentName(property.x());
            }
            else if (property.o("MerchantSellerID"))
            {
                if (property.A())
                    return this.GetMerchantSellerId();
                else
                    this.SetMerchantSellerId(property.x());
            }
            else if (property.o("LocationDetailName"))
            {
                if (property.A())
                    return this.GetLocationDetailName();
                else
                    this.SetLocationDetailName(property.x());
            }
            else if (property.o("LocationDetailAddress"))
            {
                if (property.A())
                    return this.GetLocationDetailAddress();
                else
                    this.SetLocationDetailAddress(property.x());
            }
            else if (property.o("LocationDetailPhone"))
            {
                if (property.A())
                    return this.GetLocationDetailPhone();
                else
                    this.SetLocationDetailPhone(property.x());
            }
            else if (property.o("LocationDetailEmail"))
            {
                if (property.A())
                    return this.GetLocationDetailEmail();
                else
                    this.SetLocationDetailEmail(property.x());
            }
            else if (property.o("LocationDetailCity"))
            {
                if (property.A())
                    return this.GetLocationDetailCity();
                else
                    this.SetLocationDetailCity(property.x());
            }
            else if (property.o("LocationDetailRegion"))
            {
                if (property.A())
                    return this.GetLocationDetailRegion();
                else
                    this.SetLocationDetailRegion(property.x());
            }
            else if (property.o("LocationDetailCountry"))
            {
                if (property.A())
                    return this.GetLocationDetailCountry();
                else
                    this.SetLocationDetailCountry(property.x());
            }
            else if (property.o("LocationDetailPostal"))
            {
                if (property.A())
                    return this.GetLocationDetailPostal();
                else
                    this.SetLocationDetailPostal(property.x());
            }
            else if (property.o("AmexAggregatorName"))
            {
                if (property.A())
                    return this.GetAmexAggregatorName();
                else
                    this.SetAmexAggregatorName(property.x());
            }
            else if (property.o("ProgramProtocol"))
            {
                if (property.A())
                    return GetProgramProtocol();
                else
                    SetProgramProtocol(property.x());
            }
            else if (property.o("DirectoryServerTxnID"))
            {
                if (property.A())
                    return this.GetDirectoryServerTxnId();
                else
                    this.SetDirectoryServerTxnId(property.x());
            }
            else if (property.o("TokenRequestorID"))
            {
                if (property.A())
                    return this.GetTokenRequestorId();
                else
                    this.SetTokenRequestorId(property.x());
            }
            else if (property.o("DoEvents"))
            {
                if (property.A())
                {
                    this.DoEvents();
                    return "";
                }
                else
                    return base.R(property);
            }
            else
                return base.R(property);

            // Reached after a write handled above, or a read of ResponseTokenStatus or
            // ParseEMVData that did not return earlier.
            return "";
        }
    }
}
