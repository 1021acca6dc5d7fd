/*
 * Builds, sends and parses card authorization messages for one host connection, and keeps the
 * request settings, the reply values and an interleaved send queue. The setters validate and store
 * the request fields. c writes the message header and gP writes the body, then the caller sends
 * it. LC checks the fixed layout of a reply, LW reads it into the response fields, and LP turns
 * request and response values into an aggregate string. Lv is the entry point: it clears old
 * replies with Lu, then either builds, sends and parses in one pass, or in interleaved mode queues
 * the request through vZ and returns. Queued replies are drained later by vm through sI, while sB
 * drops entries whose deadline has passed. The request buffer, the scratch buffer and the cfm busy
 * flag are shared by every build, so builds must not overlap.
 */
using System;
using System.Threading;

namespace quadeNex
{
    /// <summary>
    /// Each setter returns 0 or throws Nl with a numeric code, and each getter returns the stored
    /// value. The real behavior lives in the builders (c, gP, LP), the parsers (LC, LW, vn, vk, vt,
    /// vd) and the queue methods (vZ, sB, sI, gO).
    /// </summary>
    internal class sAl : sAr
    {
        /// <summary>
        /// Kept in the range 0–3 by g. When xx() is 5, gP writes 1, 2 and 3 as 'D', 'B' and 'S',
        /// and any other value as a space.
        /// </summary>
        private int prestigiousPropertyIndicator;

        /// <summary>
        /// Days, from 1 to 99, enforced by t. Fj and vE reset it to 1, and gP writes it as two
        /// digits in the market-specific field.
        /// </summary>
        private int rentalDuration;

        /// <summary>
        /// Chooses the request code in LZ, where 0–9 map to codes and anything else throws, and the
        /// aggregate mode in LP. The field is public, so writing it directly skips the check in qW.
        /// </summary>
        public int transactionType;

        /// <summary>
        /// Kept in the range 0–2 by qM and reset to 0. LP passes it to the aggregate through QI.
        /// </summary>
        public int detailGoodsIndicator;

        /// <summary>
        /// When true, gP opens the group list with group 001 for card types 1, 7 and 2. Fj and vE
        /// set it back to true, and the SendCommCardInd property writes it directly.
        /// </summary>
        private bool sendCommCardInd;

        /// <summary>
        /// Set only by LW from reply group 001: 'B' gives 1, 'D' 2, 'R' 3, 'S' 4, and anything
        /// else, including an empty group, gives 0. Lu sets it back to 0 before each transaction.
        /// </summary>
        private int commercialCardResult;

        /// <summary>
        /// Read by gl to choose the group 026 indicator, and by gP to allow the cash-over amount
        /// for card type 4.
        /// </summary>
        private bool allowPartialAuths;

        /// <summary>
        /// Combined with card types 1 and 7 in gl: it gives "F" when partial authorizations are
        /// allowed and "E" when they are not and xC() is 0.
        /// </summary>
        private bool isEstimatedAmount;

        /// <summary>
        /// When true and mitTransactionId is set, gP sends that id in place of the empty
        /// incremental field, for card types 1, 7, 4, 5, 6 and 9.
        /// </summary>
        private bool isMerchantInitiated;

        /// <summary>
        /// In c, a flagged request gets '4' as its second header byte only when this is false.
        /// </summary>
        private bool useConfirmationRequest;

        /// <summary>
        /// Changes the request code in LZ, adds " B00" to the market-specific data in gP, and gates
        /// the BAI pair in LP and group 073 in gP.
        /// </summary>
        private bool isBillPayment;

        /// <summary>
        /// Set through tF, which also calls B with 7 or 4. The shown code reads it only through uR.
        /// </summary>
        private bool industryOverride;

        /// <summary>
        /// Takes priority over every other request code in LZ ("57" or "67"), and makes group 018
        /// carry "8".
        /// </summary>
        private bool isDebtRecovery;

        /// <summary>
        /// Makes group 018 carry "9", but only when isDebtRecovery is false.
        /// </summary>
        private bool isExistingDebtPayment;

        /// <summary>
        /// Stored by tJ, read by us, and cleared by Fj and vE. Nothing in the message builders
        /// reads it.
        /// </summary>
        private bool reservedFlag;

        /// <summary>
        /// Makes gP send group 029 for card types 3 and 4. For a card that is not manually entered,
        /// it also leaves the address field empty.
        /// </summary>
        private bool sendExtendedAvs;

        /// <summary>
        /// When true and no token is set, gP adds an empty group 053 so the reply can carry one
        /// back.
        /// </summary>
        protected internal bool requestToken;

        /// <summary>
        /// Switches Lv from send-and-wait to queueing through vZ, forces the second header byte to
        /// '4' in c, and enables the lookup in LP. vE sets it to true after every queued send.
        /// </summary>
        protected internal bool interleavedMode;

        /// <summary>
        /// True only while vZ opens the connection under the afd lock. vm checks it so that sI is
        /// not run on a buffer that is being reset.
        /// </summary>
        protected internal bool isConnecting;

        /// <summary>
        /// In seconds. vZ adds interleavedTimeout × 1000 ms to the current time for each pending
        /// entry's deadline; the default of 60 gives 60,000 ms.
        /// </summary>
        protected internal int interleavedTimeout;

        /// <summary>
        /// vZ refuses a new send when pendingResponses already holds this many entries. The default
        /// is 10, and two property names both write it.
        /// </summary>
        protected internal int maxPendingResponses;

        /// <summary>
        /// Raised by one for each vZ send and lowered by one for each reply that sI parses. Entries
        /// that expire in sB do not lower it.
        /// </summary>
        protected internal int currentPendingResponses;

        /// <summary>
        /// vE sets it from the industry code: false for 'D', true otherwise. It decides whether the
        /// CVV2 group is skipped for card types 1 and 7 and whether group 024 is sent for card
        /// types 2 and 8.
        /// </summary>
        private bool cardPresent;

        /// <summary>
        /// Set to true by Pr, even for an empty value. gP clears it after writing group 062, so the
        /// requestor id goes out once per setting.
        /// </summary>
        private bool sendTokenRequestorId;

        /// <summary>
        /// Fj makes it true by default. Group 072 is only sent when it is set.
        /// </summary>
        private bool sendG3v072;

        /// <summary>
        /// The card whose entry source (card.c()) c checks and switches on, and from which ga works
        /// out the card type.
        /// </summary>
        protected internal sep card = new sep();

        /// <summary>
        /// The shared output buffer. c clears it at the start of every build, and gP, vj and vx
        /// then append to it, so it holds only the last message built.
        /// </summary>
        public rM request = new rM();

        /// <summary>
        /// Written with width 15 in the incremental slot of gP when the transaction is
        /// merchant-initiated and there is no incremental data.
        /// </summary>
        protected internal Nq mitTransactionId = new Nq();

        /// <summary>
        /// This and the next four fields must all be non-empty, with ACI "I", before gP uses the
        /// incremental layout.
        /// </summary>
        protected internal Nq incrementalTransId = new Nq();

        protected internal Nq incrementalTransDate = new Nq();

        protected internal Nq incrementalTransTime = new Nq();

        protected internal Nq incrementalApprovalCode = new Nq();

        protected internal Nq incrementalRetrievalNumber = new Nq();

        /// <summary>
        /// Sent as amount type "43" in group 022 when xC() is 0, the ACI is "I" and the card type
        /// is 1, 7, 4, 5, 6 or 9.
        /// </summary>
        protected internal Nq cumulativeAmount = new Nq();

        /// <summary>
        /// Sent as amount type "57" in group 022, with originalAmountAccountType as the account
        /// type, for card types 4, 5, 6 and 9 when both are set.
        /// </summary>
        protected internal Nq originalAmount = new Nq();

        protected internal Nq originalAmountAccountType = new Nq();

        public Nq customerAddress = new Nq();

        public Nq customerZip = new Nq();

        public Nq transactionAmount = new Nq();

        /// <summary>
        /// Default "Y". The value "I" together with all five incremental fields switches gP to the
        /// incremental layout.
        /// </summary>
        public Nq aci = new Nq();

        public Nq cardholderId = new Nq();

        public Nq cavv = new Nq();

        /// <summary>
        /// Default "7". vo treats 5, 6, 7, 8 and A as the values that enable groups 068 and 072.
        /// </summary>
        public Nq eci = new Nq();

        public Nq xid = new Nq();

        public Nq messageReasonCode = new Nq();

        public Nq posEnvironmentIndicator = new Nq();

        public Nq reserved = new Nq();

        private Nq accountDataSource = new Nq();

        private Nq cashOverAmount = new Nq();

        private Nq msdi = new Nq();

        private Nq chipConditionCode = new Nq();

        private Nq emvData = new Nq();

        private Nq extendedData1 = new Nq();

        private Nq extendedData2 = new Nq();

        private Nq posDataCode = new Nq();

        private Nq amexCnpInternetPhoneData = new Nq();

        private Nq amexAirlinePassengerData = new Nq();

        private Nq amexCpGoodsSoldData = new Nq();

        private Nq heartlandDeviceId = new Nq();

        private Nq authenticationCode = new Nq();

        private Nq tsysEtb = new Nq();

        /// <summary>
        /// When set, its two characters replace the computed CVV2 presence code in group 007.
        /// </summary>
        private Nq cvv2Option = new Nq();

        /// <summary>
        /// Set by ti or by LW from reply group 053. When present and xC() is 0, it is sent in place
        /// of the card number and switches the first header byte to 'Y'.
        /// </summary>
        protected internal Nq token = new Nq();

        protected internal Nq surchargeAmount = new Nq();

        protected internal Nq mobileDeviceType = new Nq();

        protected internal Nq domainServer = new Nq();

        protected internal Nq merchantSellerId = new Nq();

        protected internal Nq locationDetailPhone = new Nq();

        protected internal Nq locationDetailEmail = new Nq();

        protected internal Nq amexAggregatorName = new Nq();

        protected internal Nq pfIdentifier = new Nq();

        protected internal Nq pfNameSubMerchantName = new Nq();

        protected internal Nq pfSubMerchantIdentifier = new Nq();

        protected internal Nq pfSubMerchantCity = new Nq();

        protected internal Nq pfSubMerchantState = new Nq();

        protected internal Nq pfSubMerchantCountry = new Nq();

        protected internal Nq pfSubMerchantPostalCode = new Nq();

        protected internal Nq authorizationIndicator = new Nq();

        protected internal Nq registeredUserLastProfileDateChange = new Nq();

        protected internal Nq laneId = new Nq();

        protected internal Nq retailDepartmentName = new Nq();

        protected internal Nq tokenRequestorId = new Nq();

        protected internal Nq mastercardWalletId = new Nq();

        protected internal Nq businessApplicationId = new Nq();

        protected internal Nq canadaDomesticIndicator = new Nq();

        protected internal Nq transactionStatus = new Nq();

        protected internal Nq acceptanceDeviceType = new Nq();

        protected internal Nq locationDetailName = new Nq();

        protected internal Nq locationDetailAddress = new Nq();

        protected internal Nq locationDetailCity = new Nq();

        protected internal Nq locationDetailRegion = new Nq();

        protected internal Nq locationDetailCountry = new Nq();

        protected internal Nq locationDetailPostal = new Nq();

        /// <summary>
        /// Entries of type ssJ, each holding a transaction number, a deadline and a stored
        /// aggregate. sB only looks at the head to expire entries, and gO removes by transaction
        /// number. Every access in the shown code holds the afd lock, except the size check in vZ
        /// and the search in LP.
        /// </summary>
        protected internal Io pendingResponses = new Io();

        /// <summary>
        /// LW overwrites this and ucafIndicator from reply group 072, so after a reply they hold
        /// the returned values, not the ones that were set.
        /// </summary>
        protected internal Nq ucafSecurityIndicator = new Nq();

        protected internal Nq ucafIndicator = new Nq();

        protected internal Nq ucafData = new Nq();

        protected internal Nq digitalPaymentCryptogram = new Nq();

        protected internal Nq programProtocol = new Nq();

        protected internal Nq directoryServerTxnId = new Nq();

        /// <summary>
        /// 12 slots joined by Gm into group 027. Fj, vE and vn rebuild the list with B() and n(12),
        /// and Gm throws if the count is not 12.
        /// </summary>
        private NU posDataCodeValues = new NU();

        /// <summary>
        /// 9 slots for Go. Slots 6–8 are written at fixed widths; the others as a tag, a length and
        /// the value.
        /// </summary>
        private NU amexCnpValues = new NU();

        /// <summary>
        /// 13 slots for Gk. vt fills them from the pipe-delimited text, and slots 5 and 7 hold the
        /// city and carrier counts.
        /// </summary>
        private NU amexAirlineValues = new NU();

        /// <summary>
        /// A single slot for Gd, filled by vd from "ProductCode".
        /// </summary>
        private NU amexGoodsSoldValues = new NU();

        /// <summary>
        /// A work buffer reused by Gm, Go, Gk, Gd, the PFI and SMI padding in LP, and the CVV2
        /// option code in gP. Each user clears it first, so any value read from it must be used
        /// before the next user runs.
        /// </summary>
        private rM scratch = new rM();

        private Nq purchaseIdentifier = new Nq();

        /// <summary>
        /// Filled by LP on the normal path through aggregate.YI and cleared at the start of each LP
        /// call.
        /// </summary>
        protected internal Nq detailAggregate = new Nq();

        /// <summary>
        /// Filled by LP on the interleaved path: the aggregate stored with the matching pending
        /// entry is loaded, then written over with the reply values.
        /// </summary>
        protected internal Nq interleavedAggregate = new Nq();

        /// <summary>
        /// The reply fields from here on are cleared by Lu and filled by LW, mostly from fixed
        /// offsets at the start of the reply and the rest from numbered groups after the
        /// FS-separated transaction id and validation code.
        /// </summary>
        private Nq responseCvv2Code = new Nq();

        private Nq responseAvsResult = new Nq();

        private Nq responseAci = new Nq();

        private Nq responseCode = new Nq();

        private Nq responseDate = new Nq();

        private Nq responseTime = new Nq();

        private Nq responseTransactionNumber = new Nq();

        private Nq responseStoreNumber = new Nq();

        private Nq responseTerminalNumber = new Nq();

        private Nq responseRetrievalNumber = new Nq();

        private Nq responseApprovalCode = new Nq();

        private Nq responseText = new Nq();

        private Nq responseTransactionId = new Nq();

        private Nq responseValidationCode = new Nq();

        private Nq responseAuthSource = new Nq();

        private Nq responseCavv = new Nq();

        private Nq responseMerchantAdviceCode = new Nq();

        private Nq responseGroup034 = new Nq();

        /// <summary>
        /// This and the next two fields are filled from reply group 022 by amount type: "10" gives
        /// the authorized amount, "01" the ledger balance and "02" the available balance.
        /// </summary>
        protected internal Nq responseAuthorizedAmount = new Nq();

        protected internal Nq responseLedgerBalance = new Nq();

        protected internal Nq responseAvailableBalance = new Nq();

        private Nq responseCashOverAmount = new Nq();

        private Nq responseCommercialCard = new Nq();

        private Nq responseEmvData = new Nq();

        protected internal Nq responseTokenStatus = new Nq();

        protected internal Nq responseCardholderVerification = new Nq();

        protected internal Nq responseTokenPan = new Nq();

        protected internal Nq responseSpendQualifiedIndicator = new Nq();

        protected internal Nq responseAccountStatus = new Nq();

        protected internal Nq responseUcaf = new Nq();

        protected internal Nq responseTokenAssuranceLevel = new Nq();

        protected internal Nq responseTransactionIntegrityClass = new Nq();

        /// <summary>
        /// cfm starts false, so the first call to Lv, vj, vx or vP is not refused as busy.
        /// </summary>
        public sAl(object aa, object ab) : base(aa, ab)
        {
            cfm = false;
        }
        public sep B()
        {
            return card;
        }
        /// <summary>
        /// Replaces the card object itself. From then on c, gP, ga and LP read the entry source,
        /// track data and number from the new object.
        /// </summary>
        public void V(sep value)
        {
            card = value;
        }
        /// <summary>
        /// Copies the reply fields into a new sss object: approval code, authorized amount,
        /// authorization source, AVS result, response code, commercial card result, CVV2 result,
        /// retrieval number, ACI, text, date, transaction id, transaction number, time, validation
        /// code, group 034 value and spend-qualified indicator. The values are whatever the last LW
        /// left, so calling this before a reply arrives gives empty fields.
        /// </summary>
        protected internal sss R()
        {
            sss result = new sss();
            result.w(Rk());
            result.R(vB());
            result.o(Rt());
            ((ssA)result).E(Rd());
            result.d(Rq());
            result.s(Fd());
            result.U(RZ());
            result.H(FB());
            result.y(Rn());
            result.c(Fl());
            result.p(FE());
            ((ssA)result).k(Fm());
            result.V(Fx());
            result.t(Fo());
            result.J(Fn());
            result.m(Ft());
            ((ssA)result).g(va());
            return result;
        }
        public int s()
        {
            return prestigiousPropertyIndicator;
        }
        public int l()
        {
            return rentalDuration;
        }
        public string E()
        {
            return mitTransactionId.H();
        }
        public string m()
        {
            return incrementalTransId.H();
        }
        public string x()
        {
            return incrementalTransDate.H();
        }
        public string o()
        {
            return incrementalTransTime.H();
        }
        public string n()
        {
            return incrementalApprovalCode.H();
        }
        public string k()
        {
            return incrementalRetrievalNumber.H();
        }
        public string t()
        {
            return cumulativeAmount.H();
        }
        public string d()
        {
            return originalAmount.H();
        }
        public string IB()
        {
            return originalAmountAccountType.H();
        }
        /// <summary>
        /// Runs the base handling first, then clears card.cqg for value 1. vE sets cqg back to true
        /// for each new transaction.
        /// </summary>
        protected internal override int Lh(int value)
        {
            base.Lh(value);
            if (value == 1)
            {
                card.cqg = false;
            }
            return 0;
        }
        /// <summary>
        /// Any value outside 1–99 throws code 502 and leaves the field as it was; Fj and vE call
        /// this with 1.
        /// </summary>
        public int t(int value)
        {
            if (value < 1 || value > 99)
            {
                throw new Nl(502, "RentalDuration must be between 1 and 99 days.");
            }
            rentalDuration = value;
            return 0;
        }
        /// <summary>
        /// Valid values are 0, 1, 2 and 3; 4 or a negative value throws 502.
        /// </summary>
        public int g(int value)
        {
            if (value < 0 || value >= 4)
            {
                throw new Nl(502, "Invalid Prestigious Property Indicator.");
            }
            prestigiousPropertyIndicator = value;
            return 0;
        }
        /// <summary>
        /// This and the next eight setters pass their value to O with the field's width: 15 for the
        /// two transaction ids, 6 for the incremental date, time and approval code, 12 for the
        /// retrieval number and both amounts, and 2 for the account type.
        /// </summary>
        public int l(string value)
        {
            return O(mitTransactionId, value, 15);
        }
        public int y(string value)
        {
            return O(incrementalTransId, value, 15);
        }
        public int J(string value)
        {
            return O(incrementalTransDate, value, 6);
        }
        public int B(string value)
        {
            return O(incrementalTransTime, value, 6);
        }
        public int H(string value)
        {
            return O(incrementalApprovalCode, value, 6);
        }
        public int x(string value)
        {
            return O(incrementalRetrievalNumber, value, 12);
        }
        public int i(string value)
        {
            return O(cumulativeAmount, value, 12);
        }
        public int E(string value)
        {
            return O(originalAmount, value, 12);
        }
        public int n(string value)
        {
            return O(originalAmountAccountType, value, 2);
        }
        /// <summary>
        /// Stored with width 19. gP writes it in the AVS field, and in group 029 when extended AVS
        /// is on.
        /// </summary>
        public int s(string value)
        {
            return O(customerAddress, value, 19);
        }
        /// <summary>
        /// The raw text goes through sef.c with the character set " -" into a local holder. Only
        /// what that call leaves is stored, with width 9 and mode 1 through u.
        /// </summary>
        public int z(string value)
        {
            Nq digits = new Nq();
            sef.c(digits, value, " -");
            return u(customerZip, digits.H(), 9, 1);
        }
        /// <summary>
        /// Width 12, mode 2 through u. Fj and vE reset it to "0", and group 074 is only added when
        /// the stored amount is not zero.
        /// </summary>
        public int qV(string value)
        {
            return u(transactionAmount, value, 12, 2);
        }
        /// <summary>
        /// Accepts an empty value or one whose measured size is exactly 28, matching the error
        /// text; any other size throws 501 without changing the field.
        /// </summary>
        public int qq(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 28)
            {
                return cavv.i(value);
            }
            throw new Nl(501, "CAVV must be a 28-byte Base-64 encoded value.");
        }
        /// <summary>
        /// Three cases. An empty value clears the XID. A value of size 28 is stored through i and
        /// then passed to xid.g(). Any other value goes to O with width 20.
        /// </summary>
        public int qt(string value)
        {
            if (((NK)this).s(value) == 0)
            {
                xid.u();
                return 0;
            }
            if (((NK)this).s(value) == 28)
            {
                xid.i(value);
                xid.g();
                return 0;
            }
            return O(xid, value, 20);
        }
        /// <summary>
        /// Only size 0 or 1 is accepted. LW later overwrites this field from reply group 072.
        /// </summary>
        public int qP(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 1)
            {
                return ucafIndicator.i(value);
            }
            throw new Nl(501, "Invalid length for UCAFIndicator. It must be 1 byte long.");
        }
        /// <summary>
        /// The first test is covered by the second, so any size from 0 to 32 passes; group 072
        /// writes the value at width 32.
        /// </summary>
        public int qg(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) <= 32)
            {
                return ucafData.i(value);
            }
            throw new Nl(501, "UCAFData must be up to 32 bytes long.");
        }
        /// <summary>
        /// Only size 0 or 2 is accepted. When empty, group 072 sends "21" in its place.
        /// </summary>
        public int qa(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 2)
            {
                return ucafSecurityIndicator.i(value);
            }
            throw new Nl(501, "Invalid length for UCAFSecurityIndicator. It must be 2 bytes long.");
        }
        /// <summary>
        /// Only size 0 or 28 is accepted, and the value is sent unchanged in group 072.
        /// </summary>
        public int ql(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 28)
            {
                return digitalPaymentCryptogram.i(value);
            }
            throw new Nl(501, "Invalid length for DigitalPaymentCryptogram. It must be 28 bytes long.");
        }
        /// <summary>
        /// Only "1" or "2" pass, so an empty value is refused here. That is why Fj and vE clear
        /// programProtocol directly instead of calling this.
        /// </summary>
        public int qO(string value)
        {
            if (w(value, "1") == 0 || w(value, "2") == 0)
            {
                return programProtocol.i(value);
            }
            throw new Nl(511, "ProgramProtocol must be 1 for 3DS 1.0 or 2 for 3DS 2.0. No other values are allowed");
        }
        /// <summary>
        /// Only size 0 or 36 is accepted. The value goes to the DTI pair in LP and to group 072.
        /// </summary>
        public int qy(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 36)
            {
                return directoryServerTxnId.i(value);
            }
            throw new Nl(501, "Invalid length for DirectoryServerTxnID. It must be 36 bytes long.");
        }
        /// <summary>
        /// Width 4. Card types 1 and 7 send it in group 056, and the value "3900" makes LP set the
        /// transaction status to "I".
        /// </summary>
        public int qF(string value)
        {
            return O(messageReasonCode, value, 4);
        }
        /// <summary>
        /// Width 1. Sent in group 071 and as the PEI pair for card types 1 and 7.
        /// </summary>
        public int qC(string value)
        {
            return O(posEnvironmentIndicator, value, 1);
        }
        public int qr(string value)
        {
            return O(aci, value, 1);
        }

        /// <summary>
        /// A no-op hook that returns 0. vE calls it with an empty string for industry codes other
        /// than 'D', so a subclass can clear its own field there.
        /// </summary>
        public virtual int Lq(string value)
        {
            return 0;
        }
        public int qJ(string value)
        {
            return O(cardholderId, value, 1);
        }
        public int qD(string value)
        {
            return O(eci, value, 1);
        }
        /// <summary>
        /// The value is checked through x with 10. LZ only maps 0–9, so a value that passes here
        /// but falls outside that range still throws when the request is built.
        /// </summary>
        public int qW(int value)
        {
            if (!x(value, 10))
            {
                throw new Nl(503, "Invalid value for this property.");
            }
            transactionType = value;
            return 0;
        }
        /// <summary>
        /// Valid values are 0, 1 and 2.
        /// </summary>
        public int qM(int value)
        {
            if (value < 0 || value >= 3)
            {
                throw new Nl(503, "Invalid value for DetailGoodsIndicator.");
            }
            detailGoodsIndicator = value;
            return 0;
        }
        /// <summary>
        /// Width 25, mode 1 through u. LP passes it to the aggregate through NV.
        /// </summary>
        public int qB(string value)
        {
            return u(purchaseIdentifier, value, 25, 1);
        }
        public int qH(bool value)
        {
            allowPartialAuths = value;
            return 0;
        }
        public int qx(bool value)
        {
            isEstimatedAmount = value;
            return 0;
        }
        public int qu(bool value)
        {
            isMerchantInitiated = value;
            return 0;
        }
        /// <summary>
        /// One character. When it is left empty, c fills it from the card's entry source through
        /// sef.HX before writing the header.
        /// </summary>
        public int qi(string value)
        {
            return u(accountDataSource, value, 1, 0);
        }
        /// <summary>
        /// Width 12, mode 2. gP accepts a non-empty cash-over amount only for card type 4 with
        /// partial authorizations and a suitable xx()/xC() combination; otherwise it throws 544.
        /// </summary>
        public int qE(string value)
        {
            return u(cashOverAmount, value, 12, 2);
        }
        /// <summary>
        /// Used by gP only when xx() is 1 and card type is 1 or 7, written as a space, this value,
        /// then "00".
        /// </summary>
        public int qK(string value)
        {
            return u(msdi, value, 1, 0);
        }
        /// <summary>
        /// Width 1, mode 2. When non-empty and xC() is 0, it is sent as group 011.
        /// </summary>
        public int qn(string value)
        {
            return u(chipConditionCode, value, 1, 2);
        }
        /// <summary>
        /// Two characters that replace the computed presence code in group 007.
        /// </summary>
        public int qs(string value)
        {
            return u(cvv2Option, value, 2, 2);
        }
        /// <summary>
        /// The value is parsed with sMb, then re-emitted through parser.s using the tag list below
        /// with true, and the result is stored with width 510. Any non-empty EMV data also switches
        /// the header device code to "X" and adds group 055 and group 027.
        /// </summary>
        public int qz(string value)
        {
            sMb parser = new sMb();
            NU tags = new NU();
            tags.R("DF79");
            tags.R("DF78");
            tags.R("9F40");
            tags.R("9F02");
            tags.R("9F03");
            tags.R("9F26");
            tags.R("4F");
            tags.R("9F06");
            tags.R("82");
            tags.R("9F36");
            tags.R("9F34");
            tags.R("9F27");
            tags.R("9F39");
            tags.R("9F33");
            tags.R("9F1A");
            tags.R("9F35");
            tags.R("95");
            tags.R("5F2A");
            tags.R("9A");
            tags.R("9B");
            tags.R("9F21");
            tags.R("9C");
            tags.R("9F37");
            tags.R("5F2D");
            tags.R("91");
            tags.R("5F34");
            tags.R("84");
            tags.R("9F10");
            tags.R("9F5B");
            tags.R("9F0D");
            tags.R("9F0E");
            tags.R("9F0F");
            tags.R("9F4C");
            tags.R("9F6B");
            tags.R("9F6E");
            tags.R("9F7C");
            parser.n(value);
            return u(emvData, parser.s(tags, true), 510, 0);
        }
        /// <summary>
        /// Extended data, 16 characters each. When either one is set, gP writes both at width 16 in
        /// place of the address and zip.
        /// </summary>
        public int tV(string value)
        {
            return O(extendedData1, value, 16);
        }
        public int tq(string value)
        {
            return O(extendedData2, value, 16);
        }
        /// <summary>
        /// Slot index 0–11. Values stored here are replaced when vn rebuilds the slot list during a
        /// POSDataCode property set or a gP build.
        /// </summary>
        public int k(int index, string value)
        {
            if (index < 0 || index > 11)
            {
                throw new Nl(508, "Invalid POSDataCode index specified.");
            }
            return posDataCodeValues.G(index, value);
        }
        /// <summary>
        /// Only the raw "Name=Value;..." text is stored; vn parses it into slots at build time and
        /// when the POSDataCode property is set.
        /// </summary>
        public int tt(string value)
        {
            return posDataCode.i(value);
        }
        /// <summary>
        /// Slot index 0–8, filled by vk from names such as CustomerEmail.
        /// </summary>
        public int g(int index, string value)
        {
            if (index < 0 || index > 8)
            {
                throw new Nl(508, "Invalid AmexCNPInternetPhoneData index specified.");
            }
            return amexCnpValues.G(index, value);
        }
        /// <summary>
        /// The raw "Name=Value|..." text. gP parses it through vk only for card type 3.
        /// </summary>
        public int tP(string value)
        {
            return amexCnpInternetPhoneData.i(value);
        }
        /// <summary>
        /// Slot index 0–12. Gk reads the slots in order, so each index fixes a field's place in the
        /// output.
        /// </summary>
        public int V(int index, string value)
        {
            if (index < 0 || index > 12)
            {
                throw new Nl(508, "Invalid AmexPassengerAirlineTransport index specified.");
            }
            return amexAirlineValues.G(index, value);
        }
        /// <summary>
        /// The raw pipe-delimited text. gP parses it through vt only for card type 3 when xx() is
        /// 7.
        /// </summary>
        public int tg(string value)
        {
            return amexAirlinePassengerData.i(value);
        }
        /// <summary>
        /// Only index 0 is valid, since the goods-sold list has one slot.
        /// </summary>
        public int J(int index, string value)
        {
            if (index < 0 || index > 0)
            {
                throw new Nl(508, "Invalid AmexCPGoodsSoldData index specified.");
            }
            return amexGoodsSoldValues.G(index, value);
        }
        public int ta(string value)
        {
            return amexCpGoodsSoldData.i(value);
        }
        /// <summary>
        /// Stored without a check. gP throws 593 at build time if the value has more than 4
        /// characters and xC() is 1.
        /// </summary>
        public int tl(string value)
        {
            return heartlandDeviceId.i(value);
        }
        public int tO(bool value)
        {
            useConfirmationRequest = value;
            return 0;
        }
        public int ty(bool value)
        {
            isBillPayment = value;
            return 0;
        }
        /// <summary>
        /// Also calls B with 7 when turned on and with 4 when turned off; vE calls B with 4 or 1
        /// depending on the industry code.
        /// </summary>
        public int tF(bool value)
        {
            industryOverride = value;
            if (industryOverride)
            {
                B(7);
            }
            else
            {
                B(4);
            }
            return 0;
        }
        public int tC(bool value)
        {
            isDebtRecovery = value;
            return 0;
        }
        public int tr(bool value)
        {
            isExistingDebtPayment = value;
            return 0;
        }
        public int tJ(bool value)
        {
            reservedFlag = value;
            return 0;
        }
        public int tD(bool value)
        {
            cardPresent = value;
            return 0;
        }
        public int tW(bool value)
        {
            sendTokenRequestorId = value;
            return 0;
        }
        public int tM(bool value)
        {
            sendG3v072 = value;
            return 0;
        }
        public int tB(bool value)
        {
            sendExtendedAvs = value;
            return 0;
        }
        /// <summary>
        /// The check rejects values above 10, so exactly 10 passes despite the wording of the
        /// message. vj writes the code as the first field of the activation request.
        /// </summary>
        public int tH(string value)
        {
            if (((NK)this).s(value) > 10)
            {
                throw new Nl(593, "AuthenticationCode must be less than 10 characters long.");
            }
            return authenticationCode.i(value);
        }
        public int tx(string value)
        {
            return tsysEtb.i(value);
        }
        public int tu(bool value)
        {
            requestToken = value;
            return 0;
        }
        public int ti(string value)
        {
            return token.i(value);
        }
        /// <summary>
        /// Goes through o, which normalizes the amount into the "D"/"C" plus 8-digit form before it
        /// is stored.
        /// </summary>
        public int tE(string value)
        {
            return o(surchargeAmount, value);
        }
        /// <summary>
        /// At most 11. gP and LP pad it to 11 with '0', and LP requires PFSubMerchantIdentifier
        /// whenever this is present.
        /// </summary>
        public int tK(string value)
        {
            if (((NK)this).s(value) > 11)
            {
                throw new Nl(593, "Maximum length of PFIdentifier is 11 characters.");
            }
            return pfIdentifier.i(value);
        }
        public int tn(string value)
        {
            return domainServer.i(value);
        }
        public int ts(string value)
        {
            return mobileDeviceType.i(value);
        }
        /// <summary>
        /// The size must be 3–25, so empty is refused here. A non-empty sub-merchant name is what
        /// triggers group 066.
        /// </summary>
        public int tz(string value)
        {
            if (((NK)this).s(value) < 3 || ((NK)this).s(value) > 25)
            {
                throw new Nl(593, "The allowed length of PFNameSubMerchantName is 3-25 characters.");
            }
            return pfNameSubMerchantName.i(value);
        }
        /// <summary>
        /// At most 15. LP pads it to 15 with '0' for the SMI pair, while gP pads it to 15 with
        /// spaces in group 066.
        /// </summary>
        public int PV(string value)
        {
            if (((NK)this).s(value) > 15)
            {
                throw new Nl(593, "Maximum length of PFSubMerchantIdentifier is 15 characters.");
            }
            return pfSubMerchantIdentifier.i(value);
        }
        /// <summary>
        /// At most 13, the same width gP uses for the location detail city in group 063.
        /// </summary>
        public int Pq(string value)
        {
            if (((NK)this).s(value) > 13)
            {
                throw new Nl(593, "Maximum length of PFSubMerchantCity is 13 characters.");
            }
            return pfSubMerchantCity.i(value);
        }
        /// <summary>
        /// Exactly 2, so an empty value cannot be set through this method.
        /// </summary>
        public int Pt(string value)
        {
            if (((NK)this).s(value) != 2)
            {
                throw new Nl(593, "The allowed length of PFSubMerchantState is 2 characters.");
            }
            return pfSubMerchantState.i(value);
        }
        /// <summary>
        /// Exactly 3; clearing is only possible through Fj.
        /// </summary>
        public int PP(string value)
        {
            if (((NK)this).s(value) != 3)
            {
                throw new Nl(593, "The allowed length of PFSubMerchantCountry is 3 characters.");
            }
            return pfSubMerchantCountry.i(value);
        }
        /// <summary>
        /// From 5 to 9.
        /// </summary>
        public int Pg(string value)
        {
            if (((NK)this).s(value) < 5 || ((NK)this).s(value) > 9)
            {
                throw new Nl(593, "The allowed length of PFSubMerchantPostalCode is 5-9 characters.");
            }
            return pfSubMerchantPostalCode.i(value);
        }
        public int Pa(string value)
        {
            return authorizationIndicator.i(value);
        }
        /// <summary>
        /// Exactly 8. Fj sets the stored value to "00000000" directly; gP treats that value as "no
        /// change" and sends "N" in group 068.
        /// </summary>
        public int Pl(string value)
        {
            if (((NK)this).s(value) == 8)
            {
                return registeredUserLastProfileDateChange.i(value);
            }
            throw new Nl(501, "RegisteredUserLastProfileDateChange must be 8 bytes long.");
        }
        public int PO(string value)
        {
            return laneId.i(value);
        }
        public int Py(string value)
        {
            return retailDepartmentName.i(value);
        }
        /// <summary>
        /// From 1 to 20, so an empty value throws. A non-empty seller id for card type 3 enables
        /// group 063 and its required location fields.
        /// </summary>
        public int PF(string value)
        {
            if (((NK)this).s(value) > 0 && ((NK)this).s(value) <= 20)
            {
                return merchantSellerId.i(value);
            }
            throw new Nl(501, "MerchantSellerID must be up to 20 bytes long.");
        }
        /// <summary>
        /// From 1 to 20. Group 063 requires it, and LP uses it as the merchant name for card type 3
        /// when a seller id is set.
        /// </summary>
        public int PC(string value)
        {
            if (((NK)this).s(value) > 0 && ((NK)this).s(value) <= 20)
            {
                return amexAggregatorName.i(value);
            }
            throw new Nl(501, "AmexAggregatorName must be up to 20 bytes long.");
        }
        /// <summary>
        /// Accepts size 0 or 11, and in both cases turns sendTokenRequestorId on first, so gP will
        /// send group 062 with whatever value was stored.
        /// </summary>
        public int Pr(string value)
        {
            if (((NK)this).s(value) == 0 || ((NK)this).s(value) == 11)
            {
                tW(true);
                return tokenRequestorId.i(value);
            }
            throw new Nl(593, "The allowed length of TokenRequestorID is 11 characters.");
        }
        /// <summary>
        /// Width 3. Sent as group 064 and as the WID pair for card types 2 and 8.
        /// </summary>
        public int PJ(string value)
        {
            return O(mastercardWalletId, value, 3);
        }
        /// <summary>
        /// Width 2, mode 1. Used only together with isBillPayment for card types 1 and 7 (group 073
        /// and the BAI pair).
        /// </summary>
        public int PD(string value)
        {
            return u(businessApplicationId, value, 2, 1);
        }
        public int PW(string value)
        {
            return O(canadaDomesticIndicator, value, 1);
        }
        /// <summary>
        /// LP may call this with "I" when the message reason code is "3900". It is sent in group
        /// 077 and as the TSI pair.
        /// </summary>
        public int PM(string value)
        {
            return O(transactionStatus, value, 1);
        }
        public int PB(string value)
        {
            return O(acceptanceDeviceType, value, 1);
        }
        public int PH(string value)
        {
            return locationDetailName.i(value);
        }
        public int Px(string value)
        {
            return locationDetailAddress.i(value);
        }
        public int Pu(string value)
        {
            if (((NK)this).s(value) == 10)
            {
                return locationDetailPhone.i(value);
            }
            throw new Nl(501, "LocationDetailPhone must be 10 bytes long.");
        }
        public int Pi(string value)
        {
            if (((NK)this).s(value) > 0 && ((NK)this).s(value) <= 20)
            {
                return locationDetailEmail.i(value);
            }
            throw new Nl(501, "LocationDetailEmail must be up to 20 bytes long.");
        }
        public int PE(string value)
        {
            return locationDetailCity.i(value);
        }
        public int PK(string value)
        {
            return locationDetailRegion.i(value);
        }
        public int Pn(string value)
        {
            return locationDetailCountry.i(value);
        }
        public int Ps(string value)
        {
            return locationDetailPostal.i(value);
        }
        /// <summary>
        /// Runs the base handling first, then calls card.d(true) for any positive value and
        /// card.d(false) for 0 or a negative one.
        /// </summary>
        protected internal override int Lr(int value)
        {
            base.Lr(value);
            if (value > 0)
            {
                card.d(true);
            }
            else
            {
                card.d(false);
            }
            return 0;
        }
        /// <summary>
        /// Takes YYYYMMDD. The value must be 8 characters and pass rN. The first two digits must be
        /// at least 20, so a value starting "19" fails. Years 00–99, months 1–12 and days 1–31 are
        /// checked separately, so a date such as the 31st of a 30-day month still passes. The value
        /// goes to airline slot 0, which Gk writes unchanged.
        /// </summary>
        public int Pz(string value)
        {
            if (((NK)this).s(value) != 8)
            {
                throw new Nl(593, "DepartureDate must be formatted YYYYMMDD.");
            }
            if (!rN(value))
            {
                throw new Nl(593, "Invalid DepartureDate.");
            }
            // NH.k takes the substring between the two offsets, and w converts it to an integer
            // for the range checks below.
            int part = w(NH.k(value, 0, 2));
            if (part < 20)
            {
                throw new Nl(593, "Invalid DepartureDate.");
            }
            part = w(NH.k(value, 2, 4));
            if (part < 0 || part > 99)
            {
                throw new Nl(593, "Invalid DepartureDate.");
            }
            part = w(NH.k(value, 4, 6));
            if (part < 1 || part > 12)
            {
                throw new Nl(593, "Invalid DepartureDate.");
            }
            part = w(NH.k(value, 6, 8));
            if (part < 1 || part > 31)
            {
                throw new Nl(593, "Invalid DepartureDate.");
            }
            return V(0, value);
        }
        /// <summary>
        /// Used by vt for the passenger and card member names, with a minimum of 23 and a maximum
        /// of 40. A shorter value goes through sef.h with the minimum length and a space fill, a
        /// longer one through sef.u with the maximum, and the result lands in the given airline
        /// slot.
        /// </summary>
        public int R(int minLength, int maxLength, int index, string value)
        {
            sef formatter = new sef();
            rM padded = new rM();
            if (((NK)this).s(value) < minLength)
            {
                formatter.h(padded, value, minLength, ' ', 1);
            }
            else
            {
                formatter.u(padded, value, maxLength);
            }
            return V(index, padded.V());
        }
        /// <summary>
        /// Compares the text in lower case with surrounding spaces removed, so "  Yes " matches
        /// "yes". True values store "E" in airline slot 11 and false values a single space. Slot 11
        /// is written with width 1 by Gk.
        /// </summary>
        public int gV(string value)
        {
            string text = value.ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim();
            if (text.Equals("1") || text.Equals("yes") || text.Equals("true"))
            {
                return V(11, "E");
            }
            if (text.Equals("0") || text.Equals("no") || text.Equals("false"))
            {
                return V(11, " ");
            }
            throw new Nl(593, "Invalid value of \"ETicket\"");
        }
        /// <summary>
        /// Checks and rewrites the "/"-separated routing cities (slot 6) or carriers (slot 8) for
        /// Gk. A non-empty list with a declared count of 0 throws. The number of items must equal
        /// the declared count and not exceed maxCount (10 for cities, 9 for carriers). Each item
        /// may be up to 5 characters, and a city must have at least 3. The items are rebuilt
        /// through sef.h at width 5 with a space fill, with one '/' between items and none after
        /// the last.
        /// </summary>
        public int s(int index, string values, int expectedCount, int maxCount)
        {
            int count = 0;
            Nq item = new Nq();
            rM joined = new rM();
            sef formatter = new sef();
            rJ tokens = new rJ();
            tokens.i(values, "/");
            tokens.c(true);
            if (((NK)this).s(values) > 0 && expectedCount == 0)
            {
                throw new Nl(593, "You must set the NumberOfCities or NumberOfAirlineCarriers to match the RoutingCities and AirlineCarriers respectively");
            }
            if (tokens.s() > maxCount || tokens.s() != expectedCount)
            {
                throw new Nl(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
            }
            // The count test inside the loop also catches tokens beyond the declared number, in
            // case the earlier count test is passed by a tokenizer that yields more items than it
            // reported.
            while (tokens.i())
            {
                if (count == maxCount || count == expectedCount)
                {
                    throw new Nl(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
                }
                item.i(tokens.x());
                if (((NK)this).s(item.H()) > 5)
                {
                    throw new Nl(593, "RoutingCities or AirlineCarriers is not valid.");
                }
                if (index == 6 && ((NK)this).s(item.H()) < 3)
                {
                    throw new Nl(593, "RoutingCities is not valid.");
                }
                formatter.h(joined, item.H(), 5, ' ', 1);
                count++;
                // The slash is written only between items, so for an expected count of 3 the
                // output is item/item/item.
                if (count < expectedCount)
                {
                    joined.o('/');
                }
            }
            // Also catches a list with fewer tokens than declared, for example 2 cities when
            // NumberOfCities is 3.
            if (count != expectedCount)
            {
                throw new Nl(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
            }
            return V(index, joined.V());
        }
        /// <summary>
        /// Plain getters follow. Each returns the stored request value that gP, c and LP read when
        /// building.
        /// </summary>
        public string II()
        {
            return customerAddress.H();
        }
        public string IG()
        {
            return customerZip.H();
        }
        public string Iu()
        {
            return aci.H();
        }
        public string IR()
        {
            return cardholderId.H();
        }
        public int IF()
        {
            return transactionType;
        }
        public string Iv()
        {
            return transactionAmount.H();
        }
        public string Is()
        {
            return cavv.H();
        }
        public string IW()
        {
            return eci.H();
        }
        public string Ia()
        {
            return xid.H();
        }
        public string Ih()
        {
            return ucafIndicator.H();
        }
        public string IC()
        {
            return ucafData.H();
        }
        public string Il()
        {
            return ucafSecurityIndicator.H();
        }
        public string IY()
        {
            return digitalPaymentCryptogram.H();
        }
        public string IE()
        {
            return programProtocol.H();
        }
        public string Im()
        {
            return directoryServerTxnId.H();
        }
        public string Ij()
        {
            return messageReasonCode.H();
        }
        public string Ix()
        {
            return posEnvironmentIndicator.H();
        }
        public int IP()
        {
            return detailGoodsIndicator;
        }
        public string Io()
        {
            return purchaseIdentifier.H();
        }
        public bool In()
        {
            return allowPartialAuths;
        }
        public bool Ik()
        {
            return isEstimatedAmount;
        }
        public bool It()
        {
            return isMerchantInitiated;
        }
        public string Id()
        {
            return accountDataSource.H();
        }
        public string Iq()
        {
            return cashOverAmount.H();
        }
        public string IZ()
        {
            return msdi.H();
        }
        public string GB()
        {
            return chipConditionCode.H();
        }
        public string GR()
        {
            return cvv2Option.H();
        }
        public string Gs()
        {
            return emvData.H();
        }
        public string Gl()
        {
            return extendedData1.H();
        }
        public string GE()
        {
            return extendedData2.H();
        }
        /// <summary>
        /// Reads one POSDataCode slot, with the same 0–11 bounds check as the setter k.
        /// </summary>
        public string gq(int index)
        {
            if (index < 0 || index > 11)
            {
                throw new Nl(508, "Invalid POSDataCode index specified.");
            }
            return posDataCodeValues.B(index);
        }
        /// <summary>
        /// Joins all 12 POSDataCode slots in index order into scratch and returns the result. With
        /// vn's defaults and nothing overridden, this gives "099999099001". gP writes it at width
        /// 12 in group 027 and LP passes it through gD.
        /// </summary>
        public string Gm()
        {
            scratch.R();
            if (posDataCodeValues.O() != 12)
            {
                throw new Nl(508, "Invalid POSDataCode length.");
            }
            int index = 0;
            while (index < posDataCodeValues.O())
            {
                scratch.y(posDataCodeValues.B(index));
                index++;
            }
            return scratch.V();
        }
        public string Gx()
        {
            return posDataCode.H();
        }
        /// <summary>
        /// Builds the internet/phone data: "AX", "ITD", then each of the 9 slots in order. Slots
        /// 0–5 are written as a three-character tag, a two-digit size and the value. Slots 6, 7 and
        /// 8 go through C.h at widths 15, 10 and 2 with '0' fill and no tag. It requires all 9
        /// slots to exist; empty slots still get their tag or padding.
        /// </summary>
        public string Go()
        {
            scratch.R();
            if (amexCnpValues.O() != 9)
            {
                throw new Nl(508, "Invalid AmexCNPITD length.");
            }
            scratch.y("AX");
            scratch.y("ITD");
            int index = 0;
            while (index < amexCnpValues.O())
            {
                if (index == 6)
                {
                    C.h(scratch, amexCnpValues.B(index), 15, '0', 2);
                }
                else if (index == 7)
                {
                    C.h(scratch, amexCnpValues.B(index), 10, '0', 2);
                }
                else if (index == 8)
                {
                    C.h(scratch, amexCnpValues.B(index), 2, '0', 2);
                }
                else
                {
                    if (index == 0)
                    {
                        scratch.y("CE ");
                    }
                    else if (index == 1)
                    {
                        scratch.y("CH ");
                    }
                    else if (index == 2)
                    {
                        scratch.y("HBT");
                    }
                    else if (index == 3)
                    {
                        scratch.y("STC");
                    }
                    else if (index == 4)
                    {
                        scratch.y("SM ");
                    }
                    else if (index == 5)
                    {
                        scratch.y("MPS");
                    }
                    C.n(scratch, ((NK)this).s(amexCnpValues.B(index)), 2);
                    scratch.y(amexCnpValues.B(index));
                }
                index++;
            }
            return scratch.V();
        }
        public string Gn()
        {
            return amexCnpInternetPhoneData.H();
        }
        /// <summary>
        /// Builds the airline passenger data from the 13 slots after "AX" and "APD". Slot 0 is
        /// written unchanged. Slots 1, 2 and 12 get the tags "APN", "CN " and "RES" with a
        /// two-digit size. Slots 3 and 4 are written at width 5. Slots 5 and 7 open the "RTG" and
        /// "ALC" blocks, followed by slots 6 and 8. Slots 9, 10 and 11 are written at widths 24, 3
        /// and 1.
        /// </summary>
        public string Gk()
        {
            scratch.R();
            if (amexAirlineValues.O() != 13)
            {
                throw new Nl(508, "Invalid AmexAirlinePassengerData length.");
            }
            // The sizes are read before the loop, because the RTG and ALC length fields written at
            // slots 5 and 7 must cover the lists in slots 6 and 8 that follow them.
            int routingLength = ((NK)this).s(amexAirlineValues.B(6));
            int carrierLength = ((NK)this).s(amexAirlineValues.B(8));
            scratch.y("AX");
            scratch.y("APD");
            for (int index = 0; index < amexAirlineValues.O(); index++)
            {
                if (index == 5)
                {
                    scratch.y("RTG");
                    // The length counts the two-digit count field plus the list: a count of 3 with
                    // a 17-character routing list gives 19.
                    C.n(scratch, 2 + routingLength, 2);
                    C.J(scratch, amexAirlineValues.B(index), 2);
                    continue;
                }
                if (index == 6)
                {
                    scratch.y(amexAirlineValues.B(index));
                    continue;
                }
                if (index == 7)
                {
                    scratch.y("ALC");
                    C.n(scratch, 2 + carrierLength, 2);
                    C.J(scratch, amexAirlineValues.B(index), 2);
                    continue;
                }
                if (index == 8)
                {
                    scratch.y(amexAirlineValues.B(index));
                    continue;
                }
                if (index == 0)
                {
                    C.H(scratch, amexAirlineValues.B(index));
                    continue;
                }
                if (index == 3)
                {
                    C.h(scratch, amexAirlineValues.B(index), 5, ' ', 1);
                    continue;
                }
                if (index == 4)
                {
                    C.h(scratch, amexAirlineValues.B(index), 5, ' ', 1);
                    continue;
                }
                if (index == 9)
                {
                    C.u(scratch, amexAirlineValues.B(index), 24);
                    continue;
                }
                if (index == 10)
                {
                    // An empty passenger count is replaced with "001" in the slot itself. The
                    // write below reads the slot again after that, so "001" is what goes out and
                    // stays stored.
                    if (((NK)this).s(amexAirlineValues.B(index)) == 0)
                    {
                        V(10, "001");
                    }
                    C.J(scratch, amexAirlineValues.B(index), 3);
                    continue;
                }
                if (index == 11)
                {
                    C.u(scratch, amexAirlineValues.B(index), 1);
                    continue;
                }
                if (index == 1)
                {
                    scratch.y("APN");
                }
                else if (index == 2)
                {
                    scratch.y("CN ");
                }
                else if (index == 12)
                {
                    scratch.y("RES");
                }
                C.n(scratch, ((NK)this).s(amexAirlineValues.B(index)), 2);
                scratch.y(amexAirlineValues.B(index));
            }
            return scratch.V();
        }
        public string Gt()
        {
            return amexAirlinePassengerData.H();
        }
        /// <summary>
        /// Builds the goods-sold data: "AX", "CPD", "01", then "GS " with a two-digit size and the
        /// single product code slot.
        /// </summary>
        public string Gd()
        {
            scratch.R();
            if (amexGoodsSoldValues.O() != 1)
            {
                throw new Nl(508, "Invalid AmexCPGoodsSoldData length.");
            }
            scratch.y("AX");
            scratch.y("CPD");
            scratch.y("01");
            for (int index = 0; index < amexGoodsSoldValues.O(); index++)
            {
                if (index == 0)
                {
                    scratch.y("GS ");
                    C.n(scratch, ((NK)this).s(amexGoodsSoldValues.B(index)), 2);
                    scratch.y(amexGoodsSoldValues.B(index));
                }
            }
            return scratch.V();
        }
        public string uB()
        {
            return amexCpGoodsSoldData.H();
        }
        public string uI()
        {
            return heartlandDeviceId.H();
        }
        public bool uG()
        {
            return useConfirmationRequest;
        }
        public bool uu()
        {
            return isBillPayment;
        }
        public bool uR()
        {
            return industryOverride;
        }
        public bool uF()
        {
            return isDebtRecovery;
        }
        public bool uv()
        {
            return isExistingDebtPayment;
        }
        public bool us()
        {
            return reservedFlag;
        }
        public bool uW()
        {
            return cardPresent;
        }
        public bool ua()
        {
            return sendTokenRequestorId;
        }
        public bool uh()
        {
            return sendG3v072;
        }
        public bool uC()
        {
            return sendExtendedAvs;
        }
        public string ul()
        {
            return authenticationCode.H();
        }
        public string uY()
        {
            return tsysEtb.H();
        }
        public bool uE()
        {
            return requestToken;
        }
        public string um()
        {
            return token.H();
        }
        public string uj()
        {
            return surchargeAmount.H();
        }
        public string ux()
        {
            return pfIdentifier.H();
        }
        public string uP()
        {
            return mobileDeviceType.H();
        }
        public string uo()
        {
            return domainServer.H();
        }
        public string un()
        {
            return pfNameSubMerchantName.H();
        }
        public string uk()
        {
            return pfSubMerchantIdentifier.H();
        }
        public string ut()
        {
            return pfSubMerchantCity.H();
        }
        public string ud()
        {
            return pfSubMerchantState.H();
        }
        public string uq()
        {
            return pfSubMerchantCountry.H();
        }
        public string uZ()
        {
            return pfSubMerchantPostalCode.H();
        }
        public string RB()
        {
            return authorizationIndicator.H();
        }
        public string RI()
        {
            return registeredUserLastProfileDateChange.H();
        }
        public string RG()
        {
            return laneId.H();
        }
        public string Ru()
        {
            return retailDepartmentName.H();
        }
        public string RR()
        {
            return merchantSellerId.H();
        }
        public string RF()
        {
            return amexAggregatorName.H();
        }
        public string Rv()
        {
            return locationDetailName.H();
        }
        public string Rs()
        {
            return locationDetailAddress.H();
        }
        public string RW()
        {
            return locationDetailPhone.H();
        }
        public string Ra()
        {
            return locationDetailEmail.H();
        }
        public string Rh()
        {
            return locationDetailCity.H();
        }
        public string RC()
        {
            return locationDetailRegion.H();
        }
        public string Rl()
        {
            return locationDetailCountry.H();
        }
        public string RY()
        {
            return locationDetailPostal.H();
        }
        public string RE()
        {
            return tokenRequestorId.H();
        }
        public string Rm()
        {
            return mastercardWalletId.H();
        }
        public string Rj()
        {
            return businessApplicationId.H();
        }
        public string Rx()
        {
            return canadaDomesticIndicator.H();
        }
        public string RP()
        {
            return transactionStatus.H();
        }
        public string Ro()
        {
            return acceptanceDeviceType.H();
        }

        /// <summary>
        /// Builds the aggregate string and returns it. First it collects optional "KEY=value;"
        /// pairs in extra, each gated by a non-empty value and often by the card type from ga. If
        /// interleaved mode has a reply transaction number, it loads the aggregate stored with that
        /// pending entry and adds the reply values to it. Otherwise it builds a full detail
        /// aggregate from request fields, reply fields and card data. It can change state: it may
        /// call PM("I"), and it reuses scratch.
        /// </summary>
        public virtual string LP()
        {
            int cardType = ga(card);
            detailAggregate.u();
            interleavedAggregate.u();
            ssX aggregate = new ssX();
            Nq extra = new Nq();
            // ga returns 0 when the card type cannot be worked out, so none of the type-gated
            // pairs below are added in that case.
            if ((cardType == 3 || cardType == 2 || cardType == 8) && ((NK)this).s(Ro()) > 0)
            {
                extra.W("ADT=");
                extra.W(Ro());
                extra.W(";");
            }
            if ((cardType == 1 || cardType == 7) && uu() && ((NK)this).s(Rj()) > 0)
            {
                extra.W("BAI=");
                extra.W(Rj());
                extra.W(";");
            }
            if (((NK)this).s(H()) > 0)
            {
                extra.W("MCC=");
                extra.W(H());
                extra.W(";");
            }
            if (((NK)this).s(uP()) > 0)
            {
                extra.W("MDE=");
                extra.W(uP());
                extra.W(";");
            }
            if (((NK)this).s(uo()) > 0)
            {
                extra.W("MDO=");
                extra.W(uo());
                extra.W(";");
            }
            if (((NK)this).s(va()) > 0)
            {
                extra.W("SQI=");
                extra.W(va());
                extra.W(";");
            }
            if (((NK)this).s(vh()) > 0)
            {
                extra.W("ARS=");
                extra.W(vh());
                extra.W(";");
            }
            if (((NK)this).s(vC()) > 0)
            {
                extra.W("ESI=");
                extra.W(vC());
                extra.W(";");
            }
            if (((NK)this).s(vl()) > 0)
            {
                extra.W("TAL=");
                extra.W(vl());
                extra.W(";");
            }
            if (((NK)this).s(IC()) > 0)
            {
                extra.W("AAV=");
                extra.W(IC());
                extra.W(";");
            }
            if ((cardType == 1 || cardType == 7) && ((NK)this).s(Ix()) > 0)
            {
                extra.W("PEI=");
                extra.W(Ix());
                extra.W(";");
            }
            // Must run before the TSI test below: for card types 1 and 7 a message reason code of
            // "3900" sets the transaction status to "I", which is then emitted as TSI=I.
            if ((cardType == 1 || cardType == 7) && w(Ij(), "3900") == 0)
            {
                PM("I");
            }
            if ((cardType == 1 || cardType == 7 || cardType == 2 || cardType == 8 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && ((NK)this).s(RP()) > 0)
            {
                extra.W("TSI=");
                extra.W(RP());
                extra.W(";");
            }
            if (cardType == 3 && ((NK)this).s(RR()) > 0)
            {
                extra.W("SID=");
                extra.W(RR());
                extra.W(";");
            }
            if (((NK)this).s(vY()) > 0)
            {
                extra.W("TIC=");
                extra.W(vY());
                extra.W(";");
            }
            // PFI and SMI must come together. Each check throws when its partner is empty, but
            // only after the pair has been appended, so extra is left partly built. Card types 4,
            // 5, 6 and 9 skip both pairs, because their sub-merchant data comes from the
            // name-based branch further down.
            if (((NK)this).s(ux()) > 0 && cardType != 4 && cardType != 5 && cardType != 6 && cardType != 9)
            {
                extra.W("PFI=");
                scratch.R();
                // Goes through scratch, so any earlier scratch content is lost here.
                C.h(scratch, ux(), 11, '0', 2);
                extra.W(scratch.V());
                extra.W(";");
                if (((NK)this).s(uk()) == 0)
                {
                    throw new Nl(593, "Missing required PFSubMerchantIdentifier field.");
                }
            }
            if (((NK)this).s(uk()) > 0 && cardType != 4 && cardType != 5 && cardType != 6 && cardType != 9)
            {
                extra.W("SMI=");
                scratch.R();
                C.h(scratch, uk(), 15, '0', 2);
                extra.W(scratch.V());
                extra.W(";");
                if (((NK)this).s(ux()) == 0)
                {
                    throw new Nl(593, "Missing required PFIdentifier field.");
                }
            }
            if (((NK)this).s(IE()) > 0)
            {
                extra.W("PGP=");
                extra.W(IE());
                extra.W(";");
            }
            if (((NK)this).s(Im()) > 0)
            {
                extra.W("DTI=");
                extra.W(Im());
                extra.W(";");
            }
            if (((NK)this).s(RE()) > 0)
            {
                extra.W("TRI=");
                extra.W(RE());
                extra.W(";");
            }
            if (((NK)this).s(uj()) > 0)
            {
                extra.W("TFA=");
                extra.W(uj());
                extra.W(";");
            }
            if ((cardType == 2 || cardType == 8) && ((NK)this).s(Rm()) > 0)
            {
                extra.W("WID=");
                extra.W(Rm());
                extra.W(";");
            }
            // The interleaved path only applies once a reply has set responseTransactionNumber. At
            // send time vZ runs after Lu has cleared it, so LP then takes the full path below and
            // that result is what the pending entry stores.
            if (interleavedMode && ((NK)this).s(responseTransactionNumber.H()) > 0)
            {
                // Finds the first pending entry whose number matches the reply. If none matches,
                // interleavedAggregate stays empty and the reply values are written over an empty
                // base.
                for (int index = 0; index < pendingResponses.k(); index++)
                {
                    ssJ pending = (ssJ)pendingResponses.H(index);
                    if (responseTransactionNumber.v() == pending.w())
                    {
                        interleavedAggregate.i(pending.l());
                        break;
                    }
                }
                aggregate.YC(interleavedAggregate.H());
                // The authorized amount is copied into three amount slots only when the reply
                // carried one, so an empty amount keeps the stored values.
                if (((NK)this).s(vB()) > 0)
                {
                    aggregate.NB(vB());
                    aggregate.NX(vB());
                    aggregate.QE(vB());
                }
                if (((NK)this).s(vR()) > 0 && w(vR(), " ") != 0)
                {
                    aggregate.QX(vR());
                }
                aggregate.Qa(vu());
                aggregate.Np(Rn());
                aggregate.NZ(Rk());
                aggregate.QJ(Rt());
                aggregate.QN(Rd());
                aggregate.QQ(Rq());
                aggregate.Qg(FE());
                aggregate.QY(Fo());
                // An empty transaction id is replaced with 15 zeros, on this path and on the full
                // path below.
                aggregate.Qw((((NK)this).s(Fm()) > 0) ? Fm() : "000000000000000");
                aggregate.QR(Fn());
                aggregate.Q(Ft());
                aggregate.ND(FB());
                aggregate.Yh(um());
                aggregate.o(Gs(), vF());
                aggregate.wY(extra.H());
                if (cardType == 2 && ((NK)this).s(Ih()) > 0)
                {
                    aggregate.Qo(Ih());
                }
                if (cardType == 2 && ((NK)this).s(Il()) > 0)
                {
                    aggregate.Qk(Il());
                }
                aggregate.YI(interleavedAggregate);
                return interleavedAggregate.H();
            }
            // Maps the transaction type to the value given to Nm: types 1 and 3 give 1, types 0
            // and 2 give 0, types 6 and 7 give 29. Types 4, 5, 8 and 9 throw 604, which is why vZ
            // skips this call for them.
            switch (transactionType)
            {
            case 1:
            case 3:
                aggregate.Nm(1);
                break;
            case 0:
            case 2:
                aggregate.Nm(0);
                break;
            case 6:
            case 7:
                aggregate.Nm(29);
                break;
            default:
                throw new Nl(604, "Cannot generate a detail aggregate for this transaction type.");
            }
            // Prefers the authorized amount from the reply and falls back to the requested amount
            // when the reply gave none, so before any reply the request amount is used.
            Nq amount = new Nq();
            amount.i(vB());
            if (amount.m() == 0)
            {
                amount.i(Iv());
            }
            if (((NK)this).s(vR()) > 0 && w(vR(), " ") != 0)
            {
                aggregate.QX(vR());
            }
            aggregate.gN(xC());
            aggregate.Qm(card.c());
            aggregate.QT(Id());
            aggregate.NB(amount.H());
            aggregate.QF(IR());
            aggregate.Qa(vu());
            aggregate.QS(IW());
            aggregate.QI(IP());
            aggregate.QC(global::Domain.Conversions.CookieValueToStringOrEmpty("ZDchCUjv"));
            aggregate.NI(xx());
            aggregate.Nh(0);
            aggregate.Na(0);
            aggregate.QD(Iu());
            aggregate.Np(Rn());
            aggregate.NZ(Rk());
            aggregate.QJ(Rt());
            aggregate.QN(Rd());
            aggregate.QQ(Rq());
            aggregate.NX(amount.H());
            aggregate.QE(amount.H());
            aggregate.Qg(FE());
            aggregate.QY(Fo());
            aggregate.Qw((((NK)this).s(Fm()) > 0) ? Fm() : "000000000000000");
            aggregate.Nu(xi());
            aggregate.QY(Fo());
            aggregate.QR(Fn());
            aggregate.NE(false);
            aggregate.NV(this.Io());
            aggregate.Q(Ft());
            aggregate.ND(FB());
            aggregate.gQ(xo());
            aggregate.No(s());
            aggregate.Nk(l());
            aggregate.gw(uu());
            aggregate.gB(uF());
            aggregate.gY(uW());
            aggregate.gl(uv());
            aggregate.gR(Rj());
            aggregate.gD(Gm());
            aggregate.g(In());
            aggregate.w(Ik());
            aggregate.o(Gs(), vF());
            aggregate.Ya(uY());
            aggregate.Yh(um());
            aggregate.Qh(uj());
            aggregate.gX(Ru());
            aggregate.wY(extra.H());
            // Sub-merchant fields come from the PF values when card types 2, 8, 1 or 7 have both
            // PF ids, or when card types 4, 5, 6 or 9 have a sub-merchant name. In every other
            // case the location detail fields are used.
            if (((cardType == 2 || cardType == 8 || cardType == 1 || cardType == 7) && ((NK)this).s(ux()) > 0 && ((NK)this).s(uk()) > 0) || ((cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && ((NK)this).s(un()) > 0))
            {
                if (((NK)this).s(un()) > 0)
                {
                    aggregate.gu(un());
                }
                if (((NK)this).s(ut()) > 0)
                {
                    aggregate.gZ(ut());
                }
                if (((NK)this).s(ud()) > 0)
                {
                    aggregate.wJ(ud());
                }
                if (((NK)this).s(uq()) > 0)
                {
                    aggregate.wN(uq());
                }
                if (((NK)this).s(uZ()) > 0)
                {
                    aggregate.wQ(uZ());
                }
            }
            else
            {
                // For card type 3 with a seller id, the aggregator name takes the merchant name
                // slot instead of the location name.
                if (cardType == 3 && ((NK)this).s(RR()) > 0)
                {
                    aggregate.gu(RF());
                }
                else
                {
                    aggregate.gu(Rv());
                }
                aggregate.gV(Rs());
                aggregate.gp(Ra());
                aggregate.gZ(Rh());
                aggregate.wJ(RC());
                aggregate.wN(Rl());
                aggregate.wQ(RY());
            }
            if (((NK)this).s(RB()) > 0)
            {
                aggregate.R(RB());
            }
            if (cardType == 2 && ((NK)this).s(Ih()) > 0)
            {
                aggregate.Qo(Ih());
            }
            if (cardType == 2 && ((NK)this).s(Il()) > 0)
            {
                aggregate.Qk(Il());
            }
            // Card data is left out in the same case where c writes the "v" block (xC() 1 and xo()
            // above 0), so in that case the account number and expiry never appear here.
            if (xC() != 1 || xo() <= 0)
            {
                Nq accountNumber = new Nq();
                Nq track = new Nq();
                Nq expYear = new Nq();
                Nq expMonth = new Nq();
                track.i(card.g());
                int source = card.c();
                // Track-based sources with an empty track are treated as source 2 and read from
                // the keyed number and expiry instead.
                if ((source == 0 || source == 1 || source == 6) && ((NK)this).s(track.H()) == 0)
                {
                    source = 2;
                }
                switch (source)
                {
                case 0:
                {
                    // For source 0 the expiry follows the second '^'. If that caret is at position
                    // p and at least 4 more characters exist, year is taken from p+1 and month
                    // from p+3, two characters each. If either caret is missing, both stay empty.
                    C.i(accountNumber, card.g());
                    int position = track.YW('^');
                    if (position != -1)
                    {
                        position = track.E('^', position + 1);
                        if (position != -1 && track.m() >= position + 4)
                        {
                            expYear.Y(track.Yh(position + 1), 2);
                            expMonth.Y(track.Yh(position + 3), 2);
                        }
                    }
                    break;
                }
                case 1:
                case 6:
                {
                    // For sources 1 and 6 the expiry follows the first '='. The year starts one
                    // character after it and the month three after it, and both are skipped when
                    // the track is too short.
                    C.U(accountNumber, card.g());
                    int position = track.YW('=');
                    if (position != -1 && track.m() >= position + 4)
                    {
                        expYear.Y(track.Yh(position + 1), 2);
                        expMonth.Y(track.Yh(position + 3), 2);
                    }
                    break;
                }
                // Source 5 has no case here, so the account and expiry stay empty. c rejects
                // source 5 anyway.
                case 2:
                case 3:
                case 4:
                case 7:
                    accountNumber.i(card.p());
                    expMonth.P(card.R());
                    expYear.P(card.V());
                    break;
                }
                aggregate.Nl(accountNumber.H());
                aggregate.QZ(expMonth.v());
                aggregate.gJ(expYear.v());
            }
            aggregate.YI(detailAggregate);
            return detailAggregate.H();
        }
        /// <summary>
        /// Reply getters follow. Each returns a value that Lu clears and LW fills, so they are
        /// empty between Lu and the next parsed reply.
        /// </summary>
        public string Rn()
        {
            return responseAci.H();
        }
        public string Rk()
        {
            return responseApprovalCode.H();
        }
        public string Rt()
        {
            return responseAuthSource.H();
        }
        public string Rd()
        {
            return responseAvsResult.H();
        }
        public string Rq()
        {
            return responseCode.H();
        }
        public string RZ()
        {
            return responseCvv2Code.H();
        }
        public string FB()
        {
            return responseRetrievalNumber.H();
        }
        public string FR()
        {
            return responseStoreNumber.H();
        }
        public string Fs()
        {
            return responseTerminalNumber.H();
        }
        public string Fl()
        {
            return responseText.H();
        }
        public string FE()
        {
            return responseDate.H();
        }
        public string Fm()
        {
            return responseTransactionId.H();
        }
        public string Fx()
        {
            return responseTransactionNumber.H();
        }
        public string Fo()
        {
            return responseTime.H();
        }
        public string Fn()
        {
            return responseValidationCode.H();
        }
        public string Fk()
        {
            return responseMerchantAdviceCode.H();
        }
        public string Ft()
        {
            return responseGroup034.H();
        }
        public int Fd()
        {
            return commercialCardResult;
        }
        public string vB()
        {
            return responseAuthorizedAmount.H();
        }
        public string vI()
        {
            return responseLedgerBalance.H();
        }
        public string vG()
        {
            return responseAvailableBalance.H();
        }
        public string vu()
        {
            return responseCashOverAmount.H();
        }
        public string vR()
        {
            return responseCommercialCard.H();
        }
        public string vF()
        {
            return responseEmvData.H();
        }
        public string vv()
        {
            return responseTokenStatus.H();
        }
        public string vs()
        {
            return responseCardholderVerification.H();
        }
        public string vW()
        {
            return responseTokenPan.H();
        }
        public string va()
        {
            return responseSpendQualifiedIndicator.H();
        }
        public string vh()
        {
            return responseAccountStatus.H();
        }
        public string vC()
        {
            return responseUcaf.H();
        }
        public string vl()
        {
            return responseTokenAssuranceLevel.H();
        }
        public string vY()
        {
            return responseTransactionIntegrityClass.H();
        }
        /// <summary>
        /// Restores every setting to its default after the base reset. Among them: amount "0", ECI
        /// "7", ACI "Y", cardholder id "N", industry code "D", sendG3v072 and sendCommCardInd on,
        /// registered-user date "00000000", a 60-second timeout, a limit of 10 pending entries, the
        /// four slot lists rebuilt at sizes 12, 9, 13 and 1, and an empty queue. It also calls Lu,
        /// so reply fields are cleared too.
        /// </summary>
        public override void Fj()
        {
            base.Fj();
            Fa(30);
            A("Q");
            cfj.i("D");
            // Called through the setters where those accept the reset value. Fields whose setters
            // refuse empty input are cleared directly with u() instead.
            qV("0");
            sendExtendedAvs = false;
            qq("");
            qD("7");
            qt("");
            qP("");
            qg("");
            ucafSecurityIndicator.u();
            digitalPaymentCryptogram.u();
            programProtocol.u();
            directoryServerTxnId.u();
            qC("");
            qF("");
            l("");
            card.z();
            qr("Y");
            qJ("N");
            transactionType = 0;
            cardPresent = false;
            sendTokenRequestorId = false;
            sendG3v072 = true;
            cfm = false;
            card.z();
            s("");
            z("");
            request.R();
            Lu();
            qM(0);
            sendCommCardInd = true;
            g(0);
            t(1);
            allowPartialAuths = false;
            isEstimatedAmount = false;
            isMerchantInitiated = false;
            accountDataSource.u();
            cashOverAmount.u();
            msdi.u();
            chipConditionCode.u();
            emvData.u();
            extendedData1.u();
            extendedData2.u();
            tO(false);
            isBillPayment = false;
            industryOverride = false;
            isDebtRecovery = false;
            // h is a base field; this reset and the one in vE both clear it.
            h = false;
            isExistingDebtPayment = false;
            reservedFlag = false;
            tsysEtb.u();
            surchargeAmount.u();
            mobileDeviceType.u();
            domainServer.u();
            merchantSellerId.u();
            amexAggregatorName.u();
            pfIdentifier.u();
            pfNameSubMerchantName.u();
            pfSubMerchantIdentifier.u();
            pfSubMerchantCity.u();
            pfSubMerchantState.u();
            pfSubMerchantCountry.u();
            pfSubMerchantPostalCode.u();
            authorizationIndicator.u();
            registeredUserLastProfileDateChange.i("00000000");
            laneId.u();
            retailDepartmentName.u();
            locationDetailName.u();
            locationDetailAddress.u();
            locationDetailPhone.u();
            locationDetailEmail.u();
            locationDetailCity.u();
            locationDetailRegion.u();
            locationDetailCountry.u();
            locationDetailPostal.u();
            tokenRequestorId.u();
            mastercardWalletId.u();
            businessApplicationId.u();
            canadaDomesticIndicator.u();
            transactionStatus.u();
            acceptanceDeviceType.u();
            // B() and n(...) rebuild each slot list at the size its builder requires (12, 9, 13,
            // 1). Skipping the n call would make Gm, Go, Gk or Gd throw on the next build.
            posDataCodeValues.B();
            posDataCodeValues.n(12);
            amexCnpInternetPhoneData.u();
            amexCnpValues.B();
            amexCnpValues.n(9);
            amexAirlinePassengerData.u();
            amexAirlineValues.B();
            amexAirlineValues.n(13);
            amexCpGoodsSoldData.u();
            amexGoodsSoldValues.B();
            amexGoodsSoldValues.n(1);
            interleavedMode = false;
            isConnecting = false;
            interleavedTimeout = 60;
            maxPendingResponses = 10;
            currentPendingResponses = 0;
            pendingResponses.Clear();
        }
        /// <summary>
        /// Resets the per-transaction fields after each interleaved send. It keeps merchant-level
        /// values such as the PF, location detail and token requestor fields. Industry code 'D'
        /// sets up a card-not-present transaction: B(4), entry source 4, ECI "7", type 0,
        /// cardPresent false. Any other code sets up a card-present one: B(1), type 1, entry source
        /// 0, cardholder id "@" and empty ECI. It ends by setting interleavedMode to true, so the
        /// next Lv queues again.
        /// </summary>
        public void vE()
        {
            if (cfj.Yg(0) == 'D')
            {
                B(4);
                card.E(4);
                qr("Y");
                qJ("N");
                qD("7");
                qW(0);
                cardPresent = false;
            }
            else
            {
                B(1);
                qW(1);
                cardPresent = true;
                card.E(0);
                qr("Y");
                Lq("");
                qJ("@");
                qD("");
            }
            qt("");
            qq("");
            qg("");
            qP("");
            ucafSecurityIndicator.u();
            digitalPaymentCryptogram.u();
            programProtocol.u();
            directoryServerTxnId.u();
            qC("");
            qF("");
            qV("0");
            d(0);
            sendExtendedAvs = false;
            isEstimatedAmount = false;
            isMerchantInitiated = false;
            card.k(0);
            card.w(1);
            card.J("");
            card.n("");
            card.U(0);
            card.Q("");
            card.d(false);
            card.cqf = true;
            card.cqg = true;
            s("");
            z("");
            qM(0);
            mitTransactionId.u();
            incrementalTransId.u();
            incrementalTransDate.u();
            incrementalTransTime.u();
            incrementalApprovalCode.u();
            incrementalRetrievalNumber.u();
            cumulativeAmount.u();
            originalAmount.u();
            originalAmount.u();
            sendCommCardInd = true;
            g(0);
            t(1);
            accountDataSource.u();
            cashOverAmount.u();
            msdi.u();
            chipConditionCode.u();
            emvData.u();
            extendedData1.u();
            extendedData2.u();
            requestToken = false;
            h = false;
            reservedFlag = false;
            token.u();
            surchargeAmount.u();
            mobileDeviceType.u();
            authorizationIndicator.u();
            purchaseIdentifier.u();
            posDataCode.u();
            posDataCodeValues.B();
            posDataCodeValues.n(12);
            amexCnpInternetPhoneData.u();
            amexCnpValues.B();
            amexCnpValues.n(9);
            amexAirlinePassengerData.u();
            amexAirlineValues.B();
            amexAirlineValues.n(13);
            amexCpGoodsSoldData.u();
            amexGoodsSoldValues.B();
            amexGoodsSoldValues.n(1);
            interleavedMode = true;
        }
        /// <summary>
        /// One pump step. In interleaved mode it handles received data through sI unless a
        /// connection is being opened, then asks sB how long until the oldest deadline. A positive
        /// wait goes to FG, while -1 (queue empty) or a deadline already reached falls through to
        /// base.qq(). Outside interleaved mode it only calls base.qq().
        /// </summary>
        public void vm()
        {
            if (interleavedMode)
            {
                if (!isConnecting)
                {
                    sI();
                }
                int wait = sB();
                if (wait > 0)
                {
                    FG(wait);
                }
                else
                {
                    base.qq();
                }
            }
            else
            {
                base.qq();
            }
        }
        /// <summary>
        /// Sends the current transaction. The busy flag is checked and set first and cleared in
        /// finally, so a second call during a send throws 143, even after a failure. Lu runs before
        /// the branch, so old reply fields never mix with new ones. In interleaved mode vZ queues
        /// the send and returns without a reply; otherwise the request is built by LZ, sent by rE,
        /// and the reply in base.F is parsed by LW. The return value is always 0.
        /// </summary>
        public virtual int Lv()
        {
            int result = 0;
            if (cfm)
            {
                throw new Nl(143, "Busy performing current action.");
            }
            cfm = true;
            Lu();
            try
            {
                if (interleavedMode)
                {
                    vZ();
                }
                else
                {
                    LZ();
                    rE(request);
                    LW(base.F);
                }
            }
            finally
            {
                cfm = false;
            }
            return result;
        }
        /// <summary>
        /// Sends the "TA" activation. The header is cut short by c after the "X" byte. The
        /// authentication code, base.n() and base.t() follow, separated by FS (28), then group id
        /// "049", an FS and ETX (3). C.E finishes the buffer before rE sends it. base.H("") and
        /// qJ("N") change state for later transactions as well.
        /// </summary>
        public int vj()
        {
            int result = 0;
            if (cfm)
            {
                throw new Nl(143, "Busy performing current action.");
            }
            cfm = true;
            Lu();
            base.H("");
            qJ("N");
            try
            {
                gt("TA");
                C.H(request, ul());
                C.Q(request, (byte)28);
                C.H(request, base.n());
                C.Q(request, (byte)28);
                C.H(request, base.t());
                C.Q(request, (byte)28);
                request.y("049");
                C.Q(request, (byte)28);
                C.Q(request, (byte)3);
                C.E(request);
                rE(request);
                LW(base.F);
            }
            finally
            {
                cfm = false;
            }
            return result;
        }
        /// <summary>
        /// Sends the "TD" deactivation: the short header, three empty FS-separated fields, group
        /// 049 carrying xU(), then FS and ETX. It uses the same busy guard, send and parse order as
        /// vj.
        /// </summary>
        public int vx()
        {
            int result = 0;
            if (cfm)
            {
                throw new Nl(143, "Busy performing current action.");
            }
            cfm = true;
            Lu();
            try
            {
                gt("TD");
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                request.y("049");
                request.y(xU());
                C.Q(request, (byte)28);
                C.Q(request, (byte)3);
                C.E(request);
                rE(request);
                LW(base.F);
            }
            finally
            {
                cfm = false;
            }
            return result;
        }
        public int vP()
        {
            int result = 0;
            if (cfm)
            {
                throw new Nl(143, "Busy performing current action.");
            }
            // The token request needs a GenKey and a hand-keyed card. The checks run before cfm is
            // set, so a failure here leaves cfm clear.
            if (((NK)this).s(xU()) == 0)
            {
                throw new Nl(593, "A GenKey value must be set to retrieve a token.");
            }
            if (!card.A())
            {
                throw new Nl(593, "The specified card must be manually entered to perform a RetrieveToken request.");
            }
            cfm = true;
            Lu();
            try
            {
                // The code "5T" goes through gP, so a token request is built with the same body as
                // an authorization, with the card checked as manually entered above.
                gP("5T\0");
                rE(request);
                LW(base.F);
            }
            finally
            {
                cfm = false;
            }
            return result;
        }
        /// <summary>
        /// Clears base.F and every reply field to empty and sets commercialCardResult to 0. The
        /// request-side UCAF fields that LW overwrites are left as they are. Lv, vj, vx, vP and sI
        /// call this before each parse, and Fj calls it during reset.
        /// </summary>
        public virtual int Lu()
        {
            base.F.R();
            responseCvv2Code.u();
            responseAvsResult.u();
            responseAci.u();
            responseAvsResult.u();
            responseDate.u();
            responseTime.u();
            responseTransactionNumber.u();
            responseStoreNumber.u();
            responseTerminalNumber.u();
            responseRetrievalNumber.u();
            responseApprovalCode.u();
            responseText.u();
            responseTransactionId.u();
            responseValidationCode.u();
            responseAuthSource.u();
            responseCode.u();
            responseCavv.u();
            responseMerchantAdviceCode.u();
            commercialCardResult = 0;
            responseGroup034.u();
            responseAuthorizedAmount.u();
            responseLedgerBalance.u();
            responseAvailableBalance.u();
            responseCashOverAmount.u();
            responseCommercialCard.u();
            responseCardholderVerification.u();
            responseTokenPan.u();
            responseSpendQualifiedIndicator.u();
            responseAccountStatus.u();
            responseUcaf.u();
            responseTokenAssuranceLevel.u();
            responseTransactionIntegrityClass.u();
            responseTokenStatus.u();
            responseEmvData.u();
            return 0;
        }
        /// <summary>
        /// Checks a reply in base.F against the fixed layout LW reads. Offsets: 3 must be '.', 4 is
        /// the ACI, 13 the authorization source, 14–17 the sequence number, 18–19 the response
        /// code, 20–25 the approval code, 26–37 the date and time, 38–53 the text, 54 the AVS
        /// result, 55–66 the retrieval number and 67 the commercial card flag. These are followed
        /// by the FS-ended transaction id and validation code. Hard errors throw 519. Unknown code
        /// values go to a with 519 instead of a direct throw.
        /// </summary>
        public override int LC()
        {
            rM group = new rM();
            int length = base.F.s();
            V(base.F.i(), length);
            // 72 is the shortest length accepted here. Everything up to the commercial card byte
            // at 67 is read later without a bounds check.
            if (length < 72)
            {
                throw new Nl(512, "Response truncated.");
            }
            rM header = new rM();
            header.w(base.F.V(), 15);
            header.yb(1);
            // An error reply is still mined before the throw: the response code is set to "96",
            // and the transaction, store and terminal numbers are read from offsets 78, 43 and 47,
            // so callers can report which request failed.
            if (header.V("FORMAT ERROR") || header.V("SYSTEM ERROR"))
            {
                responseCode.i("96");
                responseTransactionNumber.Y(base.F.yG(78), 4);
                responseStoreNumber.Y(base.F.yG(43), 4);
                responseTerminalNumber.Y(base.F.yG(47), 4);
                throw new Nl(527, "Server returned a Format or System Error.");
            }
            if (base.F.yr(3) != '.')
            {
                throw new Nl(519, "Response contains an invalid Message Delimiter.");
            }
            switch (base.F.yr(4))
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
                break;
            default:
                a(519, "Response contains an undocumented Returned ACI.");
                break;
            }
            switch (base.F.yr(13))
            {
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
            case 'B':
            case 'D':
            case 'E':
            case 'F':
            case 'G':
            case 'H':
            case 'L':
            case 'N':
            case 'V':
                break;
            default:
                a(519, "Response contains an undocumented Authorization Source Code.");
                break;
            }
            // Offsets 14–17 allow digits (rI) or spaces, while the 12 timestamp positions 26–37
            // must all pass rI.
            for (int i = 14; i < 18; i++)
            {
                if (!rI(base.F.yr(i)) && base.F.yr(i) != ' ')
                {
                    throw new Nl(519, "Response contains an invalid Transaction Sequence Number.");
                }
            }
            if (!rK(base.F.yr(18)))
            {
                throw new Nl(519, "Response contains an invalid Response Code.");
            }
            if (!rK(base.F.yr(19)))
            {
                throw new Nl(519, "Response contains an invalid Response Code.");
            }
            for (int i = 20; i < 26; i++)
            {
                if (!rK(base.F.yr(i)) && base.F.yr(i) != ' ')
                {
                    throw new Nl(519, "Response contains an invalid Approval Code.");
                }
            }
            for (int i = 26; i < 38; i++)
            {
                if (!rI(base.F.yr(i)))
                {
                    throw new Nl(519, "Response contains an invalid timestamp.");
                }
            }
            for (int i = 38; i < 54; i++)
            {
                if (!rK(base.F.yr(i)) && base.F.yr(i) != ' ' && base.F.yr(i) != '-' && base.F.yr(i) != '.' && base.F.yr(i) != '^' && base.F.yr(i) != '/')
                {
                    throw new Nl(519, "Response contains an invalid Response Text.");
                }
            }
            if (!rK(base.F.yr(54)) && base.F.yr(54) != ' ')
            {
                a(519, "Response contains an undocumented AVS Result Code.");
            }
            for (int i = 55; i < 67; i++)
            {
                if (!rK(base.F.yr(i)) && base.F.yr(i) != ' ')
                {
                    throw new Nl(519, "Response contains an invalid Retrieval Reference Number.");
                }
            }
            // The transaction id starts at 68 and runs to the next FS (28). A 16th character
            // throws before it can be checked, so at most 15 are allowed. The validation code then
            // starts one past that FS, with a limit of 4 characters.
            int position = 68;
            int count = 0;
            while (base.F.yr(position + count) != 28)
            {
                if (count >= 15)
                {
                    throw new Nl(519, "Response contains an invalid Transaction Id (too long).");
                }
                if (!rK(base.F.yr(position + count)) && base.F.yr(position + count) != ' ')
                {
                    throw new Nl(519, "Response contains an invalid Transaction Id.");
                }
                count++;
            }
            position = position + count + 1;
            count = 0;
            while (base.F.yr(position + count) != 28)
            {
                if (count >= 4)
                {
                    throw new Nl(519, "Response contains an invalid Validation code (too long).");
                }
                if (!rK(base.F.yr(position + count)) && base.F.yr(position + count) != ' ')
                {
                    throw new Nl(519, "Response contains an invalid Validation code.");
                }
                count++;
            }
            position = position + count + 1;
            // ETX (3) right after the validation code means no groups follow. Otherwise only the
            // first group is examined, and only a leading "007" gets its one-character result
            // checked.
            if (base.F.yr(position) == 3)
            {
                return 0;
            }
            group.w(base.F.yG(position), 3);
            position += 3;
            if (group.i("007"))
            {
                switch (base.F.yr(position))
                {
                case 'M':
                case 'N':
                case 'P':
                case 'S':
                case 'U':
                case '\u001D':
                case '\u0003':
                    break;
                default:
                    a(519, "Response contains an undocumented CVV2 Response Code.");
                    break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reads a reply that LC has passed into the reply fields. The fixed offsets 4–67 are
        /// copied through k, and the transaction id and validation code are copied one character at
        /// a time up to their FS. The rest of the buffer is then scanned one character at a time.
        /// Only a character that follows an FS (28) or GS (29) is tested as a three-digit group id,
        /// and each group handler just reads at its own offset. An ETX (3) or a zero byte ends the
        /// scan.
        /// </summary>
        public virtual int LW(rM response)
        {
            k(responseAci, response.yG(4), 1);
            k(responseStoreNumber, response.yG(5), 4);
            k(responseTerminalNumber, response.yG(9), 4);
            k(responseAuthSource, response.yG(13), 1);
            k(responseTransactionNumber, response.yG(14), 4);
            k(responseCode, response.yG(18), 2);
            k(responseApprovalCode, response.yG(20), 6);
            k(responseDate, response.yG(26), 6);
            k(responseTime, response.yG(32), 6);
            k(responseText, response.yG(38), 16);
            k(responseAvsResult, response.yG(54), 1);
            k(responseRetrievalNumber, response.yG(55), 12);
            k(responseCommercialCard, response.yG(67), 1);
            int position = 68;
            // A zero byte before the FS means the reply ended early and throws 519. The same holds
            // for the validation code loop below.
            while (response.yr(position) != 28)
            {
                if (response.yr(position) == '\0')
                {
                    throw new Nl(519, "Missing field separator.");
                }
                responseTransactionId.U(response.yr(position++));
            }
            position++;
            while (response.yr(position) != 28)
            {
                if (response.yr(position) == '\0')
                {
                    throw new Nl(519, "Missing field separator.");
                }
                responseValidationCode.U(response.yr(position++));
            }
            // The loop starts on the FS after the validation code, so that FS is treated as the
            // separator before the first group.
            while (response.yr(position) != 0 && response.yr(position) != 3)
            {
                if (response.yr(position) == 28 || response.yr(position) == 29)
                {
                    position++;
                    if (response.yr(position) == 3)
                    {
                        return 0;
                    }
                    // Two separators in a row: position now sits on the second one, and the loop
                    // top treats it as the start of the next group.
                    if (response.yr(position) == 29)
                    {
                        continue;
                    }
                    // Group 001: the character after the id is the commercial card result. A
                    // separator right after the id means an empty group and gives 0.
                    if (k(response.yG(position), "001", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29)
                        {
                            commercialCardResult = 0;
                        }
                        else
                        {
                            switch (response.yr(position))
                            {
                            case 'B':
                                commercialCardResult = 1;
                                break;
                            case 'D':
                                commercialCardResult = 2;
                                break;
                            case 'R':
                                commercialCardResult = 3;
                                break;
                            case 'S':
                                commercialCardResult = 4;
                                break;
                            case '0':
                                commercialCardResult = 0;
                                break;
                            default:
                                commercialCardResult = 0;
                                break;
                            }
                        }
                    }
                    else if (k(response.yG(position), "007", 3) == 0)
                    {
                        // Group 007: one CVV2 result character. If a GS or ETX follows the id,
                        // position steps back so the increment at the loop bottom lands on that
                        // separator again and the scan sees it.
                        position += 3;
                        if (response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            position--;
                        }
                        else
                        {
                            responseCvv2Code.U(response.yr(position));
                        }
                    }
                    else if (k(response.yG(position), "017", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28)
                        {
                            responseCavv.u();
                        }
                        else
                        {
                            responseCavv.U(response.yr(position));
                        }
                    }
                    else if (k(response.yG(position), "022", 3) == 0)
                    {
                        // Group 022 is a list of amount entries. Each entry is a 2-character
                        // account type, FS, 2-character amount type, FS, 3-character currency, FS,
                        // "C", FS, a 12-digit amount and FS, the same layout N writes. The loop
                        // stops on a separator at the start of an entry and steps back by one so
                        // the outer scan sees it.
                        position += 3;
                        bool more = true;
                        do
                        {
                            // A separator or ETX here ends the group; the position steps back so
                            // the outer loop sees it.
                            if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                            {
                                more = false;
                                position--;
                                break;
                            }
                            // The offsets below, traced from the start of an entry: +3 reaches the
                            // amount type. +7 skips the type, FS, currency and FS to reach "C". +2
                            // reaches the amount, and +13 skips the amount and its FS to the start
                            // of the next entry. An unknown type skips 22 characters from the type
                            // (2+1+3+1+1+1+12+1), which also lands on the next entry.
                            position += 3;
                            Nq amountType = new Nq();
                            amountType.i(response.yG(position));
                            amountType.d(0, 2);
                            if (w(amountType.H(), "01") == 0 || w(amountType.H(), "02") == 0 || w(amountType.H(), "10") == 0 || w(amountType.H(), "80") == 0)
                            {
                                position += 7;
                                Nq amount = new Nq();
                                amount.i("");
                                int amountLength = 12;
                                position += 2;
                                amount.W(response.yG(position));
                                amount.d(0, amountLength);
                                if (w(amountType.H(), "01") == 0)
                                {
                                    responseLedgerBalance.i(amount.H());
                                }
                                else if (w(amountType.H(), "02") == 0)
                                {
                                    responseAvailableBalance.i(amount.H());
                                }
                                else if (w(amountType.H(), "10") == 0)
                                {
                                    responseAuthorizedAmount.i(amount.H());
                                }
                                else if (w(amountType.H(), "80") == 0)
                                {
                                    responseCashOverAmount.i(amount.H());
                                    // When xx() is 2, a cash-over amount of zero is cleared rather
                                    // than stored.
                                    if (xx() == 2 && responseCashOverAmount.v() == 0)
                                    {
                                        responseCashOverAmount.u();
                                    }
                                }
                                position += 13;
                            }
                            else if (more)
                            {
                                position += 22;
                            }
                        }
                        while (more);
                    }
                    else if (k(response.yG(position), "024", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseMerchantAdviceCode.u();
                        }
                        else
                        {
                            responseMerchantAdviceCode.Y(response.yG(position), 2);
                        }
                    }
                    else if (k(response.yG(position), "034", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseGroup034.u();
                        }
                        else
                        {
                            responseGroup034.Y(response.yG(position), 2);
                        }
                    }
                    else if (k(response.yG(position), "048", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseCardholderVerification.u();
                        }
                        else
                        {
                            responseCardholderVerification.Y(response.yG(position), 5);
                        }
                    }
                    else if (k(response.yG(position), "049", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            cfq.u();
                        }
                        else
                        {
                            // The group value ends at the nearest following FS, GS or ETX, or at
                            // the buffer end when none is found. The value goes to the base field
                            // cfq, and an empty group clears it.
                            int end = response.A((byte)28, position);
                            if (!(end >= 0 && (response.A((byte)29, position) <= 0 || response.A((byte)29, position) >= end)))
                            {
                                end = response.A((byte)29, position);
                            }
                            if (response.A((byte)3, position) > 0 && (end < 0 || response.A((byte)3, position) < end))
                            {
                                end = response.A((byte)3, position);
                            }
                            int fieldLength = (end >= 0) ? (end - position) : (response.s() - position);
                            cfq.Y(response.yG(position), fieldLength);
                        }
                    }
                    else if (k(response.yG(position), "053", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseTokenStatus.u();
                            token.u();
                        }
                        else
                        {
                            // Group 053 holds two FS-separated values. The status is read up to
                            // the first FS, then the token up to the nearest separator after it.
                            // An empty group clears both the status and the stored token.
                            int end = response.A((byte)28, position);
                            int fieldLength = (end >= 0) ? (end - position) : (response.s() - position);
                            responseTokenStatus.Y(response.yG(position), fieldLength);
                            position += fieldLength;
                            end = response.A((byte)28, position);
                            // When the first FS sits right at the current position, it is stepped
                            // over so the next search finds the FS that ends the token, not the
                            // one that ends the status.
                            if (end == position)
                            {
                                position++;
                                end = response.A((byte)28, position);
                            }
                            if (!(end >= 0 && (response.A((byte)29, position) <= 0 || response.A((byte)29, position) >= end)))
                            {
                                end = response.A((byte)29, position);
                            }
                            if (response.A((byte)3, position) > 0 && (end < 0 || response.A((byte)3, position) < end))
                            {
                                end = response.A((byte)3, position);
                            }
                            fieldLength = (end >= 0) ? (end - position) : (response.s() - position);
                            token.Y(response.yG(position), fieldLength);
                        }
                    }
                    else if (k(response.yG(position), "055", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseEmvData.u();
                        }
                        else
                        {
                            int end = response.A((byte)28, position);
                            if (!(end >= 0 && (response.A((byte)29, position) <= 0 || response.A((byte)29, position) >= end)))
                            {
                                end = response.A((byte)29, position);
                            }
                            if (response.A((byte)3, position) > 0 && (end < 0 || response.A((byte)3, position) < end))
                            {
                                end = response.A((byte)3, position);
                            }
                            int fieldLength = (end >= 0) ? (end - position) : (response.s() - position);
                            responseEmvData.Y(response.yG(position), fieldLength);
                        }
                    }
                    else if (k(response.yG(position), "061", 3) == 0)
                    {
                        position += 3;
                        char value = response.yr(position);
                        responseSpendQualifiedIndicator.u();
                        if (value != 28 && value != 29 && value != 3)
                        {
                            responseSpendQualifiedIndicator.U(value);
                        }
                    }
                    else if (k(response.yG(position), "062", 3) == 0)
                    {
                        // Group 062 holds up to three FS-separated subfields: a 2-character token
                        // assurance level, the last 4 of the token PAN and a 1-character account
                        // status. An FS in place of a subfield leaves it empty, and a GS or ETX
                        // stops the group early. All three are cleared first so an old value never
                        // survives a shorter group.
                        position += 3;
                        char value = response.yr(position);
                        responseTokenAssuranceLevel.u();
                        responseTokenPan.u();
                        responseAccountStatus.u();
                        if (value != 29 && value != 3)
                        {
                            if (value != 28)
                            {
                                responseTokenAssuranceLevel.Y(response.yG(position), 2);
                                position += 2;
                            }
                            position++;
                            value = response.yr(position);
                            if (value != 29 && value != 3)
                            {
                                if (value != 28)
                                {
                                    responseTokenPan.Y(response.yG(position), 4);
                                    position += 4;
                                }
                                position++;
                                value = response.yr(position);
                                if (value != 29 && value != 3)
                                {
                                    if (value != 28)
                                    {
                                        responseAccountStatus.Y(response.yG(position), 1);
                                        position++;
                                    }
                                }
                            }
                        }
                    }
                    else if (k(response.yG(position), "072", 3) == 0)
                    {
                        // Group 072 writes into the request-side ucafSecurityIndicator (2
                        // characters) and ucafIndicator (1 character at offset 2), as well as the
                        // 3-character responseUcaf. After a reply, the UCAF getters return the
                        // host's values.
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            ucafSecurityIndicator.u();
                            ucafIndicator.u();
                            responseUcaf.u();
                        }
                        else
                        {
                            ucafSecurityIndicator.Y(response.yG(position), 2);
                            ucafIndicator.Y(response.yG(position + 2), 1);
                            responseUcaf.Y(response.yG(position), 3);
                        }
                    }
                    else if (k(response.yG(position), "074", 3) == 0)
                    {
                        position += 3;
                        if (response.yr(position) == 28 || response.yr(position) == 29 || response.yr(position) == 3)
                        {
                            responseTransactionIntegrityClass.u();
                        }
                        else
                        {
                            responseTransactionIntegrityClass.Y(response.yG(position), 2);
                        }
                    }
                }
                position++;
            }
            return 0;
        }
        /// <summary>
        /// Clears target and copies at most count characters from value. For "AB" with a count of
        /// 4, the count is lowered to 2 and target holds "AB"; an empty value leaves target empty.
        /// </summary>
        public int k(Nq target, string value, int count)
        {
            int result = 0;
            target.u();
            int length = ((NK)this).s(value);
            if (count > length)
            {
                count = length;
            }
            for (int i = 0; i < count; i++)
            {
                target.U(value[i]);
            }
            return result;
        }
        /// <summary>
        /// Header for an ordinary request; flagged requests call c directly with true.
        /// </summary>
        public int gt(string code)
        {
            return c(code, false);
        }
        /// <summary>
        /// Writes the fixed header into request, starting with STX (2) after clearing the buffer.
        /// Then, unless code is "TA" or "TD", it writes the account data source and the card data.
        /// Entry sources 0, 1, 2, 3, 4, 6 and 7 are accepted; any other value throws 593 before the
        /// buffer is touched.
        /// </summary>
        public int c(string code, bool flagged)
        {
            switch (card.c())
            {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 6:
            case 7:
                break;
            default:
                throw new Nl(593, "Invalid EntryDataSource value specified. Please see help file for valid values for TSYS.");
            }
            request.R();
            C.Q(request, (byte)2);
            // The first header byte is chosen in this order: 'Y' when a token is present and xC()
            // is 0, 'X' when flagged with ETB, 'W' with ETB, 'T' when flagged, and 'D' otherwise.
            if (xC() == 0 && ((NK)this).s(um()) > 0)
            {
                C.m(request, 'Y');
            }
            else if (xC() == 0 && flagged && ((NK)this).s(uY()) > 0)
            {
                C.m(request, 'X');
            }
            else if (xC() == 0 && ((NK)this).s(uY()) > 0)
            {
                C.m(request, 'W');
            }
            else if (flagged)
            {
                C.m(request, 'T');
            }
            else
            {
                C.m(request, 'D');
            }
            // The second header byte is '4' in interleaved mode, or for a flagged request when no
            // confirmation request is used; otherwise it is '0'.
            request.o(interleavedMode ? '4' : ((flagged && !uG()) ? '4' : '0'));
            C.m(request, '.');
            C.J(request, base.x(), 6);
            C.J(request, base.B(), 12);
            C.J(request, base.E(), 4);
            C.J(request, base.s(), 4);
            // Any EMV data replaces the device code with "X".
            C.u(request, (((NK)this).s(Gs()) > 0) ? "X" : w(), 1);
            C.u(request, xH(), 1);
            C.J(request, y(), 3);
            C.J(request, U(), 3);
            C.u(request, base.n(), 9);
            C.J(request, base.d(), 2);
            C.J(request, J(), 3);
            C.J(request, H(), 4);
            C.u(request, Iu(), 1);
            C.n(request, xi(), 4);
            C.u(request, code, 2);
            C.u(request, IR(), 1);
            // Activation and deactivation stop after one "X" byte. Their callers write the rest of
            // the body themselves.
            if (R(code, "TA") == 0 || R(code, "TD") == 0)
            {
                C.u(request, "X", 1);
                return 0;
            }
            // An empty account data source is filled from the card's entry source. This changes
            // the stored field, so the value remains for later requests.
            if (((NK)this).s(Id()) == 0)
            {
                qi(sef.HX(card.c()));
            }
            // When xC() is 1 and xo() is above 0, an account data source of "@" becomes "+", and
            // any other value goes through accountDataSource.C(). The "v" block below belongs to
            // the same case.
            if (xC() == 1 && xo() > 0)
            {
                if (accountDataSource.J("@"))
                {
                    accountDataSource.i("+");
                }
                else
                {
                    accountDataSource.C();
                }
            }
            // A token forces "@". EMV data with xC() 0 uses the stored source, or "G" when it is
            // empty. All other requests send the stored source.
            if (xC() == 0 && ((NK)this).s(um()) > 0)
            {
                C.u(request, "@", 1);
            }
            else if (xC() == 0 && emvData.m() > 0)
            {
                C.u(request, (((NK)this).s(Id()) > 0) ? Id() : "G", 1);
            }
            else
            {
                C.u(request, Id(), 1);
            }
            if (xC() == 1 && xo() > 0)
            {
                C.u(request, "v", 1);
                C.k(request, xo(), 2, '0', 2);
                C.H(request, xq());
                C.Q(request, (byte)28);
            }
            // This runs before the switch on card.c() below. A token with a card that is not
            // manually entered calls card.E(4) first, so the switch can take the keyed branch and
            // send the token instead of track data.
            if (xC() == 0 && ((NK)this).s(um()) > 0 && !card.A())
            {
                card.E(4);
            }
            switch (card.c())
            {
            case 0:
            case 1:
            case 6:
                // Track data is only allowed for transaction types 1 and 3–9. Types 0 and 2 throw
                // 544 when the entry source is 0, 1 or 6.
                if (transactionType != 1 && transactionType != 3 && transactionType != 4 && transactionType != 5 && transactionType != 6 && transactionType != 7 && transactionType != 8 && transactionType != 9)
                {
                    throw new Nl(544, "Track1 or Track2 MagneticStripe data can only be sent for card present (retail) transactions.");
                }
                if (((NK)this).s(card.g()) == 0)
                {
                    throw new Nl(544, "EntryDataSource indicates track data present, but MagneticStripe is empty.");
                }
                C.H(request, card.g());
                break;
            default:
                // The keyed branch needs either a card number or a token. With xC() 0 the token is
                // written instead of the number, followed by FS, two-digit month, two-digit year
                // and FS.
                if (((NK)this).s(card.p()) == 0 && ((NK)this).s(um()) == 0)
                {
                    throw new Nl(544, "EntryDataSource indicates a manually entry, but the card Number is empty.");
                }
                if (xC() == 0 && ((NK)this).s(um()) > 0)
                {
                    C.H(request, um());
                }
                else
                {
                    C.h(request, card.p(), 22, '\0', 0);
                }
                C.Q(request, (byte)28);
                C.n(request, card.R(), 2);
                C.n(request, card.V(), 2);
                C.Q(request, (byte)28);
                // With ETB set and no token, the card's CVV value (card.o()) is appended after the
                // expiry.
                if (xC() == 0 && ((NK)this).s(uY()) > 0 && ((NK)this).s(um()) == 0)
                {
                    C.H(request, card.o());
                }
                break;
            }
            return 0;
        }
        /// <summary>
        /// Picks the request code from transactionType (0–9, others throw 508). Bill payment then
        /// overrides it for every type except 6 and 7, and debt recovery overrides both. The result
        /// goes to gP. For example, type 3 with bill payment, currency "840" and card type 1 gives
        /// "6B", while the same request with debt recovery gives "67".
        /// </summary>
        public virtual int LZ()
        {
            string text = "";
            int cardType = ga(card);
            switch (transactionType)
            {
            case 1:
                text = "54\0";
                break;
            case 0:
                text = "56\0";
                break;
            case 3:
                text = "64\0";
                break;
            case 2:
                text = "66\0";
                break;
            case 4:
                text = "58\0";
                break;
            case 5:
                text = "68\0";
                break;
            case 6:
                text = "CR\0";
                break;
            case 7:
                text = "CS\0";
                break;
            case 8:
                text = "5L\0";
                break;
            case 9:
                text = "6L\0";
                break;
            default:
                throw new Nl(508, "Invalid transaction type.");
            }
            if (isBillPayment && transactionType != 6 && transactionType != 7)
            {
                if (w(U(), "840") == 0 && (cardType == 1 || cardType == 7))
                {
                    text = (transactionType == 2 || transactionType == 3) ? "6B\0" : "5B\0";
                }
                else
                {
                    // Outside the currency and card type case above, bill payment still replaces
                    // the code: types 2 and 3 get "66" and every other type "56", including 4, 5,
                    // 8 and 9.
                    text = (transactionType == 2 || transactionType == 3) ? "66\0" : "56\0";
                }
            }
            if (isDebtRecovery)
            {
                text = (transactionType == 3 || transactionType == 2) ? "67\0" : "57\0";
            }
            return gP(text);
        }
        /// <summary>
        /// Writes the body after the header from gt: the AVS field, amount, market-specific data,
        /// invoice fields, incremental or MIT data, then the numbered groups. It closes with ETX
        /// and returns C.E's result. Group order is fixed by the order of the blocks below.
        /// firstGroup records whether any group has been written yet, so a GS (29) goes before
        /// every group except the first.
        /// </summary>
        protected internal int gP(string code)
        {
            int cardType = ga(card);
            // The incremental layout needs ACI "I" and all five incremental fields non-empty.
            // Missing any one of them falls back to the MIT or empty form without an error.
            bool incremental = w(Iu(), "I") == 0 && incrementalTransId.m() > 0 && incrementalTransDate.m() > 0 && incrementalTransTime.m() > 0 && incrementalApprovalCode.m() > 0 && incrementalRetrievalNumber.m() > 0;
            gt(code);
            // The AVS field has three forms. Extended data 1 and 2 at 16 characters each take
            // priority. A card that is not manually entered with extended AVS gets an empty field.
            // Otherwise the address (up to 19) is written, then a space only when both address and
            // zip exist, then the zip (up to 9).
            if (((NK)this).s(Gl()) > 0 || ((NK)this).s(GE()) > 0)
            {
                C.Q(request, (byte)28);
                C.u(request, Gl(), 16);
                C.u(request, GE(), 16);
            }
            else if (!card.A() && uC())
            {
                C.Q(request, (byte)28);
            }
            else
            {
                C.Q(request, (byte)28);
                C.h(request, II(), 19, '\0', 0);
                if (((NK)this).s(II()) != 0 && ((NK)this).s(IG()) != 0)
                {
                    C.m(request, ' ');
                }
                C.h(request, IG(), 9, '\0', 0);
            }
            C.Q(request, (byte)28);
            C.Q(request, (byte)28);
            C.H(request, Iv());
            C.Q(request, (byte)28);
            C.Q(request, (byte)28);
            // Market-specific data is sent only for card types 1 and 7 on the non-incremental
            // path. xx() 6 gives " A" plus the duration. xx() 5 gives the property code, 'H' and
            // the duration. Bill payment gives " B00". xx() 1 with MSDI gives a space, the MSDI
            // and "00".
            if (!incremental && (cardType == 1 || cardType == 7))
            {
                if (xx() == 6)
                {
                    request.y(" A");
                    C.n(request, l(), 2);
                }
                else if (xx() == 5)
                {
                    switch (s())
                    {
                    case 1:
                        request.o('D');
                        break;
                    case 2:
                        request.o('B');
                        break;
                    case 3:
                        request.o('S');
                        break;
                    default:
                        request.o(' ');
                        break;
                    }
                    request.o('H');
                    C.n(request, l(), 2);
                }
                else if (uu())
                {
                    request.y(" B00");
                }
                else if (xx() == 1 && ((NK)this).s(IZ()) > 0)
                {
                    C.H(request, " ");
                    C.H(request, IZ());
                    C.H(request, "00");
                }
            }
            C.Q(request, (byte)28);
            // When xx() is 4 the second invoice field comes from base.t(); otherwise it comes from
            // base.o(). The three fields are written at widths 25, 13 and 2 only when one of them
            // is non-empty.
            if (xx() == 4)
            {
                if (((NK)this).s(base.k()) > 0 || ((NK)this).s(base.t()) > 0 || ((NK)this).s(f()) > 0)
                {
                    C.u(request, base.k(), 25);
                    C.u(request, base.t(), 13);
                    C.u(request, f(), 2);
                }
            }
            else if (((NK)this).s(base.k()) > 0 || ((NK)this).s(base.o()) > 0 || ((NK)this).s(f()) > 0)
            {
                C.u(request, base.k(), 25);
                C.u(request, base.o(), 13);
                C.u(request, f(), 2);
            }
            C.Q(request, (byte)28);
            if (incremental)
            {
                C.o(request, incrementalTransId, 15, ' ', 1);
                C.Q(request, (byte)28);
                C.B(request, incrementalApprovalCode, 6);
                C.B(request, incrementalTransDate, 6);
                C.B(request, incrementalTransTime, 6);
                C.B(request, incrementalRetrievalNumber, 12);
            }
            else if (It() && ((NK)this).s(E()) > 0 && (cardType == 1 || cardType == 7 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9))
            {
                C.o(request, mitTransactionId, 15, ' ', 1);
                C.Q(request, (byte)28);
            }
            else
            {
                C.Q(request, (byte)28);
            }
            C.Q(request, (byte)28);
            bool firstGroup = true;
            if (sendCommCardInd && (cardType == 1 || cardType == 7 || cardType == 2))
            {
                C.H(request, "001");
                C.H(request, "!010");
                firstGroup = false;
            }
            if (card.A())
            {
                // CVV2 group 007 is skipped in two cases. One is xx() 4 with cardholder id "N" and
                // ECI 2 or 3. The other is card types 1 and 7 present in person without ETB. Cards
                // that are not manually entered never get it.
                bool skipCvv2 = (xx() == 4 && w(IR(), "N") == 0 && (w(IW(), "2") == 0 || w(IW(), "3") == 0)) || ((cardType == 1 || cardType == 7) && cardPresent && ((NK)this).s(uY()) <= 0);
                if (!skipCvv2)
                {
                    Nq cvv2 = new Nq();
                    // With ETB the CVV is sent as three spaces, because the real value already
                    // went in the header's card data.
                    if (xC() == 0 && ((NK)this).s(uY()) > 0)
                    {
                        cvv2.i("   ");
                    }
                    else
                    {
                        cvv2.i(card.o());
                    }
                    if (cvv2.m() == 0)
                    {
                        cvv2.W("   ");
                    }
                    if (cvv2.m() > 4)
                    {
                        cvv2.Yl(4);
                    }
                    if (cvv2.m() < 3)
                    {
                        cvv2.Yl(3);
                    }
                    if (!firstGroup)
                    {
                        C.Q(request, (byte)29);
                    }
                    C.H(request, "007");
                    // The two-character presence code is CVV2Option when set. Otherwise it is
                    // sef.HT of card.f() followed by '1' when that result is "1" and '0'
                    // otherwise. A 3-character CVV then gets a space, so the value always fills
                    // four positions.
                    if (((NK)this).s(GR()) > 0)
                    {
                        C.u(request, GR(), 2);
                        if (cvv2.m() == 3)
                        {
                            request.o(' ');
                        }
                    }
                    else
                    {
                        scratch.R();
                        scratch.l(sef.HT(card.f()));
                        C.H(request, scratch.V());
                        if (w(scratch.V(), "1") == 0)
                        {
                            C.m(request, '1');
                        }
                        else
                        {
                            C.m(request, '0');
                        }
                        if (cvv2.m() == 3)
                        {
                            C.m(request, ' ');
                        }
                    }
                    C.f(request, cvv2);
                    firstGroup = false;
                }
            }
            if (((NK)this).s(GB()) > 0 && xC() == 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                C.H(request, "011");
                C.u(request, GB(), 1);
                firstGroup = false;
            }
            // ECI group 014 is left out for transaction types 4 and 5 when xC() is 0 and sent in
            // every other case.
            if (eci.m() > 0 && ((transactionType != 4 && transactionType != 5) || xC() != 0))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                C.H(request, "014");
                C.u(request, IW(), 1);
                firstGroup = false;
            }
            if (cavv.m() > 0 || xid.m() > 0)
            {
                rM cavvData = new rM();
                rM xidData = new rM();
                cavvData.z(cavv);
                cavvData.o();
                cavvData.w();
                xidData.z(xid);
                xidData.w();
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                C.H(request, "017");
                // The XID is written at width 40, or at width 0 when empty, and the CAVV always at
                // width 40.
                C.u(request, xidData.V(), (((NK)this).s(xidData.V()) == 0) ? 0 : 40);
                C.u(request, cavvData.V(), 40);
                firstGroup = false;
            }
            if ((cardType == 1 || cardType == 7) && (isDebtRecovery || isExistingDebtPayment))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("018");
                request.y(isDebtRecovery ? "8" : "9");
                firstGroup = false;
            }
            // gg is called when either the developer id or the version id is set, and it throws
            // unless both are.
            if (base.N.m() > 0 || cfr.m() > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                gg(request);
                firstGroup = false;
            }
            // Group 022 is always written, even with no amount entries, which is why firstGroup is
            // forced false after it and the next two groups write their GS without checking.
            if (!firstGroup)
            {
                C.Q(request, (byte)29);
            }
            C.H(request, "022");
            int amountCount = 0;
            // Cash-over for card type 4 with partial authorizations needs xx() 1 or 3, or xC() 1
            // with xx() 2; other cases throw 544. A cash-over amount on any other card type throws
            // as well.
            if (allowPartialAuths && cardType == 4 && ((NK)this).s(Iq()) > 0)
            {
                if (xx() == 1 || xx() == 3 || (xC() == 1 && xx() == 2))
                {
                    N(request, "00", "80", Iq());
                    amountCount++;
                }
                else
                {
                    if (xC() == 1)
                    {
                        throw new Nl(544, "CashOverAmount is only available for the Retail, Grocery Store, and Restaurant industry types.");
                    }
                    throw new Nl(544, "CashOverAmount is only available for the Retail and Grocery Store industry types.");
                }
            }
            else if (cardType != 4 && ((NK)this).s(Iq()) > 0)
            {
                throw new Nl(544, "CashOverAmount is only valid for Discover cards.");
            }
            if (xC() == 0 && aci.J("I") && ((NK)this).s(t()) > 0 && (cardType == 1 || cardType == 7 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9))
            {
                N(request, "00", "43", t());
                amountCount++;
            }
            if (xC() == 0 && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && ((NK)this).s(d()) > 0 && ((NK)this).s(IB()) > 0)
            {
                N(request, IB(), "57", d());
                amountCount++;
            }
            // When at least one entry was written, each unused entry up to 4 adds request.y(5,
            // (byte)28). With one entry that runs three times, with zero entries not at all.
            if (amountCount > 0)
            {
                for (int i = amountCount; i < 4; i++)
                {
                    request.y(5, (byte)28);
                }
            }
            firstGroup = false;
            if ((cardType == 2 || cardType == 8) && !cardPresent)
            {
                C.Q(request, (byte)29);
                C.H(request, "024");
            }
            // gl returns "" when no partial authorization indicator applies, in which case group
            // 026 is skipped.
            if (((NK)this).s(gl(cardType)) > 0)
            {
                C.Q(request, (byte)29);
                C.H(request, "026");
                C.H(request, gl(cardType));
                C.Q(request, (byte)28);
            }
            if (((NK)this).s(uj()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("025");
                request.y(uj());
                C.Q(request, (byte)28);
                firstGroup = false;
            }
            // Group 027 is sent when a POSDataCode string or EMV data is set. vn parses the string
            // into slots first, so an unknown name throws here at build time.
            if (((NK)this).s(Gx()) > 0 || ((NK)this).s(Gs()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                vn();
                request.y("027");
                C.u(request, Gm(), 12);
            }
            if (((NK)this).s(Gn()) > 0 && cardType == 3)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                vk();
                request.y("028");
                request.y(Go());
                C.Q(request, (byte)28);
            }
            // The airline data (xx() 7) and the goods-sold data are mutually exclusive for card
            // type 3, with airline data first. The internet/phone group above may appear together
            // with either.
            if (((NK)this).s(Gt()) > 0 && cardType == 3 && xx() == 7)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                vt();
                request.y("028");
                request.y(Gk());
                C.Q(request, (byte)28);
            }
            else if (((NK)this).s(uB()) > 0 && cardType == 3)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                vd();
                request.y("028");
                request.y(Gd());
                C.Q(request, (byte)28);
            }
            // Group 029 is written for card types 3 and 4 when extended AVS is on. It holds the
            // zip at width 9 and the address at width 19, then sixteen empty FS fields, a GS and
            // the bare id "048".
            if (uC() && (cardType == 3 || cardType == 4))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("029");
                C.u(request, IG(), 9);
                C.Q(request, (byte)28);
                C.u(request, II(), 19);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)28);
                C.Q(request, (byte)29);
                request.y("048");
            }
            // With xC() 1 a device id takes group 062 and the token requestor id is not sent.
            // Otherwise the requestor id is sent once and sendTokenRequestorId is turned off
            // afterwards.
            if (xC() == 1 && ((NK)this).s(uI()) > 0)
            {
                if (((NK)this).s(uI()) > 4)
                {
                    throw new Nl(593, "HeartlandDeviceId must be 4 characters or less.");
                }
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("062");
                request.y("002");
                C.u(request, uI(), 4);
            }
            else if (ua())
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("062");
                C.H(request, RE());
                C.Q(request, (byte)28);
                tW(false);
            }
            if (((NK)this).s(xU()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("049");
                C.H(request, xU());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && ((NK)this).s(uY()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("052");
                C.H(request, "V");
                C.H(request, uY());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && uE() && ((NK)this).s(um()) == 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("053");
            }
            if (((NK)this).s(Gs()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("055");
                C.H(request, Gs());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && (cardType == 1 || cardType == 7) && ((NK)this).s(Ij()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("056");
                C.H(request, Ij());
            }
            // Card types 1 and 7 always add an empty group 034, so its value can come back in the
            // reply.
            if (cardType == 1 || cardType == 7)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("034");
            }
            if ((((NK)this).s(uP()) > 0 || ((NK)this).s(uo()) > 0) && (cardType == 2 || cardType == 8))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("060");
                if (((NK)this).s(uo()) > 0)
                {
                    C.J(request, uo(), 1);
                }
                C.Q(request, (byte)28);
                if (((NK)this).s(uP()) > 0)
                {
                    C.H(request, uP());
                }
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && cardType == 1)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("061");
            }
            // Group 063 is only built for card type 3 with a seller id, and every location field
            // and the aggregator name must be present and within the sizes checked below. The
            // first failing check throws 593 after the GS has been written.
            if (cardType == 3 && ((NK)this).s(RR()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                if (((NK)this).s(Rv()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailName is missing.");
                }
                if (((NK)this).s(Rs()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailAddress is missing.");
                }
                if (((NK)this).s(RW()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailPhone is missing.");
                }
                if (((NK)this).s(Ra()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailEmail is missing.");
                }
                if (((NK)this).s(RY()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailPostal is missing.");
                }
                if (((NK)this).s(Rh()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailCity is missing.");
                }
                if (((NK)this).s(RC()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailRegion is missing.");
                }
                if (((NK)this).s(Rl()) == 0)
                {
                    throw new Nl(593, "Required LocationDetailCountry is missing.");
                }
                if (((NK)this).s(RF()) == 0)
                {
                    throw new Nl(593, "Required AmexAggregatorName is missing.");
                }
                if (((NK)this).s(RY()) < 5 || ((NK)this).s(RY()) > 10)
                {
                    throw new Nl(593, "LocationDetailPostal should be 5-10 bytes long.");
                }
                if (((NK)this).s(Rv()) > 30)
                {
                    throw new Nl(593, "LocationDetailName must be up to 30 bytes long.");
                }
                if (((NK)this).s(Rs()) > 20)
                {
                    throw new Nl(593, "LocationDetailAddress must be up to 20 bytes long.");
                }
                if (((NK)this).s(RC()) > 3)
                {
                    throw new Nl(593, "LocationDetailRegion cannot be greater than 3 bytes long.");
                }
                if (((NK)this).s(Rl()) != 3)
                {
                    throw new Nl(593, "LocationDetailCountry must be 3 bytes long.");
                }
                request.y("063");
                C.H(request, RR());
                C.Q(request, (byte)28);
                C.H(request, Rv());
                C.Q(request, (byte)28);
                C.H(request, Rs());
                C.Q(request, (byte)28);
                C.H(request, RW());
                C.Q(request, (byte)28);
                C.H(request, Ra());
                C.Q(request, (byte)28);
                C.H(request, RY());
                C.Q(request, (byte)28);
                C.u(request, Rh(), 13);
                C.Q(request, (byte)28);
                C.u(request, RC(), 3);
                C.Q(request, (byte)28);
                C.u(request, Rl(), 3);
                C.Q(request, (byte)28);
                C.H(request, RF());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && (cardType == 2 || cardType == 8) && ((NK)this).s(Rm()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("064");
                C.H(request, Rm());
            }
            if ((cardType == 2 || cardType == 8 || cardType == 1 || cardType == 7 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && ((NK)this).s(un()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                // For card types 4, 5, 6 and 9 the PF identifier and sub-merchant id are cleared
                // through tK and PV before group 066 is written, so the stored values are lost for
                // later requests too.
                if (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9)
                {
                    tK("");
                    PV("");
                }
                request.y("066");
                C.h(request, ux(), 11, '0', 2);
                C.Q(request, (byte)28);
                C.H(request, un());
                C.Q(request, (byte)28);
                C.h(request, uk(), 15, ' ', 1);
                C.Q(request, (byte)28);
                C.H(request, ut());
                C.Q(request, (byte)28);
                C.H(request, ud());
                C.Q(request, (byte)28);
                C.H(request, uq());
                C.Q(request, (byte)28);
                C.H(request, uZ());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && (cardType == 2 || cardType == 8) && ((NK)this).s(RB()) > 0 && transactionType != 4 && transactionType != 5)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("067");
                C.H(request, RB());
            }
            // Group 068 is sent for card types 4, 5, 6 and 9 with xC() 0 when vo() is true or the
            // profile date differs from "00000000". The flag is "N" for the default date and "Y"
            // otherwise.
            if (xC() == 0 && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && (vo() || w(RI(), "00000000") != 0))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("068");
                C.H(request, (w(RI(), "00000000") == 0) ? "N" : "Y");
                C.Q(request, (byte)28);
                C.H(request, RI());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && ((NK)this).s(RG()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("069");
                C.H(request, RG());
            }
            if (xC() == 0 && (cardType == 1 || cardType == 7) && ((NK)this).s(Ix()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("071");
                C.H(request, Ix());
            }
            // Group 072 needs card type 2, xx() 4, an ECI accepted by vo and sendG3v072 on. When
            // unset, the security indicator defaults to "21" and the UCAF indicator to "0".
            if (cardType == 2 && xx() == 4 && vo() && uh())
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("072");
                C.H(request, (((NK)this).s(Il()) > 0) ? Il() : "21");
                C.H(request, (((NK)this).s(Ih()) > 0) ? Ih() : "0");
                C.Q(request, (byte)28);
                if (((NK)this).s(IC()) > 0)
                {
                    C.u(request, IC(), 32);
                }
                C.Q(request, (byte)28);
                C.H(request, IY());
                C.Q(request, (byte)28);
                C.H(request, IE());
                C.Q(request, (byte)28);
                C.H(request, Im());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && (cardType == 1 || cardType == 7) && uu() && ((NK)this).s(Rj()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("073");
                C.H(request, Rj());
            }
            if (xC() == 0 && cardType == 2 && transactionAmount.v() != 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("074");
            }
            if (xC() == 0 && ((NK)this).s(Rx()) > 0)
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("075");
                C.H(request, Rx());
                C.Q(request, (byte)28);
            }
            if (xC() == 0 && (cardType == 3 || cardType == 2 || cardType == 8 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && (((NK)this).s(RP()) > 0 || ((NK)this).s(Ro()) > 0))
            {
                if (!firstGroup)
                {
                    C.Q(request, (byte)29);
                }
                request.y("077");
                C.H(request, RP());
                C.Q(request, (byte)28);
                if (cardType == 3 || cardType == 2 || cardType == 8)
                {
                    C.H(request, Ro());
                }
                C.Q(request, (byte)28);
            }
            C.Q(request, (byte)3);
            return C.E(request);
        }
        /// <summary>
        /// Writes group 020: the two base values xy() and xd() at widths 6 and 4, then two FS. Both
        /// base.N and cfr must be non-empty, otherwise it throws 544 before writing anything.
        /// </summary>
        protected internal int gg(rM target)
        {
            if (base.N.m() <= 0 || cfr.m() <= 0)
            {
                throw new Nl(544, "Both a DeveloperId and a VersionId must be specified to build Group 020.");
            }
            C.H(target, "020");
            C.u(target, xy(), 6);
            C.u(target, xd(), 4);
            C.Q(target, (byte)28);
            C.Q(target, (byte)28);
            return 0;
        }
        /// <summary>
        /// Writes one group 022 entry: account type, amount type, currency from y(), "C" and the
        /// amount at width 12, each followed by FS. An empty amount writes nothing and does not
        /// count, which matters for the caller's padding count.
        /// </summary>
        protected internal int N(rM target, string accountType, string amountType, string amount)
        {
            int result = 0;
            if (((NK)this).s(amount) == 0)
            {
                return 0;
            }
            target.y(accountType);
            target.f((byte)28);
            target.y(amountType);
            target.f((byte)28);
            target.y(y());
            target.f((byte)28);
            target.y("C");
            target.f((byte)28);
            C.J(target, amount, 12);
            target.f((byte)28);
            return result;
        }
        /// <summary>
        /// Works out the card type from the track through seo when card.A() is false, and from the
        /// card number through seo.n otherwise. An Nl thrown by either gives 0, and 0 fails every
        /// type-gated test in LP and gP.
        /// </summary>
        protected internal int ga(sep source)
        {
            int result = 0;
            try
            {
                if (!source.A())
                {
                    seo parser = new seo();
                    parser.l(source.g());
                    parser.z();
                    result = parser.H();
                }
                else
                {
                    result = seo.n(source.p());
                }
            }
            catch (Nl)
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// True for ECI "5", "6", "7", "8" and "A"; groups 068 and 072 depend on it. The default
        /// ECI "7" counts as true.
        /// </summary>
        protected internal bool vo()
        {
            if (w(IW(), "5") == 0 || w(IW(), "6") == 0 || w(IW(), "7") == 0 || w(IW(), "8") == 0 || w(IW(), "A") == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the group 026 indicator. With partial authorizations: xC() 1 gives "C" when a
        /// cash-over amount is set and "A" otherwise; an estimated amount on card types 1 and 7
        /// gives "F"; anything else gives "A". Without them, only xC() 0 with an estimated amount
        /// on card types 1 and 7 gives "E". Every other case gives "", so group 026 is skipped.
        /// </summary>
        protected internal string gl(int cardType)
        {
            if (allowPartialAuths)
            {
                if (xC() == 1)
                {
                    if (((NK)this).s(Iq()) > 0)
                    {
                        return "C";
                    }
                    return "A";
                }
                if (Ik() && (cardType == 1 || cardType == 7))
                {
                    return "F";
                }
                return "A";
            }
            if (xC() == 0 && Ik() && (cardType == 1 || cardType == 7))
            {
                return "E";
            }
            return "";
        }
        /// <summary>
        /// Rebuilds the 12 POSDataCode slots. It resets the list with B() and n(12), fills each
        /// empty slot with its default (0 9 9 9 9 9 0 9 9 0 0 1), then applies "Name=V;Name=V"
        /// pairs from the stored string. For example, "CardInputCap=5;PINCaptureCap=4" leaves the
        /// slots joined by Gm as "599999099004".
        /// </summary>
        protected internal int vn()
        {
            int result = 0;
            Nq message = new Nq();
            posDataCodeValues.B();
            posDataCodeValues.n(12);
            if (((NK)this).s(gq(0)) == 0)
            {
                k(0, "0");
            }
            if (((NK)this).s(gq(1)) == 0)
            {
                k(1, "9");
            }
            if (((NK)this).s(gq(2)) == 0)
            {
                k(2, "9");
            }
            if (((NK)this).s(gq(3)) == 0)
            {
                k(3, "9");
            }
            if (((NK)this).s(gq(4)) == 0)
            {
                k(4, "9");
            }
            if (((NK)this).s(gq(5)) == 0)
            {
                k(5, "9");
            }
            if (((NK)this).s(gq(6)) == 0)
            {
                k(6, "0");
            }
            if (((NK)this).s(gq(7)) == 0)
            {
                k(7, "9");
            }
            if (((NK)this).s(gq(8)) == 0)
            {
                k(8, "9");
            }
            if (((NK)this).s(gq(9)) == 0)
            {
                k(9, "0");
            }
            if (((NK)this).s(gq(10)) == 0)
            {
                k(10, "0");
            }
            if (((NK)this).s(gq(11)) == 0)
            {
                k(11, "1");
            }
            rJ pairs = new rJ();
            pairs.i(posDataCode.H(), ";");
            pairs.c(true);
            while (pairs.i())
            {
                rJ pair = new rJ();
                pair.i(pairs.x(), "=");
                Nq name = new Nq();
                Nq value = new Nq();
                name.i(pair.x());
                name.l();
                value.i(pair.x());
                value.l();
                // Every value must be exactly one character; anything else throws 511 naming the
                // pair. A pair with a second "=" throws 502.
                if (value.m() != 1)
                {
                    message.u();
                    message.i("An invalid value was specified for the '");
                    message.W(name.H());
                    message.W("' POSDataCode. Please see the help file.");
                    throw new Nl(511, message.H());
                }
                if (pair.i())
                {
                    throw new Nl(502, "Invalid POSDataCode name-value pair format specified.");
                }
                // Each of the 12 names maps to a fixed slot index in the same order Gm joins them.
                // An unknown name throws 511, so one bad pair fails the whole string.
                if (name.E("CardInputCap"))
                {
                    k(0, value.H());
                }
                else if (name.E("CardholderAuthCap"))
                {
                    k(1, value.H());
                }
                else if (name.E("CardCaptureCap"))
                {
                    k(2, value.H());
                }
                else if (name.E("TerminalOpEnv"))
                {
                    k(3, value.H());
                }
                else if (name.E("CardholderPresent"))
                {
                    k(4, value.H());
                }
                else if (name.E("CardPresent"))
                {
                    k(5, value.H());
                }
                else if (name.E("CardInputMode"))
                {
                    k(6, value.H());
                }
                else if (name.E("CardholderAuthMethod"))
                {
                    k(7, value.H());
                }
                else if (name.E("CardholderAuthEntity"))
                {
                    k(8, value.H());
                }
                else if (name.E("CardOutputCap"))
                {
                    k(9, value.H());
                }
                else if (name.E("TerminalOutputCap"))
                {
                    k(10, value.H());
                }
                else if (name.E("PINCaptureCap"))
                {
                    k(11, value.H());
                }
                else
                {
                    message.u();
                    message.i("Invalid POSDataCode name specified: '");
                    message.W(name.H());
                    message.W("'");
                    throw new Nl(511, message.H());
                }
            }
            return result;
        }
        /// <summary>
        /// Parses the pipe-delimited internet/phone text into the 9 slots by name, in any order. An
        /// unknown name throws 511, and names not given keep their current slot values.
        /// </summary>
        protected internal int vk()
        {
            int result = 0;
            Nq message = new Nq();
            rJ pairs = new rJ();
            pairs.i(amexCnpInternetPhoneData.H(), "|");
            pairs.c(true);
            while (pairs.i())
            {
                rJ pair = new rJ();
                pair.i(pairs.x(), "=");
                Nq name = new Nq();
                Nq value = new Nq();
                name.i(pair.x());
                name.l();
                value.i(pair.x());
                value.l();
                if (name.E("CustomerEmail"))
                {
                    g(0, value.H());
                }
                else if (name.E("CustomerHostName"))
                {
                    g(1, value.H());
                }
                else if (name.E("BrowserType"))
                {
                    g(2, value.H());
                }
                else if (name.E("ShipToCountry"))
                {
                    g(3, value.H());
                }
                else if (name.E("ShippingMethod"))
                {
                    g(4, value.H());
                }
                else if (name.E("ProductSKU"))
                {
                    g(5, value.H());
                }
                else if (name.E("CustomerIP"))
                {
                    g(6, value.H());
                }
                else if (name.E("CustomerANI"))
                {
                    g(7, value.H());
                }
                else if (name.E("CustomerIIDigits"))
                {
                    g(8, value.H());
                }
                else
                {
                    message.u();
                    message.i("Invalid AmexCNPInternetPhoneData name specified: '");
                    message.W(name.H());
                    message.W("'");
                    throw new Nl(511, message.H());
                }
            }
            return result;
        }
        /// <summary>
        /// Parses the pipe-delimited airline text into the 13 slots by name, checking each field as
        /// it goes: origin and destination 3–5 characters, 2–10 cities, 1–9 carriers, 1–999
        /// passengers. Pairs may come in any order, because the counts are compared only after the
        /// loop.
        /// </summary>
        protected internal int vt()
        {
            int result = 0;
            Nq message = new Nq();
            rJ pairs = new rJ();
            pairs.i(amexAirlinePassengerData.H(), "|");
            pairs.c(true);
            while (pairs.i())
            {
                rJ pair = new rJ();
                pair.i(pairs.x(), "=");
                Nq name = new Nq();
                Nq value = new Nq();
                name.i(pair.x());
                name.l();
                value.i(pair.x());
                value.l();
                if (name.E("DepartureDate"))
                {
                    Pz(value.H());
                }
                else if (name.E("PassengerName"))
                {
                    R(23, 40, 1, value.H());
                }
                else if (name.E("CardMemberName"))
                {
                    R(23, 40, 2, value.H());
                }
                else if (name.E("Origin"))
                {
                    if (((NK)this).s(value.H()) > 5)
                    {
                        throw new Nl(593, "Origin is not valid.");
                    }
                    if (((NK)this).s(value.H()) < 3)
                    {
                        throw new Nl(593, "Origin is not valid.");
                    }
                    V(3, value.H());
                }
                else if (name.E("Destination"))
                {
                    if (((NK)this).s(value.H()) > 5)
                    {
                        throw new Nl(593, "Destination is not valid.");
                    }
                    if (((NK)this).s(value.H()) < 3)
                    {
                        throw new Nl(593, "Destination is not valid.");
                    }
                    V(4, value.H());
                }
                else if (name.E("NumberOfCities"))
                {
                    if (!rN(value.H()))
                    {
                        throw new Nl(593, "Invalid NumberOfCities.");
                    }
                    if (w(value.H()) < 2 || w(value.H()) > 10)
                    {
                        throw new Nl(593, "Invalid NumberOfCities.");
                    }
                    V(5, value.H());
                }
                else if (name.E("RoutingCities"))
                {
                    // One trailing "/" is removed before storage, so "A/B/" and "A/B" give the
                    // same list for the count check in s.
                    if (value.o("/"))
                    {
                        value.d(0, value.m() - 1);
                    }
                    V(6, value.H());
                }
                else if (name.E("NumberOfAirlineCarriers"))
                {
                    if (!rN(value.H()))
                    {
                        throw new Nl(593, "Invalid NumberOfAirlineCarriers.");
                    }
                    if (w(value.H()) < 1 || w(value.H()) > 9)
                    {
                        throw new Nl(593, "Invalid NumberOfAirlineCarriers.");
                    }
                    V(7, value.H());
                }
                else if (name.E("AirlineCarriers"))
                {
                    if (value.o("/"))
                    {
                        value.d(0, value.m() - 1);
                    }
                    V(8, value.H());
                }
                else if (name.E("FareBasis"))
                {
                    V(9, value.H());
                }
                else if (name.E("NumberOfPassengers"))
                {
                    if (!rN(value.H()))
                    {
                        throw new Nl(593, "Invalid NumberOfPassengers.");
                    }
                    if (w(value.H()) < 1 || w(value.H()) > 999)
                    {
                        throw new Nl(593, "Invalid NumberOfPassengers.");
                    }
                    V(10, value.H());
                }
                else if (name.E("ETicket"))
                {
                    gV(value.H());
                }
                else if (name.E("ReservationCode"))
                {
                    V(12, value.H());
                }
                else
                {
                    message.u();
                    message.i("Invalid AmexAirlinePassengerData name specified: '");
                    message.W(name.H());
                    message.W("'");
                    throw new Nl(511, message.H());
                }
            }
            int cityCount = amexAirlineValues.V(5);
            int carrierCount = amexAirlineValues.V(7);
            // The carrier count must be exactly one less than the city count: 3 cities need 2
            // carriers, and 3 cities with 3 carriers throws 593.
            if (carrierCount != cityCount - 1)
            {
                throw new Nl(593, "Invalid NumberOfCities or NumberOfAirlineCarriers. Check the help file for more information");
            }
            // s then checks the lists against these counts and rewrites slots 6 and 8 in their
            // padded, slash-separated form for Gk.
            s(6, amexAirlineValues.B(6), cityCount, 10);
            s(8, amexAirlineValues.B(8), carrierCount, 9);
            return result;
        }
        /// <summary>
        /// Parses the goods-sold text. "ProductCode" is the only accepted name and goes to slot 0;
        /// any other name throws 511.
        /// </summary>
        protected internal int vd()
        {
            int result = 0;
            Nq message = new Nq();
            rJ pairs = new rJ();
            pairs.i(amexCpGoodsSoldData.H(), "|");
            pairs.c(true);
            while (pairs.i())
            {
                rJ pair = new rJ();
                pair.i(pairs.x(), "=");
                Nq name = new Nq();
                Nq value = new Nq();
                name.i(pair.x());
                name.l();
                value.i(pair.x());
                value.l();
                if (name.E("ProductCode"))
                {
                    J(0, value.H());
                }
                else
                {
                    message.u();
                    message.i("Invalid AmexCPGoodsSoldData name specified: '");
                    message.W(name.H());
                    message.W("'");
                    throw new Nl(511, message.H());
                }
            }
            return result;
        }
        /// <summary>
        /// Stores the surcharge in a 9-character form: "D" or "C" followed by 8 digits. A
        /// 9-character value starting with "D" or "C" is kept as it is; any other 9-character value
        /// clears the field without an error. A shorter value is prefixed with "D" and zeros, so
        /// "125" becomes "D00000125". More than 9 characters, or a value that fails C.m, throws
        /// 502. An empty value just clears.
        /// </summary>
        protected internal int o(Nq target, string value)
        {
            int result = 0;
            target.u();
            if (((NK)this).s(value) > 0)
            {
                if (((NK)this).s(value) == 9)
                {
                    if (k(value, "D", 1) == 0 || k(value, "C", 1) == 0)
                    {
                        target.i(value);
                    }
                    return result;
                }
                if (((NK)this).s(value) >= 9)
                {
                    throw new Nl(502, "Invalid SurchargeAmount format. See help for format information.");
                }
                target.W("D");
                for (int i = 0; i < 8 - ((NK)this).s(value); i++)
                {
                    target.W("0");
                }
                // The check runs after the prefix has been written into target, so a failing value
                // leaves a partial amount there when the exception propagates.
                if (!C.m(value))
                {
                    throw new Nl(502, "Invalid SurchargeAmount format. See help for format information.");
                }
                target.W(value);
            }
            return result;
        }
        /// <summary>
        /// Milliseconds since the Unix epoch in UTC, used for the pending-entry deadlines in vZ and
        /// sB.
        /// </summary>
        private long CurrentTimeMillis()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }
        /// <summary>
        /// Queues one interleaved send. It refuses when the queue is full, connects under the afd
        /// lock if needed, builds with LZ and sends with d, then adds a pending entry holding
        /// xi()'s transaction number, a deadline and the request-side aggregate. Finally vE resets
        /// the per-transaction fields for the next send.
        /// </summary>
        public int vZ()
        {
            // The limit counts the entries still pending, so entries removed by sI or by timeout
            // in sB make room again.
            if (pendingResponses.k() >= maxPendingResponses)
            {
                throw new Nl(596, "The maximum number of pending responses has been exceeded. Retry after one or more response has been received.");
            }
            if (!base.iO())
            {
                object sync;
                Monitor.Enter(sync = afd);
                try
                {
                    // The lock is held through the connect, rY(5) and the clearing of cfl, so sI
                    // cannot read a half-reset buffer. vm also skips sI while isConnecting is set.
                    isConnecting = true;
                    base.x(base.m(), z());
                    rY(5);
                    cfl.R();
                    isConnecting = false;
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
            LZ();
            d(request, false);
            currentPendingResponses++;
            ssJ pending = new ssJ();
            long now = CurrentTimeMillis();
            pending.p(xi());
            // For example, with the default timeout of 60 the deadline is the current time plus
            // 60,000 ms.
            pending.d(now + interleavedTimeout * 1000);
            // Types 4, 5, 8 and 9 store no detail aggregate with the pending entry.
            if (transactionType == 4 || transactionType == 5 || transactionType == 8 || transactionType == 9)
            {
                pending.m("");
            }
            else
            {
                // Lu in Lv already cleared the reply transaction number, so LP takes its full path
                // here and stores the request-side aggregate. LP accepts only types 0–3, 6 and 7.
                pending.m(LP());
            }
            pendingResponses.Add(pending);
            vE();
            return 0;
        }
        /// <summary>
        /// Expires pending entries and reports the wait until the next deadline. It throws 595 when
        /// entries are pending but the connection is closed. Under the lock it removes head entries
        /// whose deadline has passed, calling a with 597 and the transaction number for each. It
        /// returns -1 for an empty queue, otherwise the milliseconds until the head's deadline.
        /// </summary>
        protected internal int sB()
        {
            if (pendingResponses.k() > 0)
            {
                if (!iO())
                {
                    throw new Nl(595, "Host Disconnect.");
                }
                long now = CurrentTimeMillis();
                object sync;
                Monitor.Enter(sync = afd);
                try
                {
                    // Only the head is checked. Each pass either removes the head through gO or
                    // breaks, because gO removes the first entry with the head's number.
                    while (pendingResponses.k() > 0)
                    {
                        ssJ pending = (ssJ)pendingResponses.H(0);
                        if (pending.t() > now)
                        {
                            break;
                        }
                        a(597, "Pending response timed out.  Transaction number: " + pending.w());
                        gO(pending.w());
                    }
                }
                finally
                {
                    Monitor.Exit(sync);
                }
                if (pendingResponses.k() == 0)
                {
                    return -1;
                }
                ssJ next = (ssJ)pendingResponses.H(0);
                return (int)(next.t() - CurrentTimeMillis());
            }
            return -1;
        }
        /// <summary>
        /// Removes the first pending entry with the given transaction number under the afd lock. An
        /// unknown number is ignored. The lock is re-entrant, so sB can call this while already
        /// holding it.
        /// </summary>
        protected internal int gO(int transactionNumber)
        {
            object sync;
            Monitor.Enter(sync = afd);
            try
            {
                int found = -1;
                for (int i = 0; i < pendingResponses.k(); i++)
                {
                    ssJ pending = (ssJ)pendingResponses.H(i);
                    if (transactionNumber == pending.w())
                    {
                        found = i;
                        break;
                    }
                }
                if (found >= 0)
                {
                    pendingResponses.s(found);
                }
            }
            finally
            {
                Monitor.Exit(sync);
            }
            return 0;
        }

        /// <summary>
        /// Drains received data from cfl. A lone byte 149 throws 595 (negative acknowledge), and a
        /// lone byte 5 is discarded. Otherwise a message runs from byte 130 to ETX (3) plus one
        /// byte after it. Each complete message is moved into base.F, parsed by LW, reported
        /// through e and removed from the queue. It returns early to wait for more data when a
        /// message is incomplete, and discards the buffer when no byte 130 is present.
        /// </summary>
        protected internal void sI()
        {
            while (cfl.s() > 0)
            {
                if (cfl.s() == 1 && cfl.yr(0) == 149)
                {
                    throw new Nl(595, "Negative Acknowledge received from host.");
                }
                if (cfl.s() == 1 && cfl.yr(0) == 5)
                {
                    cfl.R();
                }
                object sync;
                Monitor.Enter(sync = afd);
                try
                {
                    int start = cfl.A((byte)130);
                    int next = -1;
                    if (start >= 0)
                    {
                        next = cfl.A((byte)130, start + 1);
                        int end = cfl.A((byte)3, start + 1);
                        // A 130 right after the byte that follows ETX is not taken as the next
                        // start; the search moves past it to find the real next start.
                        if (next >= 0 && next == end + 1)
                        {
                            next = cfl.A((byte)130, next + 1);
                        }
                        // No ETX after the start (the search gives -1) or an ETX before it means
                        // the message is still arriving, so the buffer is kept for the next call.
                        if (end <= start)
                        {
                            return;
                        }
                        Lu();
                        base.F.p(cfl);
                        // With a following start byte, the message is cut to that point and the
                        // buffer keeps the rest. Without one, the message must include ETX and the
                        // byte after it; if that byte has not arrived, base.F is cleared and the
                        // method waits.
                        if (next > 0)
                        {
                            base.F.f(start, next);
                            cfl.Q(next);
                        }
                        else if (end + 2 <= cfl.s())
                        {
                            base.F.f(start, end + 2);
                            cfl.yb(end + 2);
                        }
                        else
                        {
                            base.F.R();
                            return;
                        }
                        xk();
                        LW(base.F);
                        // The reply's transaction number ties it to the pending entry: e receives
                        // that number with the code, text and approval code, and gO removes the
                        // matching entry so sB will not time it out.
                        currentPendingResponses--;
                        e(responseTransactionNumber.H(), responseCode.H(), responseText.H(), responseApprovalCode.H());
                        gO(responseTransactionNumber.v());
                    }
                    else
                    {
                        cfl.R();
                    }
                }
                finally
                {
                    Monitor.Exit(sync);
                }
            }
        }
        /// <summary>
        /// Sends the 2-byte sAr.K message through rC and then calls cx(false), but only when iO()
        /// reports a connection; otherwise it does nothing.
        /// </summary>
        public void sG()
        {
            if (base.iO())
            {
                rM message = new rM();
                message.c(sAr.K, 2);
                rC(message);
                base.cx(false);
            }
        }
        /// <summary>
        /// Maps a property name in aa to the typed setters and getters. When aa.m() is true the
        /// branch returns the current value as text. Otherwise it applies aa.p(), aa.i(), aa.B() or
        /// aa.d() through the same setter a direct caller would use, so the validation is the same.
        /// Unmatched names, and writes to reply-only names, go to base.P.
        /// </summary>
        protected internal override string P(Nb aa)
        {
            if (aa.s("AccountDataSource"))
            {
                if (aa.m())
                {
                    return Id();
                }
                qi(aa.p());
                return "";
            }
            if (aa.s("DeviceCode"))
            {
                if (aa.m())
                {
                    return w();
                }
                A(aa.p());
                return "";
            }
            if (aa.s("IsExistingDebtPayment"))
            {
                if (aa.m())
                {
                    return isExistingDebtPayment ? "True" : "False";
                }
                // Written directly, which has the same effect as tr.
                isExistingDebtPayment = aa.i();
                return "";
            }
            if (aa.s("ACI"))
            {
                if (aa.m())
                {
                    return Iu();
                }
                qr(aa.p());
                return "";
            }
            if (aa.s("ECI"))
            {
                if (aa.m())
                {
                    return IW();
                }
                qD(aa.p());
                return "";
            }
            if (aa.s("MessageReasonCode"))
            {
                if (aa.m())
                {
                    return Ij();
                }
                qF(aa.p());
                return "";
            }
            if (aa.s("POSEnvironmentIndicator"))
            {
                if (aa.m())
                {
                    return Ix();
                }
                qC(aa.p());
                return "";
            }
            if (aa.s("XID"))
            {
                if (aa.m())
                {
                    return Ia();
                }
                qt(aa.p());
                return "";
            }
            if (aa.s("CAVV"))
            {
                if (aa.m())
                {
                    return Is();
                }
                qq(aa.p());
                return "";
            }
            if (aa.s("UCAFIndicator"))
            {
                if (aa.m())
                {
                    return Ih();
                }
                qP(aa.p());
                return "";
            }
            if (aa.s("UCAFData"))
            {
                if (aa.m())
                {
                    return IC();
                }
                qg(aa.p());
                return "";
            }
            if (aa.s("UCAFSecurityIndicator"))
            {
                if (aa.m())
                {
                    return Il();
                }
                qa(aa.p());
                return "";
            }
            if (aa.s("DigitalPaymentCryptogram"))
            {
                if (aa.m())
                {
                    return IY();
                }
                ql(aa.p());
                return "";
            }
            if (aa.s("ResponseUCAF"))
            {
                if (aa.m())
                {
                    return responseUcaf.H();
                }
                // Reply values are read-only here: a write goes to base.P instead of changing the
                // field.
                return base.P(aa);
            }
            if (aa.s("IndustryCode"))
            {
                if (aa.m())
                {
                    return cfj.H();
                }
                cfj.i(aa.p());
                return "";
            }
            if (aa.s("CustomerZip"))
            {
                if (aa.m())
                {
                    return IG();
                }
                z(aa.p());
                return "";
            }
            if (aa.s("CardholderId"))
            {
                if (aa.m())
                {
                    return IR();
                }
                qJ(aa.p());
                return "";
            }
            if (aa.s("CustomerAddress"))
            {
                if (aa.m())
                {
                    return II();
                }
                s(aa.p());
                return "";
            }
            if (aa.s("ResponseCAVV"))
            {
                if (aa.m())
                {
                    return responseCavv.H();
                }
                return base.P(aa);
            }
            if (aa.s("ResponseMerchantAdviceCode"))
            {
                if (aa.m())
                {
                    return Fk();
                }
                return base.P(aa);
            }
            if (aa.s("PurchaseIdentifier"))
            {
                if (aa.m())
                {
                    return this.Io();
                }
                qB(aa.p());
                return "";
            }
            if (aa.s("SendCommCardInd"))
            {
                if (aa.m())
                {
                    return sendCommCardInd ? "True" : "False";
                }
                // Written directly; Fj and vE turn it back on.
                sendCommCardInd = aa.i();
                return "";
            }
            if (aa.s("MITTransactionId"))
            {
                if (aa.m())
                {
                    return E();
                }
                l(aa.p());
                return "";
            }
            if (aa.s("IncrementalTransId"))
            {
                if (aa.m())
                {
                    return m();
                }
                y(aa.p());
                return "";
            }
            if (aa.s("IncrementalTransDate"))
            {
                if (aa.m())
                {
                    return x();
                }
                J(aa.p());
                return "";
            }
            if (aa.s("IncrementalTransTime"))
            {
                if (aa.m())
                {
                    return o();
                }
                B(aa.p());
                return "";
            }
            if (aa.s("IncrementalApprovalCode"))
            {
                if (aa.m())
                {
                    return n();
                }
                H(aa.p());
                return "";
            }
            if (aa.s("IncrementalRetrievalNumber"))
            {
                if (aa.m())
                {
                    return k();
                }
                x(aa.p());
                return "";
            }
            if (aa.s("CumulativeAmount"))
            {
                if (aa.m())
                {
                    return t();
                }
                i(aa.p());
                return "";
            }
            if (aa.s("OriginalAmount"))
            {
                if (aa.m())
                {
                    return d();
                }
                E(aa.p());
                return "";
            }
            if (aa.s("OriginalAmountAccountType"))
            {
                if (aa.m())
                {
                    return IB();
                }
                n(aa.p());
                return "";
            }
            if (aa.s("ResponseStoreNumber"))
            {
                if (aa.m())
                {
                    return FR();
                }
                return base.P(aa);
            }
            if (aa.s("ResponseTerminalNumber"))
            {
                if (aa.m())
                {
                    return Fs();
                }
                return base.P(aa);
            }
            if (aa.s("ResponseTransactionIntegrityClass"))
            {
                if (aa.m())
                {
                    return responseTransactionIntegrityClass.H();
                }
                return base.P(aa);
            }
            if (aa.s("AllowPartialAuths"))
            {
                if (aa.m())
                {
                    return allowPartialAuths ? "True" : "False";
                }
                qH(aa.i());
                return "";
            }
            if (aa.s("IsEstimatedAmount"))
            {
                if (aa.m())
                {
                    return isEstimatedAmount ? "True" : "False";
                }
                qx(aa.i());
                return "";
            }
            if (aa.s("IsMerchantInitiatedTransaction"))
            {
                if (aa.m())
                {
                    return isMerchantInitiated ? "True" : "False";
                }
                qu(aa.i());
                return "";
            }
            if (aa.s("SendG3v072"))
            {
                if (aa.m())
                {
                    return sendG3v072 ? "True" : "False";
                }
                tM(aa.i());
                return "";
            }
            if (aa.s("CashOverAmount"))
            {
                if (aa.m())
                {
                    return Iq();
                }
                qE(aa.p());
                return "";
            }
            if (aa.s("ResponseCashOverAmount"))
            {
                if (aa.m())
                {
                    return vu();
                }
                return base.P(aa);
            }
            if (aa.s("MSDI"))
            {
                if (aa.m())
                {
                    return IZ();
                }
                qK(aa.p());
                return "";
            }
            if (aa.s("UseConfirmationRequest"))
            {
                if (aa.m())
                {
                    return uG() ? "True" : "False";
                }
                tO(aa.i());
                return "";
            }
            if (aa.s("POSDataCode"))
            {
                if (aa.m())
                {
                    return Gx();
                }
                // vn runs immediately after the string is stored, so an unknown name or a bad
                // value throws when the property is set, not only at build time. vn also rebuilds
                // the slot list, so slot values set earlier through k are replaced.
                tt(aa.p());
                vn();
                return "";
            }
            if (aa.s("AmexCNPInternetPhoneData"))
            {
                if (aa.m())
                {
                    return Gn();
                }
                tP(aa.p());
                return "";
            }
            if (aa.s("AmexAirlinePassengerData"))
            {
                if (aa.m())
                {
                    return Gt();
                }
                tg(aa.p());
                return "";
            }
            if (aa.s("AmexCPGoodsSoldData"))
            {
                if (aa.m())
                {
                    return uB();
                }
                ta(aa.p());
                return "";
            }
            if (aa.s("SendExtendedAVS"))
            {
                if (aa.m())
                {
                    return uC() ? "True" : "False";
                }
                tB(aa.i());
                return "";
            }
            if (aa.s("ResponseCardholderVerification"))
            {
                if (aa.m())
                {
                    return vs();
                }
                return base.P(aa);
            }
            if (aa.s("ResponseTokenPAN"))
            {
                if (aa.m())
                {
                    return vW();
                }
                return base.P(aa);
            }
            if (aa.s("HeartlandDeviceId"))
            {
                if (aa.m())
                {
                    return uI();
                }
                tl(aa.p());
                return "";
            }
            // Reading this property sends the activation through vj and returns its result;
            // writing goes to base.P.
            if (aa.s("ActivateTerminal"))
            {
                if (aa.m())
                {
                    return "" + vj();
                }
                return base.P(aa);
            }
            // Reading this property sends the deactivation through vx.
            if (aa.s("DeactivateTerminal"))
            {
                if (aa.m())
                {
                    return "" + vx();
                }
                return base.P(aa);
            }
            if (aa.s("AuthenticationCode"))
            {
                if (aa.m())
                {
                    return ul();
                }
                tH(aa.p());
                return "";
            }
            if (aa.s("ChipConditionCode"))
            {
                if (aa.m())
                {
                    return GB();
                }
                qn(aa.p());
                return "";
            }
            if (aa.s("ParseEMVData"))
            {
                // Parses with a throwaway sMb and stores nothing, so it only raises parse errors.
                // It ignores aa.m() and always returns "".
                new sMb().n(aa.p());
                return "";
            }
            if (aa.s("TsysETB"))
            {
                if (aa.m())
                {
                    return "" + uY();
                }
                // Uses aa.d() rather than aa.p() to get the value.
                tx(aa.d());
                return "";
            }
            if (aa.s("RequestToken"))
            {
                if (aa.m())
                {
                    return uE() ? "True" : "False";
                }
                tu(aa.i());
                return "";
            }
            if (aa.s("ResponseTokenStatus"))
            {
                if (aa.m())
                {
                    return vv();
                }
                // Writes are dropped: the branch returns "" without calling base.P.
                return "";
            }
            if (aa.s("Token"))
            {
                if (aa.m())
                {
                    return um();
                }
                ti(aa.p());
                return "";
            }
            if (aa.s("RetrieveToken"))
            {
                // Runs vP on both read and write, with the same busy and card checks as a direct
                // call.
                vP();
                return "";
            }
            if (aa.s("SurchargeAmount"))
            {
                if (aa.m())
                {
                    return uj();
                }
                tE(aa.p());
                return "";
            }
            if (aa.s("PFIdentifier"))
            {
                if (aa.m())
                {
                    return ux();
                }
                tK(aa.p());
                return "";
            }
            if (aa.s("PFNameSubMerchantName"))
            {
                if (aa.m())
                {
                    return un();
                }
                tz(aa.p());
                return "";
            }
            if (aa.s("PFSubMerchantIdentifier"))
            {
                if (aa.m())
                {
                    return uk();
                }
                PV(aa.p());
                return "";
            }
            if (aa.s("PFSubMerchantCity"))
            {
                if (aa.m())
                {
                    return ut();
                }
                Pq(aa.p());
                return "";
            }
            if (aa.s("PFSubMerchantState"))
            {
                if (aa.m())
                {
                    return ud();
                }
                Pt(aa.p());
                return "";
            }
            if (aa.s("PFSubMerchantCountry"))
            {
                if (aa.m())
                {
                    return uq();
                }
                PP(aa.p());
                return "";
            }
            if (aa.s("PFSubMerchantPostalCode"))
            {
                if (aa.m())
                {
                    return uZ();
                }
                Pg(aa.p());
                return "";
            }
            if (aa.s("AuthorizationIndicator"))
            {
                if (aa.m())
                {
                    return RB();
                }
                Pa(aa.p());
                return "";
            }
            if (aa.s("RegisteredUserLastProfileDateChange"))
            {
                if (aa.m())
                {
                    return RI();
                }
                Pl(aa.p());
                return "";
            }
            if (aa.s("LaneId"))
            {
                if (aa.m())
                {
                    return RG();
                }
                PO(aa.p());
                return "";
            }
            if (aa.s("DomainServer"))
            {
                if (aa.m())
                {
                    return uo();
                }
                tn(aa.p());
                return "";
            }
            if (aa.s("MobileDeviceType"))
            {
                if (aa.m())
                {
                    return uP();
                }
                ts(aa.p());
                return "";
            }
            if (aa.s("CVV2Option"))
            {
                if (aa.m())
                {
                    return GR();
                }
                qs(aa.p());
                return "";
            }
            if (aa.s("InterleavedMode"))
            {
                if (aa.m())
                {
                    return interleavedMode ? "True" : "False";
                }
                // Only the flag changes; no connection is opened or closed. vE turns it back on
                // after each queued send.
                interleavedMode = aa.i();
                return "";
            }
            if (aa.s("InterleavedTimeout"))
            {
                if (aa.m())
                {
                    return "" + interleavedTimeout;
                }
                interleavedTimeout = aa.B();
                return "";
            }
            // Both names read and write maxPendingResponses.
            if (aa.s("PendingResponseCount") || aa.s("MaxPendingResponseCount"))
            {
                if (aa.m())
                {
                    return "" + maxPendingResponses;
                }
                maxPendingResponses = aa.B();
                return "";
            }
            if (aa.s("CurrentPendingResponseCount"))
            {
                if (aa.m())
                {
                    return "" + currentPendingResponses;
                }
                return base.P(aa);
            }
            if (aa.s("DisconnectInterleaved"))
            {
                // Reading this property disconnects through sG; a write goes to base.P.
                if (aa.m())
                {
                    sG();
                    return "";
                }
                return base.P(aa);
            }
            if (aa.s("RetailDepartmentName"))
            {
                if (aa.m())
                {
                    return Ru();
                }
                Py(aa.p());
                return "";
            }
            if (aa.s("MerchantSellerID"))
            {
                if (aa.m())
                {
                    return RR();
                }
                PF(aa.p());
                return "";
            }
            if (aa.s("LocationDetailName"))
            {
                if (aa.m())
                {
                    return Rv();
                }
                PH(aa.p());
                return "";
            }
            if (aa.s("LocationDetailAddress"))
            {
                if (aa.m())
                {
                    return Rs();
                }
                Px(aa.p());
                return "";
            }
            if (aa.s("LocationDetailPhone"))
            {
                if (aa.m())
                {
                    return RW();
                }
                Pu(aa.p());
                return "";
            }
            if (aa.s("LocationDetailEmail"))
            {
                if (aa.m())
                {
                    return Ra();
                }
                Pi(aa.p());
                return "";
            }
            if (aa.s("LocationDetailCity"))
            {
                if (aa.m())
                {
                    return Rh();
                }
                PE(aa.p());
                return "";
            }
            if (aa.s("LocationDetailRegion"))
            {
                if (aa.m())
                {
                    return RC();
                }
                PK(aa.p());
                return "";
            }
            if (aa.s("LocationDetailCountry"))
            {
                if (aa.m())
                {
                    return Rl();
                }
                Pn(aa.p());
                return "";
            }
            if (aa.s("LocationDetailPostal"))
            {
                if (aa.m())
                {
                    return RY();
                }
                Ps(aa.p());
                return "";
            }
            if (aa.s("AmexAggregatorName"))
            {
                if (aa.m())
                {
                    return RF();
                }
                PC(aa.p());
                return "";
            }
            if (aa.s("ProgramProtocol"))
            {
                if (aa.m())
                {
                    return IE();
                }
                qO(aa.p());
                return "";
            }
            if (aa.s("DirectoryServerTxnID"))
            {
                if (aa.m())
                {
                    return Im();
                }
                qy(aa.p());
                return "";
            }
            if (aa.s("TokenRequestorID"))
            {
                if (aa.m())
                {
                    return RE();
                }
                Pr(aa.p());
                return "";
            }
            if (aa.s("MastercardWalletId"))
            {
                if (aa.m())
                {
                    return Rm();
                }
                PJ(aa.p());
                return "";
            }
            if (aa.s("CanadaDomesticIndicator"))
            {
                if (aa.m())
                {
                    return Rx();
                }
                PW(aa.p());
                return "";
            }
            if (aa.s("TransactionStatus"))
            {
                if (aa.m())
                {
                    return RP();
                }
                PM(aa.p());
                return "";
            }
            if (aa.s("AcceptanceDeviceType"))
            {
                if (aa.m())
                {
                    return Ro();
                }
                PB(aa.p());
                return "";
            }
            if (aa.s("DoEvents"))
            {
                // A read runs one vm pump step. A write falls through to base.P below.
                if (aa.m())
                {
                    vm();
                    return "";
                }
            }
            return base.P(aa);
        }
    }
}
