/*
 * Builds XML requests for a card payment host, validates their settings and parses the XML
 * replies. Callers set properties through the typed setters or the named settings in j, then call
 * an action method such as vw, vf, vX or vp. Each action stores a request kind in U and runs vH:
 * Sy copies the current properties into transactionDetails, SP clears the previous response, and
 * base.R() follows. The group builders (Dj, QG, QK, SW and the others) each append one XML group
 * to a BitPad, choosing fields from U, the reversal kinds, the brand from vm and the security
 * level in base.n, and M wraps the body in the GMF envelope. Dm reads the reply into
 * transactionResponse and transactionDetails, while vo and St turn transactionDetails into a state
 * string and back so a later completion or reversal can reuse the original transaction's data.
 */
using System;
using ibc158s;


namespace calvirix;

/// <summary>
/// Most fields keep their values from one request to the next; only z resets them all, and vt
/// clears just the voice approval code and the card type override after each action.
/// </summary>
internal class WGt : ZK
{
	/// <summary>
	/// Only 0 or 1, enforced by V; vY sends "2" for 1 and "1" otherwise, and Dj adds SettleInd
	/// whenever it is 1.
	/// </summary>
	private int settlementMode;

	/// <summary>
	/// Reversal kind, read when U is 7; vZ names 0 Void, 1 Timeout, 2 VoidFr and 3 Partial. The
	/// setter d has no range check, so other values give an empty ReversalInd.
	/// </summary>
	private int reversalType;

	/// <summary>
	/// Which original transaction a reversal undoes; SG maps 0 to Authorization, 1 to Completion, 2
	/// to Refund and 3 to Sale.
	/// </summary>
	private int reversalTransactionType;

	/// <summary>
	/// Request kind chosen by the action methods and read by almost every builder. Per SG, 1 is
	/// Authorization, 2 Completion, 3 Sale, 4 Verification, 5 Refund, 6 BalanceInquiry, 7 a
	/// reversal, 17 FileDownload, 18 HostTotals and 19 VoucherClear; 8 marks the token and key
	/// requests, and 20 to 22 select BatchRequest in M.
	/// </summary>
	protected internal int U;

	private bool isHealthcare;

	/// <summary>
	/// Sent as CardCaptCap; z sets it to 1, and St overwrites it unless the restored value is -1.
	/// </summary>
	private int terminalCardCapability;

	/// <summary>
	/// -1 means not set: z starts it there, St and Sy skip it at -1, and SW emits TaxAmtCapablt
	/// only when it is not -1, and then only 0 or 1 is accepted.
	/// </summary>
	private int terminalTaxCapability;

	/// <summary>
	/// Kept at 0 or 1 by o(int); vk turns 0 into CloseBatch and 1 into PrevDayRPT for the
	/// HostTotGrp.
	/// </summary>
	private int hostTotalsType;

	/// <summary>
	/// 0 to 4 via QE. A non-zero value makes GetMarketSpecificData answer BillPayment, 2 forces POS
	/// condition code "04" in vJ, and 2 or 3 marks credential-on-file as scheduled in SW.
	/// </summary>
	private int billPaymentType;

	private int installmentType;

	/// <summary>
	/// Manual brand override read by vm; only 1 to 9 are honored, and vt puts it back to 0 after
	/// every action, so it lasts for one request.
	/// </summary>
	private int cardType;

	/// <summary>
	/// Adds the PIN-less debit flag and SettleInd in Dj for credit requests; St can only turn it
	/// on, never off.
	/// </summary>
	private bool supportPinlessDebit;

	/// <summary>
	/// Read by Dj for RefundType, and copied into transactionDetails by Sy as "Online".
	/// </summary>
	private bool isOnlineRefund;

	/// <summary>
	/// 0 to 4 via Qr. Value 4 is the credential-on-file case: Sf then demands TransactionInitiation
	/// and a StoredCredentialIndicator, the CofSched texts are filled in, and vu switches to entry
	/// mode "10" for subsequent use.
	/// </summary>
	private int authIndicator;

	private int transactionInitiation;

	/// <summary>
	/// St overwrites it from the restored state on every call, and SW can set it to true as a side
	/// effect.
	/// </summary>
	private bool isCofScheduled;

	/// <summary>
	/// Adds DfrdAuthInd in Dj, but only for authorizations and sales whose brand from vm is 1 or 7.
	/// </summary>
	private bool isDeferredAuth;

	/// <summary>
	/// Card data. x replaces it or clears it in place, and Sf, QG and Y branch on dbn.n(), dbn.u()
	/// and dbn.s() to choose between account number, Track1 and Track2.
	/// </summary>
	protected internal Wby dbn = new Wby();

	protected internal int dcx;

	protected internal int dcy;

	private BitPad paymentType = new BitPad();

	private BitPad stan = new BitPad();

	private BitPad orderNumber = new BitPad();

	private BitPad referenceNumber = new BitPad();

	private BitPad utcTransactionDate = new BitPad();

	private BitPad localTransactionDate = new BitPad();

	private BitPad transArmorToken = new BitPad();

	private BitPad tokenRequestId = new BitPad();

	private BitPad cashBack = new BitPad();

	private BitPad customerAddress = new BitPad();

	private BitPad customerZip = new BitPad();

	private BitPad transactionAmount = new BitPad();

	private StringList tppIds = new StringList();

	private StringList visaIdentifiers = new StringList();

	/// <summary>
	/// Holds the last state string given to St or produced by vo; Sy treats a non-empty value as
	/// the sign that transactionDetails came from an earlier transaction.
	/// </summary>
	private BitPad stateData = new BitPad();

	private BitPad debitKsn = new BitPad();

	private BitPad customValue = new BitPad();

	private WGX purchaseCardData = new WGX();

	private WGO transactionDetails = new WGO();

	private WGh altMerchant = new WGh();

	private WGi transactionResponse = new WGi();

	private BitPad authSource = new BitPad();

	private BitPad currencyCode = new BitPad();

	private BitPad hostTotalsPassword = new BitPad();

	private BitPad merchantCategoryCode = new BitPad();

	private BitPad transArmorTokenType = new BitPad();

	private BitPad deviceTypeIndicator = new BitPad();

	private BitPad authorizationIndicator = new BitPad();

	private BitPad aci = new BitPad();

	private BitPad altMerchantId = new BitPad();

	private BitPad posConditionCode = new BitPad();

	private BitPad terminalLocationIndicator = new BitPad();

	private BitPad terminalCategoryCode = new BitPad();

	private BitPad posId = new BitPad();

	private BitPad cardInputMode = new BitPad();

	private BitPad terminalPinCapability = new BitPad();

	private BitPad terminalEntryCapability = new BitPad();

	private BitPad voiceApprovalCode = new BitPad();

	private FieldList requestPayload = new FieldList();

	private BitPad altMerchantAddress = new BitPad();

	private BitPad altMerchantCity = new BitPad();

	private BitPad altMerchantCountryCode = new BitPad();

	private BitPad altMerchantCounty = new BitPad();

	private BitPad altMerchantName = new BitPad();

	private BitPad altMerchantState = new BitPad();

	private BitPad altMerchantZip = new BitPad();

	private BitPad altMerchantEmail = new BitPad();

	private BitPad mitTransactionId = new BitPad();

	private BitPad storedCredentialIndicator = new BitPad();

	private BitPad citMitFrameIndicator = new BitPad();

	private BitPad totalAuthorizedAmount = new BitPad();

	private BitPad transArmorExpirationDate = new BitPad();

	protected internal BitPad qi = new BitPad();

	protected internal BitPad qv = new BitPad();

	protected internal BitPad qb = new BitPad();

	protected internal BitPad qF = new BitPad();

	private BitPad emvData = new BitPad();

	private BitPad cardSequenceNumber = new BitPad();

	private BitPad xCodeResponse = new BitPad();

	private BitPad serviceCode = new BitPad();

	private BitPad appExpirationDate = new BitPad();

	private BitPad carc = new BitPad();

	private BitPad processingIndicator = new BitPad();

	private BitPad processingInfo = new BitPad();

	/// <summary>
	/// Together with emvTrack2, filled only by ExtractEmvCardData from the EMV data. When set, it
	/// takes the place of the card's own account number or track in QG and Y.
	/// </summary>
	private BitPad emvAccountNumber = new BitPad();

	private BitPad emvTrack2 = new BitPad();

	private BitPad posEntryMode = new BitPad();

	/// <summary>
	/// Scratch buffer shared by RY and RJ; each call clears it before joining.
	/// </summary>
	private BitPad joinBuffer = new BitPad();

	/// <summary>
	/// Scratch buffer reused by every vu call.
	/// </summary>
	private BitPad entryModeBuffer = new BitPad();

	/// <summary>
	/// Passes owner and context to ZK unchanged. Only settlementMode is set here, so the other
	/// values come from the field initializers until z runs.
	/// </summary>
	public WGt(object owner, object context)
		: base(owner, context)
	{
		settlementMode = 0;
	}

	/// <summary>
	/// Builds a new WGr from the current transactionResponse values plus the UTC transaction date,
	/// then stamps it with M() and base.p(), the same pair that R() writes into the live response.
	/// </summary>
	protected internal WGr E()
	{
		WGr result = new WGr();
		result.F(transactionResponse.s());
		((WGi)result).C(transactionResponse.p());
		((WGi)result).E(transactionResponse.E());
		result.o(transactionResponse.B());
		result.WG(transactionResponse.yo());
		result.i(utcTransactionDate.o());
		result.Wy(transactionResponse.yy());
		result.h(M());
		result.s(base.p());
		return result;
	}

	/// <summary>
	/// Refreshes h and s on transactionResponse itself before returning it, so they reflect the
	/// state at the time of the call.
	/// </summary>
	public WGi R()
	{
		transactionResponse.h(M());
		transactionResponse.s(base.p());
		return transactionResponse;
	}

	public WGO k()
	{
		return transactionDetails;
	}

	public int w()
	{
		return settlementMode;
	}

	public int n()
	{
		return reversalType;
	}

	public int p()
	{
		return reversalTransactionType;
	}

	public Wby C()
	{
		return dbn;
	}

	public string B()
	{
		return stan.o();
	}

	public string o()
	{
		return customerAddress.o();
	}

	public string A()
	{
		return customerZip.o();
	}

	public string Y()
	{
		return transactionAmount.o();
	}

	public string J()
	{
		return totalAuthorizedAmount.o();
	}

	/// <summary>
	/// Falls back to "840" whenever currencyCode.J() is not positive, so TxnCrncy and every
	/// AddAmtCrncy get a value even after the CurrencyCode setting is emptied.
	/// </summary>
	public string d()
	{
		if (currencyCode.J() <= 0)
		{
			return "840";
		}
		return currencyCode.o();
	}

	public string u()
	{
		return hostTotalsPassword.o();
	}

	public string Z()
	{
		return cashBack.o();
	}

	public string RE()
	{
		return altMerchantId.o();
	}

	public WGX RR()
	{
		return purchaseCardData;
	}

	public string Rv()
	{
		return orderNumber.o();
	}

	public string Rk()
	{
		return terminalEntryCapability.o();
	}

	public string Rw()
	{
		return posEntryMode.o();
	}

	public int RS()
	{
		return terminalCardCapability;
	}

	public string RX()
	{
		return base.w();
	}

	public string Rn()
	{
		return tokenRequestId.o();
	}

	public string Rp()
	{
		return cardInputMode.o();
	}

	public string Rf()
	{
		return terminalPinCapability.o();
	}

	public string RC()
	{
		return customValue.o();
	}

	public string RI()
	{
		return debitKsn.o();
	}

	public string RB()
	{
		return referenceNumber.o();
	}

	public string Ro()
	{
		return storedCredentialIndicator.o();
	}

	public string Rq()
	{
		return citMitFrameIndicator.o();
	}

	public string RA()
	{
		return emvData.o();
	}

	/// <summary>
	/// Stamps the UTC date through g(true, ...) the first time it is read while empty; later reads
	/// return that same stamp until the date is set again.
	/// </summary>
	public string Rl()
	{
		if (utcTransactionDate.J() <= 0)
		{
			g(true, utcTransactionDate);
		}
		return utcTransactionDate.o();
	}

	/// <summary>
	/// Same lazy stamping as Rl, for the local date through g(false, ...).
	/// </summary>
	public string Rm()
	{
		if (localTransactionDate.J() <= 0)
		{
			g(false, localTransactionDate);
		}
		return localTransactionDate.o();
	}

	protected internal string RH()
	{
		return paymentType.o();
	}

	protected internal string Rt()
	{
		return merchantCategoryCode.o();
	}

	/// <summary>
	/// Joins the up to three TPP ids stored by Qp. A comma is written only before a non-empty item
	/// once the buffer holds something, so ids "A", "" and "B" give "A,B" rather than "A,,B".
	/// </summary>
	public string RY()
	{
		joinBuffer.N();
		for (int i = 0; i < tppIds.j(); i++)
		{
			if (joinBuffer.J() > 0 && q(tppIds.o(i)) > 0)
			{
				joinBuffer.p(",");
			}
			joinBuffer.p(tppIds.o(i));
		}
		return joinBuffer.o();
	}

	/// <summary>
	/// Same joining rule as RY, applied to the identifiers stored by Qu.
	/// </summary>
	public string RJ()
	{
		joinBuffer.N();
		for (int i = 0; i < visaIdentifiers.j(); i++)
		{
			if (joinBuffer.J() > 0 && q(visaIdentifiers.o(i)) > 0)
			{
				joinBuffer.p(",");
			}
			joinBuffer.p(visaIdentifiers.o(i));
		}
		return joinBuffer.o();
	}

	/// <summary>
	/// Priority order: a non-zero bill payment type wins over the healthcare flag, which wins over
	/// industry code 5 from base.SS(). With none of these, an empty MrktSpecificDataInd or MCMSDI
	/// is written.
	/// </summary>
	private string GetMarketSpecificData()
	{
		if (billPaymentType != 0)
		{
			return "BillPayment";
		}
		if (isHealthcare)
		{
			return "Healthcare";
		}
		if (base.SS() == 5)
		{
			return "Hotel";
		}
		return "";
	}

	private string GetAuthIndicatorText()
	{
		return WGO.tY(authIndicator);
	}

	private string GetTransactionInitiationText()
	{
		return WGO.tZ(transactionInitiation);
	}

	private string GetStoredCredentialText()
	{
		return WGO.dq(storedCredentialIndicator);
	}

	/// <summary>
	/// Only credential-on-file requests (authIndicator 4) get a text from WGO.dl; any other
	/// indicator gives an empty CofSched value.
	/// </summary>
	private string GetCofScheduledText()
	{
		if (authIndicator == 4)
		{
			return WGO.dl(isCofScheduled);
		}
		return "";
	}

	private string GetBillPaymentText()
	{
		return WGO.dO(billPaymentType);
	}

	private string GetInstallmentText()
	{
		return WGO.dh(installmentType);
	}

	/// <summary>
	/// A non-null card replaces dbn by reference; null keeps the current object and calls dbn.x()
	/// on it instead.
	/// </summary>
	public void x(Wby card)
	{
		if (card != null)
		{
			dbn = card;
		}
		else
		{
			dbn.x();
		}
	}

	/// <summary>
	/// Same pattern as x for purchase card data, falling back to purchaseCardData.qo() on null.
	/// </summary>
	public void Q(WGX data)
	{
		if (data != null)
		{
			purchaseCardData = data;
		}
		else
		{
			purchaseCardData.qo();
		}
	}

	public override int SU(int value)
	{
		return base.SU(value);
	}

	/// <summary>
	/// Accepts only 0 and 1; anything else throws ru with code 593, the code used for every
	/// validation error in this class.
	/// </summary>
	public void o(int value)
	{
		if (value < 0 || value >= 2)
		{
			throw new ru(593, "Invalid Host Totals Report date.");
		}
		hostTotalsType = value;
	}

	/// <summary>
	/// Same 0-to-1 range check as the host totals setter.
	/// </summary>
	public void V(int value)
	{
		if (value < 0 || value > 1)
		{
			throw new ru(593, "Invalid SettlementMode.");
		}
		settlementMode = value;
	}

	/// <summary>
	/// No range check here or in w(int); values outside the cases in vZ and SG produce empty texts.
	/// </summary>
	public void d(int value)
	{
		reversalType = value;
	}

	public void w(int value)
	{
		reversalTransactionType = value;
	}

	public void E(int value)
	{
		terminalCardCapability = value;
	}

	public void M(string value)
	{
		SK(value);
	}

	public int s(string value)
	{
		return cardInputMode.k(value);
	}

	public int p(string value)
	{
		return terminalPinCapability.k(value);
	}

	public void u(string value)
	{
		customValue.k(value);
	}

	public void n(string value)
	{
		emvData.k(value);
	}

	/// <summary>
	/// Sf later requires a reference number for every request kind except 17 and 18.
	/// </summary>
	public void Y(string value)
	{
		cwf.F(referenceNumber, value, 12, 2);
	}

	/// <summary>
	/// Shares cwf.n with the local-date setter T, using the same arguments 14, 14 and 2.
	/// </summary>
	public void F(string value)
	{
		cwf.n(utcTransactionDate, value, 14, 14, 2);
	}

	public void T(string value)
	{
		cwf.n(localTransactionDate, value, 14, 14, 2);
	}

	public void C(string value)
	{
		cwf.m(customerAddress, value, 30);
	}

	public void Z(string value)
	{
		cwf.m(orderNumber, value, 15);
	}

	public void Qx(string value)
	{
		cwf.n(terminalEntryCapability, value, 2, 2, 2);
	}

	protected internal void QQ(string value)
	{
		paymentType.k(value);
	}

	protected internal void Ql(bool value)
	{
		isHealthcare = value;
	}

	public void Qo(string value)
	{
		cwf.m(voiceApprovalCode, value, 8);
	}

	/// <summary>
	/// Left-pads the STAN through C to width 6, so "42" gets four w(0) calls before the value. Sf
	/// then checks that stan.C() lies between 1 and 999999.
	/// </summary>
	public void QV(string value)
	{
		C(value, 6, stan);
	}

	/// <summary>
	/// The value and "-" go to Wbn.Z, and its output in digits, not the raw input, is stored with
	/// limit 9.
	/// </summary>
	public void Qj(string value)
	{
		BitPad digits = new BitPad();
		Wbn.Z(digits, value, "-");
		cwf.m(customerZip, digits.o(), 9);
	}

	/// <summary>
	/// Empty input is accepted so z can clear the amount; any other value must satisfy base.F, or
	/// ru 593 is thrown. Amounts carry an implied decimal point.
	/// </summary>
	public void Qd(string value)
	{
		if (q(value) == 0 || base.F(value))
		{
			cwf.m(transactionAmount, value, 12);
			return;
		}
		throw new ru(593, "TransactionAmount must be formatted as a positive integer with an implied decimal point.");
	}

	/// <summary>
	/// Same rule as Qd, for the total authorized amount that QK sends on incremental requests.
	/// </summary>
	public void Qw(string value)
	{
		if (q(value) == 0 || base.F(value))
		{
			cwf.m(totalAuthorizedAmount, value, 12);
			return;
		}
		throw new ru(593, "TotalAuthorizedAmount must be formatted as a positive integer with an implied decimal point.");
	}

	/// <summary>
	/// Maps hostTotalsType to the TotReqDate text that lV writes.
	/// </summary>
	public string vk()
	{
		switch (hostTotalsType)
		{
		default:
			return "";
		case 0:
			return "CloseBatch";
		case 1:
			return "PrevDayRPT";
		}
	}

	public void QE(int value)
	{
		if (value < 0 || value >= 5)
		{
			throw new ru(593, "Invalid BillPaymentType.");
		}
		billPaymentType = value;
	}

	public void QM(int value)
	{
		if (value < 0 || value >= 4)
		{
			throw new ru(593, "Invalid InstallmentType.");
		}
		installmentType = value;
	}

	/// <summary>
	/// Checks run in order: null or empty clears the cash back, more than 5 characters throws, then
	/// base.F must accept the value. So "123456" fails on length before any numeric test.
	/// </summary>
	public void Qs(string value)
	{
		if (value == null || q(value) == 0)
		{
			cashBack.k("");
			return;
		}
		if (q(value) > 5)
		{
			throw new ru(593, "CashBack cannot exceed 5 digits in length.");
		}
		if (!base.F(value))
		{
			throw new ru(593, "CashBack must be numeric. Amounts are specified with an implied decimal.");
		}
		cashBack.k(value);
	}

	/// <summary>
	/// Clears tppIds, sizes it with F(3) and stores the first comma-separated token at index 0. Up
	/// to two more follow while the tokenizer's u() says tokens remain; any token past the third is
	/// not stored.
	/// </summary>
	public void Qp(string value)
	{
		JL tokenizer = new JL();
		tppIds.e();
		tppIds.F(3);
		tokenizer.T(value, ",");
		tppIds.C(0, tokenizer.F());
		if (tokenizer.u())
		{
			tppIds.C(1, tokenizer.F());
		}
		if (tokenizer.u())
		{
			tppIds.C(2, tokenizer.F());
		}
	}

	/// <summary>
	/// Same three-slot parsing as Qp, for the identifiers that SW sends in verification and balance
	/// inquiry requests.
	/// </summary>
	public void Qu(string value)
	{
		JL tokenizer = new JL();
		visaIdentifiers.e();
		visaIdentifiers.F(3);
		tokenizer.T(value, ",");
		visaIdentifiers.C(0, tokenizer.F());
		if (tokenizer.u())
		{
			visaIdentifiers.C(1, tokenizer.F());
		}
		if (tokenizer.u())
		{
			visaIdentifiers.C(2, tokenizer.F());
		}
	}

	public void Qr(int value)
	{
		if (value < 0 || value >= 5)
		{
			throw new ru(593, "Invalid Authorization Indicator Type.");
		}
		authIndicator = value;
	}

	public void QI(int value)
	{
		if (value < 0 || value >= 4)
		{
			throw new ru(593, "Invalid Transaction Initiation Type.");
		}
		transactionInitiation = value;
	}

	/// <summary>
	/// Empty clears the indicator. Otherwise only "I" or "S" passes, is stored and then has g()
	/// applied; any other value throws.
	/// </summary>
	public void Qn(string value)
	{
		if (q(value) == 0)
		{
			storedCredentialIndicator.N();
		}
		else if (F(value, "I") == 0 || F(value, "S") == 0)
		{
			storedCredentialIndicator.k(value);
			storedCredentialIndicator.g();
		}
		else
		{
			throw new ru(593, "StoredCredentialIndicator must be set to either 'I' (for Initial) or 'S' (for Subsequent).");
		}
	}

	/// <summary>
	/// Empty, or one of the twelve listed codes (C101 to C104, M101 to M104, M205 to M208), is
	/// stored and k's result returned; anything else throws.
	/// </summary>
	public int Qb(string value)
	{
		if (q(value) == 0 || B(value, "C101") == 0 || B(value, "C102") == 0 || B(value, "C103") == 0 || B(value, "C104") == 0 || B(value, "M101") == 0 || B(value, "M102") == 0 || B(value, "M103") == 0 || B(value, "M104") == 0 || B(value, "M205") == 0 || B(value, "M206") == 0 || B(value, "M207") == 0 || B(value, "M208") == 0)
		{
			return citMitFrameIndicator.k(value);
		}
		throw new ru(593, "Invalid CITMITFrameIndicator value.");
	}

	/// <summary>
	/// Null or empty clears the KSN. Otherwise lengths from 11 to 20 are accepted, and shorter
	/// values get "F" characters prepended to reach 20: a 16-character value gets 4.
	/// </summary>
	public int QY(string value)
	{
		if (value == null || q(value) == 0)
		{
			return debitKsn.k("");
		}
		if (q(value) > 20 || q(value) <= 10)
		{
			throw new ru(593, "DebitKSN must be 20 characters in length.");
		}
		debitKsn.N();
		if (q(value) < 20)
		{
			for (int i = 0; i < 20 - q(value); i++)
			{
				debitKsn.p("F");
			}
		}
		return debitKsn.p(value);
	}

	public void QF(string value)
	{
		cwf.F(deviceTypeIndicator, value, 2, 2);
	}

	/// <summary>
	/// Resets for a new transaction: base.z first, then every property back to its default, mostly
	/// through the same setters callers use, which accept the empty values passed here. The
	/// non-empty defaults include payment type "Credit", base.SU(1), one TPP id, currency "840",
	/// POS condition code "00", PIN capability "1", terminal entry capability "00", card capability
	/// 1, U 1, dcx and dcy 1, and terminal tax capability -1. SP() comes last and clears the
	/// previous response.
	/// </summary>
	public override void z()
	{
		base.z();
		SX(3);
		dbn.x();
		QQ("Credit");
		base.SU(1);
		hO("https://staging1.datawire.net/sd/");
		Qp("R4D014");
		stan.N();
		purchaseCardData.qo();
		transactionDetails.YO();
		posEntryMode.N();
		altMerchant.g();
		referenceNumber.N();
		emvData.N();
		isHealthcare = false;
		base.T("");
		Z("");
		F("");
		T("");
		transArmorToken.N();
		tokenRequestId.N();
		Qs("");
		C("");
		Qj("");
		Qd("");
		tppIds.e();
		visaIdentifiers.e();
		cardType = 0;
		U = 1;
		reversalType = 0;
		reversalTransactionType = 0;
		isOnlineRefund = false;
		transArmorExpirationDate.N();
		billPaymentType = 0;
		installmentType = 0;
		terminalTaxCapability = -1;
		cardType = 0;
		authIndicator = 0;
		transactionInitiation = 0;
		supportPinlessDebit = false;
		isCofScheduled = false;
		isDeferredAuth = false;
		currencyCode.k("840");
		hostTotalsPassword.N();
		hostTotalsType = 0;
		merchantCategoryCode.N();
		transArmorTokenType.N();
		deviceTypeIndicator.N();
		authorizationIndicator.N();
		aci.N();
		altMerchantId.N();
		posConditionCode.k("00");
		terminalLocationIndicator.N();
		terminalCategoryCode.N();
		terminalPinCapability.k("1");
		altMerchantAddress.N();
		altMerchantCity.N();
		altMerchantCountryCode.N();
		altMerchantCounty.N();
		altMerchantName.N();
		altMerchantState.N();
		altMerchantZip.N();
		Qx("00");
		E(1);
		Qo("");
		J(true);
		mitTransactionId.N();
		storedCredentialIndicator.N();
		citMitFrameIndicator.N();
		qi.N();
		qv.N();
		qb.N();
		qF.N();
		dcx = 1;
		dcy = 1;
		Qw("");
		SP();
	}

	/// <summary>
	/// Each action method only picks U and runs vH; this one selects 1, Authorization.
	/// </summary>
	public int vw()
	{
		U = 1;
		return vH();
	}

	/// <summary>
	/// Selects 6, BalanceInquiry, which Sf lets run without an amount and Dj sends as "000".
	/// </summary>
	public int vS()
	{
		U = 6;
		return vH();
	}

	/// <summary>
	/// Selects 2, Completion, which Sf checks for the original transaction's values.
	/// </summary>
	public int vX()
	{
		U = 2;
		return vH();
	}

	/// <summary>
	/// Selects 5, Refund.
	/// </summary>
	public int vn()
	{
		U = 5;
		return vH();
	}

	/// <summary>
	/// Selects 7; the kind of reversal comes from reversalType and reversalTransactionType, which
	/// must be set before this call.
	/// </summary>
	public int vp()
	{
		U = 7;
		return vH();
	}

	/// <summary>
	/// Selects 3, Sale.
	/// </summary>
	public int vf()
	{
		U = 3;
		return vH();
	}

	/// <summary>
	/// Selects 19, VoucherClear, where QG refuses Track2 data.
	/// </summary>
	public int vC()
	{
		U = 19;
		return vH();
	}

	/// <summary>
	/// Selects 4, Verification, which Sf requires to carry a zero amount.
	/// </summary>
	public int vI()
	{
		U = 4;
		return vH();
	}

	/// <summary>
	/// Selects 18, HostTotals, which needs the host totals password.
	/// </summary>
	public int vB()
	{
		U = 18;
		return vH();
	}

	/// <summary>
	/// Produces the state string for a later St. The amount written into transactionDetails is the
	/// reply amount from yo() if present, otherwise the requested amount Y(); transactionDetails.tk
	/// then writes the serialized form into stateData, which is returned.
	/// </summary>
	public string vo()
	{
		if (q(transactionResponse.yo()) > 0)
		{
			transactionDetails.E(transactionResponse.yo());
		}
		else
		{
			transactionDetails.E(Y());
		}
		transactionDetails.tk(stateData);
		return stateData.o();
	}

	/// <summary>
	/// Restores an earlier transaction. Empty input is ignored; otherwise the string is kept in
	/// stateData, parsed by transactionDetails.tJ, and each present value is pushed into the
	/// matching property. Several values go through validating setters (QE, QM, Qr, QI, Qn, Qb, QF,
	/// C, Qj), so a state holding an out-of-range value throws partway, with the earlier properties
	/// already changed.
	/// </summary>
	public virtual void St(string state)
	{
		if (q(state) <= 0)
		{
			return;
		}
		stateData.k(state);
		transactionDetails.tJ(state);
		// A zero industry code in the state leaves base.SU unchanged.
		if (transactionDetails.L() != 0)
		{
			base.SU(transactionDetails.L());
		}
		if (q(transactionDetails.LT()) > 0)
		{
			paymentType.k(transactionDetails.LT());
		}
		if (q(transactionDetails.Jp()) > 0)
		{
			altMerchant.SH(transactionDetails.Jp());
		}
		if (q(transactionDetails.JA()) > 0)
		{
			altMerchant.SI(transactionDetails.JA());
		}
		if (q(transactionDetails.JY()) > 0)
		{
			altMerchant.Sy(transactionDetails.JY());
		}
		if (q(transactionDetails.JH()) > 0)
		{
			altMerchant.SG(transactionDetails.JH());
		}
		if (q(transactionDetails.JE()) > 0)
		{
			altMerchant.Se(transactionDetails.JE());
		}
		if (q(transactionDetails.JO()) > 0)
		{
			altMerchant.SN(transactionDetails.JO());
		}
		if (q(transactionDetails.JG()) > 0)
		{
			altMerchant.Sl(transactionDetails.JG());
		}
		if (q(transactionDetails.Jq()) > 0)
		{
			altMerchant.SO(transactionDetails.Jq());
		}
		if (transactionDetails.JR() != 0)
		{
			QE(transactionDetails.JR());
		}
		if (transactionDetails.Jz() != 0)
		{
			QM(transactionDetails.Jz());
		}
		if (q(transactionDetails.iW()) > 0)
		{
			SetSecurityLevel(transactionDetails.iW());
		}
		if (q(transactionDetails.iL()) > 0)
		{
			transArmorTokenType.k(transactionDetails.iL());
		}
		if (q(transactionDetails.ii()) > 0)
		{
			transArmorToken.k(transactionDetails.ii());
		}
		if (q(transactionDetails.iJ()) > 0)
		{
			tokenRequestId.k(transactionDetails.iJ());
		}
		if (q(transactionDetails.iV()) > 0)
		{
			authorizationIndicator.k(transactionDetails.iV());
		}
		if (q(transactionDetails.pW()) > 0)
		{
			QF(transactionDetails.pW());
		}
		if (q(transactionDetails.iH()) > 0)
		{
			emvData.k(transactionDetails.iH());
		}
		if (q(transactionDetails.iE()) > 0)
		{
			xCodeResponse.k(transactionDetails.iE());
		}
		if (q(transactionDetails.iO()) > 0)
		{
			serviceCode.k(transactionDetails.iO());
		}
		if (q(transactionDetails.iT()) > 0)
		{
			aci.k(transactionDetails.iT());
		}
		// Integer fields use -1 for absent here and below, while the bill payment, installment,
		// auth indicator and initiation values above use 0.
		if (transactionDetails.@in() != -1)
		{
			terminalTaxCapability = transactionDetails.@in();
		}
		if (transactionDetails.iK() != 0)
		{
			Qr(transactionDetails.iK());
		}
		if (transactionDetails.JJ() != 0)
		{
			QI(transactionDetails.JJ());
		}
		// Unlike its neighbours, this value is copied without a presence check.
		isCofScheduled = transactionDetails.iC();
		if (q(transactionDetails.iF()) > 0)
		{
			Qn(transactionDetails.iF());
		}
		if (q(transactionDetails.pL()) > 0)
		{
			Qb(transactionDetails.pL());
		}
		if (q(transactionDetails.JX()) > 0)
		{
			cashBack.k(transactionDetails.JX());
		}
		// J is called every time, with true only when JC() is 1.
		J((transactionDetails.JC() == 1) ? true : false);
		if (q(transactionDetails.JS()) > 0)
		{
			C(transactionDetails.JS());
		}
		if (q(transactionDetails.JV()) > 0)
		{
			Qj(transactionDetails.JV());
		}
		// The restored amount is used only when no amount is set yet, so an amount set before St
		// wins.
		if (!(transactionAmount.J() > 0))
		{
			transactionAmount.k(transactionDetails.T());
		}
		if (q(transactionDetails.Lu()) > 0)
		{
			currencyCode.k(transactionDetails.Lu());
		}
		if (q(transactionDetails.LF()) > 0)
		{
			posEntryMode.k(transactionDetails.LF());
		}
		if (q(transactionDetails.LC()) > 0)
		{
			posConditionCode.k(transactionDetails.LC());
		}
		if (q(transactionDetails.LV()) > 0)
		{
			terminalEntryCapability.k(transactionDetails.LV());
		}
		if (q(transactionDetails.LR()) > 0)
		{
			terminalLocationIndicator.k(transactionDetails.LR());
		}
		if (q(transactionDetails.LS()) > 0)
		{
			terminalCategoryCode.k(transactionDetails.LS());
		}
		if (transactionDetails.Lz() != -1)
		{
			E(transactionDetails.Lz());
		}
		if (q(transactionDetails.JW()) > 0)
		{
			posId.k(transactionDetails.JW());
		}
		// Only turns PIN-less debit on; a state with JL() other than 1 leaves the current setting.
		if (transactionDetails.JL() == 1)
		{
			supportPinlessDebit = true;
		}
		if (q(transactionDetails.LL()) > 0)
		{
			dbn.J(transactionDetails.LL());
		}
		if (transactionDetails.LJ() != -1)
		{
			dbn.g(transactionDetails.LJ());
		}
		if (transactionDetails.Li() != -1)
		{
			dbn.w(transactionDetails.Li());
		}
		if (transactionDetails.Lp() != -1)
		{
			dbn.i(transactionDetails.Lp());
		}
		if (q(transactionDetails.pn()) > 0)
		{
			purchaseCardData.Ra(transactionDetails.pn());
		}
	}

	/// <summary>
	/// Named setting accessor: each known name answers a read when setting.e() is true, returning
	/// the value as text, and otherwise stores the value and returns an empty string. Typed
	/// settings are written through the validating setters, so a bad HostTotalsType or
	/// BillPaymentType throws ru 593. Names not matched here fall through to base.j.
	/// </summary>
	protected internal override string j(FunctionArguments setting)
	{
		if (setting.E("CurrencyCode"))
		{
			if (setting.e())
			{
				return currencyCode.o();
			}
			currencyCode.k(setting.F());
			return "";
		}
		if (setting.E("HostTotalsType"))
		{
			if (setting.e())
			{
				return hostTotalsType.ToString() ?? "";
			}
			o(setting.q());
			return "";
		}
		if (setting.E("HostTotalsPassword"))
		{
			if (setting.e())
			{
				return hostTotalsPassword.o();
			}
			hostTotalsPassword.k(setting.F());
			return "";
		}
		if (setting.E("AuthorizationIndicator"))
		{
			if (setting.e())
			{
				return authorizationIndicator.o() ?? "";
			}
			authorizationIndicator.k(setting.x());
			return "";
		}
		if (setting.E("MerchantCategoryCode"))
		{
			if (setting.e())
			{
				return merchantCategoryCode.o();
			}
			merchantCategoryCode.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantAddress"))
		{
			if (setting.e())
			{
				return altMerchantAddress.o();
			}
			altMerchantAddress.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantCity"))
		{
			if (setting.e())
			{
				return altMerchantCity.o();
			}
			altMerchantCity.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantCountryCode"))
		{
			if (setting.e())
			{
				return altMerchantCountryCode.o();
			}
			altMerchantCountryCode.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantCounty"))
		{
			if (setting.e())
			{
				return altMerchantCounty.o();
			}
			altMerchantCounty.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantName"))
		{
			if (setting.e())
			{
				return altMerchantName.o();
			}
			altMerchantName.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantState"))
		{
			if (setting.e())
			{
				return altMerchantState.o();
			}
			altMerchantState.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantZip"))
		{
			if (setting.e())
			{
				return altMerchantZip.o();
			}
			altMerchantZip.k(setting.x());
			return "";
		}
		if (setting.E("AltMerchantEmail"))
		{
			if (setting.e())
			{
				return altMerchantEmail.o();
			}
			altMerchantEmail.k(setting.x());
			return "";
		}
		if (setting.E("CardType"))
		{
			if (setting.e())
			{
				return cardType.ToString() ?? "";
			}
			cardType = setting.q();
			return "";
		}
		// GetTransArmorToken has no read or write form: any access calls q with the card's g(),
		// its number and false, then returns empty.
		if (setting.E("GetTransArmorToken"))
		{
			q(dbn.g(), dbn.C(), false);
			return "";
		}
		if (setting.E("TransArmorTokenType"))
		{
			if (setting.e())
			{
				return transArmorTokenType.o();
			}
			transArmorTokenType.k(setting.x());
			return "";
		}
		if (setting.E("ACI"))
		{
			if (setting.e())
			{
				return aci.o();
			}
			aci.k(setting.x());
			return "";
		}
		if (setting.E("POSConditionCode"))
		{
			if (setting.e())
			{
				return posConditionCode.o();
			}
			posConditionCode.k(setting.x());
			return "";
		}
		if (setting.E("POSID"))
		{
			if (setting.e())
			{
				return posId.o();
			}
			posId.k(setting.x());
			return "";
		}
		if (setting.E("TerminalEntryCapability"))
		{
			if (setting.e())
			{
				return Rk();
			}
			Qx(setting.x());
			return "";
		}
		if (setting.E("TerminalLocationIndicator"))
		{
			if (setting.e())
			{
				return terminalLocationIndicator.o();
			}
			terminalLocationIndicator.k(setting.x());
			return "";
		}
		if (setting.E("TerminalCardCapability"))
		{
			if (setting.e())
			{
				return RS().ToString() ?? "";
			}
			E(setting.q());
			return "";
		}
		if (setting.E("DeviceTypeIndicator"))
		{
			if (setting.e())
			{
				return deviceTypeIndicator.o();
			}
			QF(setting.x());
			return "";
		}
		// AuthSource is read-only; a write leaves this branch and reaches base.j at the end.
		if (setting.E("AuthSource"))
		{
			if (setting.e())
			{
				return authSource.o();
			}
		}
		else
		{
			if (setting.E("TerminalTaxCapability"))
			{
				if (setting.e())
				{
					return terminalTaxCapability.ToString() ?? "";
				}
				terminalTaxCapability = setting.q();
				return "";
			}
			// Reads come from base.n.s(), while writes store the token locally and also pass it to
			// base.n.w.
			if (setting.E("TransArmorToken"))
			{
				if (setting.e())
				{
					return base.n.s();
				}
				transArmorToken.k(setting.x());
				base.n.w(transArmorToken.o());
				return "";
			}
			if (setting.E("BillPaymentType"))
			{
				if (setting.e())
				{
					return billPaymentType.ToString() ?? "";
				}
				QE(setting.q());
				return "";
			}
			if (setting.E("InstallmentType"))
			{
				if (setting.e())
				{
					return installmentType.ToString() ?? "";
				}
				QM(setting.q());
				return "";
			}
			if (setting.E("VoiceApprovalCode"))
			{
				if (setting.e())
				{
					return voiceApprovalCode.o();
				}
				Qo(setting.x());
				return "";
			}
			// RequestPayload is read-only: it copies ((Za)this).o into requestPayload, runs SS to
			// turn the five XML entities back into characters and returns the result. A write
			// falls through to base.j.
			if (setting.E("RequestPayload"))
			{
				if (setting.e())
				{
					requestPayload.k(((Za)this).o.F(), ((Za)this).o.i());
					SS(requestPayload);
					return requestPayload.u();
				}
			}
			else
			{
				if (setting.E("CardInputMode"))
				{
					if (setting.e())
					{
						return Rp();
					}
					s(setting.F());
					return "";
				}
				if (setting.E("TerminalPinCapability"))
				{
					if (setting.e())
					{
						return Rf();
					}
					p(setting.F());
					return "";
				}
				if (setting.E("LocalTransactionDate"))
				{
					if (setting.e())
					{
						return Rm();
					}
					T(setting.F());
					return "";
				}
				if (setting.E("UTCTransactionDate"))
				{
					if (setting.e())
					{
						return Rl();
					}
					F(setting.F());
					return "";
				}
				if (setting.E("SupportPINLessDebit"))
				{
					if (setting.e())
					{
						return supportPinlessDebit.ToString() ?? "";
					}
					supportPinlessDebit = setting.g();
					return "";
				}
				if (setting.E("IsOnlineRefund"))
				{
					if (setting.e())
					{
						return isOnlineRefund.ToString() ?? "";
					}
					isOnlineRefund = setting.g();
					return "";
				}
				if (setting.E("AuthIndicator"))
				{
					if (setting.e())
					{
						return authIndicator.ToString() ?? "";
					}
					Qr(setting.q());
					return "";
				}
				if (setting.E("TransactionInitiation"))
				{
					if (setting.e())
					{
						return transactionInitiation.ToString() ?? "";
					}
					QI(setting.q());
					return "";
				}
				if (setting.E("IsCOFScheduled"))
				{
					if (setting.e())
					{
						return isCofScheduled.ToString() ?? "";
					}
					isCofScheduled = setting.g();
					return "";
				}
				if (setting.E("IsDeferredAuth"))
				{
					if (setting.e())
					{
						return isDeferredAuth.ToString() ?? "";
					}
					isDeferredAuth = setting.g();
					return "";
				}
				if (setting.E("MITTransactionId"))
				{
					if (setting.e())
					{
						return mitTransactionId.o();
					}
					mitTransactionId.k(setting.x());
					return "";
				}
				if (setting.E("StoredCredentialIndicator"))
				{
					if (setting.e())
					{
						return Ro();
					}
					Qn(setting.F());
					return "";
				}
				if (setting.E("CITMITFrameIndicator"))
				{
					if (setting.e())
					{
						return Rq();
					}
					Qb(setting.F());
					return "";
				}
				if (setting.E("TotalAuthorizedAmount"))
				{
					if (setting.e())
					{
						return J();
					}
					Qw(setting.F());
					return "";
				}
			}
		}
		return base.j(setting);
	}

	public override int Dr(FieldList payload)
	{
		return 0;
	}

	/// <summary>
	/// Checks run in order and the first failure throws ru 593, so a request missing both a
	/// reference number and a STAN reports only the reference number. When every check passes,
	/// base.Sf() runs last.
	/// </summary>
	public override int Sf()
	{
		if (base.SS() == 1 || base.SS() == 2 || base.SS() == 4 || base.SS() == 5 || base.SS() == 6)
		{
			// In industries 1, 2, 4, 5 and 6, a Void (U 7, reversal type 0) accepts only
			// Authorization, Sale and Refund originals.
			if (U == 7 && reversalType == 0 && reversalTransactionType != 0 && reversalTransactionType != 3 && reversalTransactionType != 2)
			{
				throw new ru(593, "Unsupported ReversalTransactionType.");
			}
		}
		// Every request kind except FileDownload and HostTotals needs a reference number.
		if (U != 17 && U != 18 && referenceNumber.J() <= 0)
		{
			throw new ru(593, "ReferenceNumber must be specified.");
		}
		// Prepaid is exempt; for other payment types, manually entered card data (dbn.n()) must
		// include a card number.
		if (!paymentType.i("Prepaid") && dbn.n() && q(dbn.C()) <= 0)
		{
			throw new ru(593, "Card number must be specified.");
		}
		// stan.C() must be between 1 and 999999, so a STAN of "0" fails while "1" passes.
		if (stan.C() < 1 || stan.C() > 999999)
		{
			throw new ru(593, "STAN must between 000001 to 999999.");
		}
		if (U == 18 && q(hostTotalsPassword.o()) == 0)
		{
			throw new ru(593, "Password must be specified in Host Totals requests.");
		}
		if (U == 4 && vm() == 3 && q(o()) <= 0 && q(A()) <= 0)
		{
			throw new ru(593, "For American Express Verification transactions either customer zip or customer address is required.");
		}
		// Completions need all five original-transaction values and the first authorization amount
		// in transactionDetails, normally supplied by St.
		if (U == 2)
		{
			if (q(transactionDetails.i()) <= 0 || q(transactionDetails.A()) <= 0 || q(transactionDetails.E()) <= 0 || q(transactionDetails.J()) <= 0 || q(transactionDetails.p()) <= 0)
			{
				throw new ru(593, "The OrigRespCode, OrigAuthID, OrigSTAN, OrigTranDateTime and OrigLocalDateTime must be specified.");
			}
			if (q(transactionDetails.T()) <= 0)
			{
				throw new ru(593, "The additional amount must be specified.");
			}
		}
		else if (U == 7)
		{
			if (q(transactionDetails.i()) <= 0 || q(transactionDetails.A()) <= 0 || q(transactionDetails.E()) <= 0)
			{
				throw new ru(593, "The OrigSTAN, OrigTranDateTime and OrigLocalDateTime must be specified.");
			}
			// Timeout reversals are the only kind allowed without the original response code.
			if (reversalType != 1 && q(transactionDetails.p()) <= 0)
			{
				throw new ru(593, "The OrigRespCode must be specified.");
			}
		}
		if (dbn.n() && dbn.d() == 1 && q(dbn.i()) == 0)
		{
			throw new ru(593, "CVVData must be specified.");
		}
		// Balance inquiries, verifications, FileDownload and HostTotals may go without an amount;
		// every other kind needs a non-zero transactionAmount.C().
		if (U != 6 && U != 4 && U != 17 && U != 18 && transactionAmount.C() == 0)
		{
			throw new ru(593, "TransactionAmount must be specified.");
		}
		// An empty currency passes, because d() then supplies "840"; a set currency must be 3
		// characters long and accepted by cwf.s.
		if (currencyCode.J() != 0 && currencyCode.J() != 3 && !cwf.s(currencyCode.o()))
		{
			throw new ru(593, "CurrencyCode must be three digits in length.");
		}
		if (U == 4 && transactionAmount.C() > 0)
		{
			throw new ru(593, "VerifyCard transactions require a TransactionAmount of 0.");
		}
		// Cash back uses implied-decimal units, so 10000 is the $100.00 in the message; the limit
		// applies to brand 4 only.
		if (vm() == 4 && cashBack.C() > 10000)
		{
			throw new ru(593, "The Cashback amount for Discover cannot be greater than $100.00.");
		}
		if (kk() && transArmorToken.J() <= 0)
		{
			throw new ru(593, "The TransArmorToken must be specified.");
		}
		// Credential-on-file and incremental (ACI "I") requests must say who initiated them.
		if (transactionInitiation == 0 && (authIndicator == 4 || aci.x("I")))
		{
			throw new ru(593, "TransactionInitiation must be specified when AuthIndicator is 'Credential on File' or ACI is 'I' (Incremental Authorization).");
		}
		if (q(Ro()) <= 0 && authIndicator == 4)
		{
			throw new ru(593, "StoredCredentialIndicator must be specified when AuthIndicator is 'Credential on File'.");
		}
		return base.Sf();
	}

	/// <summary>
	/// Writes the CommonGrp straight into request, so it appears even when most fields are empty.
	/// HostTotals (18) leaves out the payment type and most terminal fields, and 16 leaves out the
	/// reference, terminal and currency fields.
	/// </summary>
	protected internal virtual void Dj(BitPad request)
	{
		request.p("<CommonGrp>");
		if (U != 18)
		{
			cwf.J(request, "PymtType", RH());
		}
		if (U == 7)
		{
			cwf.J(request, "ReversalInd", vZ());
		}
		cwf.J(request, "TxnType", SG());
		cwf.J(request, "LocalDateTime", Rm());
		cwf.J(request, "TrnmsnDateTime", Rl());
		cwf.J(request, "STAN", B());
		if (U != 16 && U != 18)
		{
			cwf.J(request, "RefNum", RB());
			cwf.J(request, "OrderNum", orderNumber.o());
		}
		cwf.J(request, "TPPID", RY());
		cwf.J(request, "TermID", s());
		cwf.J(request, "MerchID", base.w());
		if (paymentType.i("Prepaid"))
		{
			cwf.J(request, "AltMerchID", RE());
		}
		if (U != 16 && U != 18)
		{
			cwf.J(request, "MerchCatCode", merchantCategoryCode.o());
			// An explicit POS entry mode wins; otherwise vu derives one from the card input mode,
			// the EMV data and credential use.
			cwf.J(request, "POSEntryMode", (q(posEntryMode.o()) > 0) ? Rw() : vu());
			cwf.J(request, "POSCondCode", vJ());
			cwf.J(request, "TermCatCode", vd());
			cwf.J(request, "TermEntryCapablt", Rk());
			// Balance inquiries and verifications always send "000", whatever amount is stored.
			cwf.J(request, "TxnAmt", (U == 6 || U == 4) ? "000" : Y());
		}
		if (U != 16)
		{
			cwf.J(request, "TxnCrncy", d());
			if (U != 18)
			{
				cwf.J(request, "TermLocInd", vG());
				cwf.Q(request, "CardCaptCap", RS());
			}
		}
		cwf.J(request, "GroupID", i());
		// For these request kinds, POSID is sent unless the POS condition code from vJ is "04",
		// "08" or "59".
		if (U == 1 || U == 2 || U == 3 || U == 5 || U == 7 || U == 19)
		{
			string conditionCode = vJ();
			if (B(conditionCode, "04") != 0 && B(conditionCode, "08") != 0 && B(conditionCode, "59") != 0)
			{
				cwf.J(request, "POSID", posId.o());
			}
		}
		// SettleInd appears when settlement mode is 1, or for PIN-less debit authorizations on the
		// credit payment type.
		if (settlementMode == 1 || (supportPinlessDebit && paymentType.i("Credit") && U == 1))
		{
			cwf.J(request, "SettleInd", vY());
		}
		// PIN-less debit flag for credit authorizations, sales, refunds and reversals, except
		// reversals of completions and partial reversals.
		if (supportPinlessDebit && paymentType.i("Credit") && (U == 1 || U == 3 || U == 5 || (U == 7 && reversalTransactionType != 1 && reversalType != 3)))
		{
			cwf.J(request, "PLPOSDebitFlg", "1");
		}
		if (transactionInitiation != 0 && U != 16)
		{
			cwf.J(request, "TranInit", GetTransactionInitiationText());
		}
		// An online refund is a refund, a timeout reversal of a refund or a void of a refund, and
		// only with isOnlineRefund set on credit.
		bool onlineRefund = isOnlineRefund && paymentType.i("Credit") && (U == 5 || (kS() && reversalTransactionType == 2) || (U == 7 && reversalType == 0 && reversalTransactionType == 2));
		if (onlineRefund)
		{
			cwf.J(request, "RefundType", "Online");
		}
		// Deferred authorization is flagged only on authorizations and sales whose brand from vm
		// is 1 or 7.
		bool deferredAuth = isDeferredAuth && (U == 1 || U == 3) && (vm() == 1 || vm() == 7);
		if (deferredAuth)
		{
			cwf.J(request, "DfrdAuthInd", "Yes");
		}
		request.p("</CommonGrp>");
	}

	/// <summary>
	/// Builds the alternate merchant group in its own buffer and adds it through F, which drops it
	/// when nothing was written between the tags. Balance inquiries and verifications leave out
	/// MerchCnty.
	/// </summary>
	protected internal virtual void QT(BitPad request)
	{
		BitPad group = new BitPad();
		if (U == 1 || U == 2 || U == 19 || U == 3 || U == 5 || U == 7 || U == 6 || U == 4)
		{
			group.k("<AltMerchNameAndAddrGrp>");
			cwf.J(group, "MerchName", altMerchant.s());
			cwf.J(group, "MerchAddr", altMerchant.V());
			cwf.J(group, "MerchCity", altMerchant.u());
			cwf.J(group, "MerchState", altMerchant.A());
			if (U != 6 && U != 4)
			{
				cwf.J(group, "MerchCnty", altMerchant.p());
			}
			cwf.J(group, "MerchPostalCode", altMerchant.Q());
			cwf.J(group, "MerchCtry", altMerchant.C());
			cwf.J(group, "MerchEmail", altMerchant.h());
			group.p("</AltMerchNameAndAddrGrp>");
			F(request, group, "<AltMerchNameAndAddrGrp>");
		}
	}

	/// <summary>
	/// The card group is built separately and added through F, so a request with no card fields and
	/// a non-credit payment type adds nothing.
	/// </summary>
	protected internal virtual void QG(BitPad request)
	{
		BitPad group = new BitPad();
		group.p("<CardGrp>");
		BitPad track = new BitPad();
		// Raw card data is sent unless the security level is 1, or 2 with a token already set;
		// LH() on transactionDetails forces the raw path either way.
		if (!(base.n.w() == 1 || (base.n.w() == 2 && transArmorToken.J() > 0)) || transactionDetails.LH())
		{
			if (dbn.u() && paymentType.i("EBT"))
			{
				throw new ru(593, "Cannot use Track1.");
			}
			if (dbn.s() && U == 19)
			{
				throw new ru(593, "Cannot use Track2 data on EBT VoucherClear transactions.");
			}
			// For completions and reversals of non-manual cards with track data, dbn.h() runs
			// first; these two kinds always take the account-number branch below.
			if ((U == 2 || U == 7) && !dbn.n() && q(dbn.p()) > 0)
			{
				dbn.h();
			}
			if (dbn.n() || U == 2 || U == 7)
			{
				if (!kk())
				{
					// kk() leaves out the account number when a token is in use, and an account
					// number taken from EMV tag "5A" wins over the card's.
					cwf.J(group, "AcctNum", (emvAccountNumber.J() > 0) ? emvAccountNumber.o() : dbn.C());
				}
				cwf.J(group, "CardExpiryDate", dbn.R());
			}
			else if (dbn.u())
			{
				track.N();
				// Track data passes through L, which hands each of ';', '%', '*' and '?' to qn
				// before the value is written.
				L(dbn.p(), track);
				cwf.J(group, "Track1Data", track.o());
			}
			else if (dbn.s())
			{
				// Track2 from EMV tag "57" is used in preference to the card's own track, copied
				// in through qy.
				if (emvTrack2.J() > 0)
				{
					track.qy(emvTrack2);
				}
				else
				{
					track.N();
					L(dbn.p(), track);
				}
				cwf.J(group, "Track2Data", track.o());
			}
		}
		else if (base.n.w() != 2)
		{
			// Reached only with security level 1 and LH() false, so only the expiry date is sent,
			// and only when a card number exists.
			if (q(dbn.C()) > 0)
			{
				cwf.J(group, "CardExpiryDate", dbn.R());
			}
		}
		if (paymentType.i("Credit"))
		{
			BitPad cardTypeName = new BitPad();
			if (q(transactionDetails.LE()) > 0)
			{
				cardTypeName.k(transactionDetails.LE());
			}
			else
			{
				cardTypeName.k(kE());
			}
			cwf.J(group, "CardType", cardTypeName.o());
			// The original AVS and CVV result codes are echoed only for completions and timeout
			// reversals of completions.
			if (q(transactionDetails.R()) > 0 && (U == 2 || (U == 7 && reversalTransactionType == 1 && reversalType == 1)))
			{
				cwf.J(group, "AVSResultCode", transactionDetails.R());
			}
			if (U == 1 || U == 3 || U == 4 || U == 6)
			{
				// CVV fields are sent only when dbn.d() is non-zero, so the "Ntprvd" text that
				// GetCvvIndicator gives for 0 is not written here.
				if (dbn.d() != 0)
				{
					cwf.J(group, "CCVInd", GetCvvIndicator());
					cwf.J(group, "CCVData", dbn.i());
				}
			}
			if (q(transactionDetails.LW()) > 0 && (U == 2 || (U == 7 && reversalTransactionType == 1 && reversalType == 1)))
			{
				cwf.J(group, "CCVResultCode", transactionDetails.LW());
			}
		}
		group.p("</CardGrp>");
		F(request, group, "<CardGrp>");
	}

	/// <summary>
	/// Collects additional-amount groups. Unlike the other builders, the result is added through
	/// request.L directly rather than through F.
	/// </summary>
	protected internal void QK(BitPad request)
	{
		BitPad group = new BitPad();
		// For completions, voids, partial reversals, timeout reversals of completions and
		// incremental requests, the first authorization amount from transactionDetails goes out as
		// FirstAuthAmt. TotalAuthAmt then uses J() on incremental requests when it is set, and
		// otherwise repeats that amount, so a completion with a first amount of 5000 sends both
		// entries with 5000.
		if (U == 2 || (U == 7 && (reversalType == 3 || reversalType == 0)) || (U == 7 && reversalType == 1 && reversalTransactionType == 1) || aci.x("I"))
		{
			if (q(transactionDetails.T()) > 0)
			{
				group.p("<AddtlAmtGrp>");
				cwf.J(group, "AddAmt", transactionDetails.T());
				cwf.J(group, "AddAmtCrncy", d());
				cwf.J(group, "AddAmtType", "FirstAuthAmt");
				group.p("</AddtlAmtGrp>");
			}
			if (aci.x("I") && q(J()) > 0)
			{
				group.p("<AddtlAmtGrp>");
				cwf.J(group, "AddAmt", J());
				cwf.J(group, "AddAmtCrncy", d());
				cwf.J(group, "AddAmtType", "TotalAuthAmt");
				group.p("</AddtlAmtGrp>");
			}
			else if (q(transactionDetails.T()) > 0)
			{
				group.p("<AddtlAmtGrp>");
				cwf.J(group, "AddAmt", transactionDetails.T());
				cwf.J(group, "AddAmtCrncy", d());
				cwf.J(group, "AddAmtType", "TotalAuthAmt");
				group.p("</AddtlAmtGrp>");
			}
		}
		if (U == 2 || U == 1 || U == 3 || (U == 7 && reversalType == 1 && reversalTransactionType != 2))
		{
			if (cashBack.J() > 0 && cashBack.C() > 0)
			{
				// For brand 4 on credit, cash back above the transaction amount throws: 2000 cash
				// back on a 1500 amount fails here even though Sf's 10000 cap passed.
				if (vm() == 4 && paymentType.x("Credit") && cashBack.C() > transactionAmount.C())
				{
					throw new ru(593, "The Cashback amount for Discover must be less than the purchase amount.");
				}
				group.p("<AddtlAmtGrp>");
				cwf.J(group, "AddAmt", cashBack.o());
				cwf.J(group, "AddAmtCrncy", d());
				cwf.J(group, "AddAmtType", "Cashback");
				group.p("</AddtlAmtGrp>");
			}
		}
		if (U == 1 || U == 3 || U == 13 || U == 14 || U == 19 || (kS() && reversalTransactionType != 2 && reversalTransactionType != 1))
		{
			// Partial approval capability goes out as "1" or "0" from base.o(), and is left out
			// for healthcare.
			if (!isHealthcare && kE() != "UnionPay")
			{
				group.p("<AddtlAmtGrp>");
				cwf.J(group, "PartAuthrztnApprvlCapablt", base.o() ? "1" : "0");
				group.p("</AddtlAmtGrp>");
			}
		}
		request.L(group.o(), group.J());
	}

	/// <summary>
	/// TAGrp is written only at security levels 1 and 2, the two levels that GetSecurityLevel
	/// names.
	/// </summary>
	protected internal virtual void QH(BitPad request)
	{
		if (base.n.w() == 1 || base.n.w() == 2)
		{
			request.p("<TAGrp>");
			cwf.J(request, "SctyLvl", GetSecurityLevel());
			// RSA fields are added at level 1 only, never for completions, and for reversals only
			// in timeout reversals of something other than a completion.
			if (base.n.w() == 1 && U != 2)
			{
				if (U != 7 || (reversalType == 1 && reversalTransactionType != 1))
				{
					// A missing key id throws before any encryption work starts.
					if (q(base.n.n()) <= 0)
					{
						throw new ru(593, "Missing TransArmorKeyId required for TransArmor encryption.");
					}
					FieldList encryptedBlock = new FieldList();
					FieldList encryptTarget = new FieldList();
					// Timeout reversals reuse the encrypted block and target that the original
					// request saved in transactionDetails instead of building them again. The else
					// branch builds them through Y and saves them with ht and hd; Dm sets both
					// back to empty after it parses a reply.
					if (kS() && reversalTransactionType != 1)
					{
						encryptedBlock.V(transactionDetails.ip());
						encryptTarget.V(transactionDetails.iY());
					}
					else
					{
						Y(encryptedBlock, encryptTarget);
						transactionDetails.ht(encryptedBlock.u());
						transactionDetails.hd(encryptTarget.u());
					}
					cwf.J(request, "EncrptType", "RSA");
					cwf.J(request, "EncrptTrgt", encryptTarget.u());
					cwf.J(request, "KeyID", base.n.n());
					cwf.J(request, "EncrptBlock", encryptedBlock.u());
				}
			}
			cwf.J(request, "TknType", transArmorTokenType.o());
			cwf.J(request, "Tkn", transArmorToken.o());
			request.p("</TAGrp>");
		}
	}

	/// <summary>
	/// Token request id group for tokenized completions and non-timeout reversals, written only
	/// when Rn() is non-empty.
	/// </summary>
	protected internal virtual void Qa(BitPad request)
	{
		if ((base.n.w() == 1 || base.n.w() == 2) && (U == 2 || (U == 7 && reversalType != 1)))
		{
			if (q(Rn()) > 0)
			{
				request.p("<TknGrp>");
				cwf.J(request, "TknReqID", Rn());
				request.p("</TknGrp>");
			}
		}
	}

	/// <summary>
	/// Brand group for vm() of 1 or 7, added through F, so an empty group is dropped.
	/// </summary>
	protected internal virtual void SW(BitPad request)
	{
		BitPad group = new BitPad();
		if (vm() == 1 || vm() == 7)
		{
			group.k("<VisaGrp>");
			// ACI defaults to "Y" for authorizations, sales and timeout reversals of an
			// authorization or sale; completions and other reversals send the stored ACI, even
			// when it is empty.
			if (U == 1 || U == 3 || (reversalType == 1 && (reversalTransactionType == 0 || reversalTransactionType == 3)))
			{
				cwf.J(group, "ACI", (aci.J() > 0) ? aci.o() : "Y");
			}
			else if (U == 2 || U == 7)
			{
				cwf.J(group, "ACI", aci.o());
			}
			if (U == 1 || U == 3 || U == 2 || U == 5 || U == 7)
			{
				cwf.J(group, "MrktSpecificDataInd", GetMarketSpecificData());
			}
			if (U == 2 || (U == 7 && reversalType == 1 && reversalTransactionType == 1))
			{
				cwf.J(group, "CardLevelResult", transactionDetails.iu());
			}
			// The original TransID goes out for completions, reversals and incremental requests.
			// Otherwise mitTransactionId is sent for a subsequent, non-scheduled
			// credential-on-file request with initiation type 1.
			if (U == 2 || U == 7 || aci.x("I"))
			{
				cwf.J(group, "TransID", transactionDetails.n());
			}
			else if (F(storedCredentialIndicator.o(), "S") == 0 && !isCofScheduled && authIndicator == 4 && transactionInitiation == 1 && q(mitTransactionId.o()) > 0)
			{
				cwf.J(group, "TransID", mitTransactionId.o());
			}
			if (U == 4 || U == 6)
			{
				BitPad identifier = new BitPad();
				// Both loops stop at the first empty identifier, so identifiers after an empty
				// slot are not sent.
				for (int index = 0; index < visaIdentifiers.j() && q(visaIdentifiers.o(index)) > 0; index++)
				{
					identifier.k(visaIdentifiers.o(index));
					identifier.E(0, identifier.J() - 12);
					cwf.J(group, "VisaBID", identifier.o());
				}
				for (int index = 0; index < visaIdentifiers.j() && q(visaIdentifiers.o(index)) > 0; index++)
				{
					identifier.k(visaIdentifiers.o(index));
					cwf.J(group, "VisaAUAR", identifier.qc(identifier.J() - 12));
				}
			}
			if (U == 1 || U == 3 || (kS() && (reversalTransactionType == 0 || reversalTransactionType == 3)))
			{
				// Tax capability is range-checked only here, in industries 1, 2 and 5. The
				// TerminalTaxCapability setting stores any int, so a stored 2 throws only when
				// this group is built.
				if (terminalTaxCapability != -1 && (base.SS() == 1 || base.SS() == 2 || base.SS() == 5))
				{
					if (terminalTaxCapability != 0 && terminalTaxCapability != 1)
					{
						throw new ru(593, "Invalid Tax Amount Capability.");
					}
					cwf.Q(group, "TaxAmtCapablt", terminalTaxCapability);
				}
			}
			if (U == 1 || U == 3 || (kS() && (reversalTransactionType == 0 || reversalTransactionType == 3)))
			{
				if (base.SS() == 4 || base.SS() == 5)
				{
					cwf.J(group, "CheckoutInd", "Y");
				}
			}
			if (authIndicator != 0)
			{
				cwf.J(group, "VisaAuthInd", GetAuthIndicatorText());
			}
			if (q(Ro()) > 0)
			{
				cwf.J(group, "StoredCredInd", GetStoredCredentialText());
			}
			// Side effect: bill payment types 2 and 3 turn isCofScheduled on for
			// credential-on-file, and the flag stays on for later requests until z, St or the
			// IsCOFScheduled setting changes it.
			if (authIndicator == 4)
			{
				if (billPaymentType == 2 || billPaymentType == 3)
				{
					isCofScheduled = true;
				}
			}
			cwf.J(group, "CofSchedInd", GetCofScheduledText());
			group.p("</VisaGrp>");
			F(request, group, "<VisaGrp>");
		}
	}

	/// <summary>
	/// Brand group for vm() of 2 or 8; the industry code from base.SS() also decides whether
	/// DevTypeInd, MCACI and MCAddData appear.
	/// </summary>
	protected internal void QC(BitPad request)
	{
		BitPad group = new BitPad();
		if (vm() == 2 || vm() == 8)
		{
			group.k("<MCGrp>");
			if (U == 1 || U == 3 || U == 2 || (U == 7 && reversalTransactionType != 2))
			{
				cwf.J(group, "BanknetData", transactionDetails.n());
			}
			if (U == 1 || U == 3 || U == 2 || U == 5 || U == 7)
			{
				cwf.J(group, "MCMSDI", GetMarketSpecificData());
			}
			if (U == 2 || (U == 7 && reversalTransactionType == 1))
			{
				cwf.J(group, "CCVErrorCode", transactionDetails.iS());
				cwf.J(group, "POSEntryModeChg", transactionDetails.iR());
			}
			if (base.SS() != 4 && base.SS() != 6 && (U == 1 || U == 2 || U == 3 || U == 4 || U == 5 || U == 6 || U == 7))
			{
				cwf.J(group, "DevTypeInd", deviceTypeIndicator.o());
			}
			if (base.SS() != 2 && base.SS() != 3 && (U == 1 || U == 3 || U == 2 || (U == 7 && reversalTransactionType != 2)))
			{
				cwf.J(group, "MCACI", aci.o());
			}
			if (base.SS() == 5 && (U == 1 || U == 3 || U == 2 || (U == 7 && reversalTransactionType != 2)))
			{
				// Incremental requests send a fixed all-zero MCAddData, except in voids; all
				// others send the value held in transactionDetails.
				if (aci.x("I") && (U != 7 || reversalType != 0))
				{
					cwf.J(group, "MCAddData", "0000000000000");
				}
				else
				{
					cwf.J(group, "MCAddData", transactionDetails.iz());
				}
			}
			if (paymentType.i("Credit") && (U == 1 || U == 3 || U == 7))
			{
				// FinAuthInd rules on credit: it is mandatory for authorizations, sales and
				// reversals of them, may not be "1" for partial reversals, and is cleared for
				// timeout reversals of refunds and completions. The clearing changes
				// authorizationIndicator itself, so later requests on this object start without
				// it.
				if (q(authorizationIndicator.o()) == 0)
				{
					if (U == 1 || U == 3 || (U == 7 && (reversalTransactionType == 0 || reversalTransactionType == 3)))
					{
						throw new ru(593, "Missing mandatory AuthorizationIndicator field.");
					}
				}
				if (U == 7 && reversalType == 3)
				{
					if (B(authorizationIndicator.o(), "1") == 0)
					{
						throw new ru(593, "You cannot perform Partial Reversals when AuthorizationIndicator is 1.");
					}
				}
				if (U == 7 && reversalType == 1 && (reversalTransactionType == 2 || reversalTransactionType == 1))
				{
					authorizationIndicator.N();
				}
				cwf.J(group, "FinAuthInd", authorizationIndicator.o());
			}
			if (U == 1 || U == 2 || U == 3 || U == 4 || U == 5 || U == 7)
			{
				cwf.J(group, "MCAuthInd", GetAuthIndicatorText());
				cwf.J(group, "StoredCredenInd", GetStoredCredentialText());
				cwf.J(group, "CofSchdInd", GetCofScheduledText());
			}
			if (U == 1 || U == 2 || U == 3 || U == 4 || U == 5 || U == 6 || U == 7)
			{
				cwf.J(group, "CITMITFrameInd", Rq());
			}
			group.p("</MCGrp>");
			F(request, group, "<MCGrp>");
		}
	}

	/// <summary>
	/// Brand group for vm() of 4, 9, 6 or 5. Original transaction data is echoed only in
	/// completions and reversals, and DiscNRID follows the same choice as TransID in SW.
	/// </summary>
	protected internal void QZ(BitPad request)
	{
		int cardBrand = vm();
		if (cardBrand == 4 || cardBrand == 9 || cardBrand == 6 || cardBrand == 5)
		{
			BitPad group = new BitPad();
			group.k("<DSGrp>");
			if (U == 2 || U == 7)
			{
				cwf.J(group, "DiscProcCode", transactionDetails.F());
				cwf.J(group, "DiscPOSEntry", transactionDetails.LY());
				cwf.J(group, "DiscRespCode", transactionDetails.C());
				cwf.J(group, "DiscPOSData", transactionDetails.pJ());
				cwf.J(group, "DiscTransQualifier", transactionDetails.V());
			}
			if (U == 2 || U == 7 || aci.x("I"))
			{
				cwf.J(group, "DiscNRID", transactionDetails.n());
			}
			else if (F(storedCredentialIndicator.o(), "S") == 0 && !isCofScheduled && authIndicator == 4 && transactionInitiation == 1 && q(mitTransactionId.o()) > 0)
			{
				cwf.J(group, "DiscNRID", mitTransactionId.o());
			}
			if (authIndicator == 4)
			{
				cwf.J(group, "DiscAuthInd", GetAuthIndicatorText());
			}
			// DiscACI only for authorizations, completions and reversals that have an ACI set.
			if (aci.J() > 0)
			{
				if (U == 1 || U == 2 || U == 7)
				{
					cwf.J(group, "DiscACI", aci.o());
				}
			}
			if (q(Ro()) > 0)
			{
				cwf.J(group, "StoredCrdnInd", GetStoredCredentialText());
			}
			cwf.J(group, "CofSchInd", GetCofScheduledText());
			group.p("</DSGrp>");
			F(request, group, "<DSGrp>");
		}
	}

	/// <summary>
	/// Brand group for vm() of 3, echoing the original POS data and transaction id only for
	/// completions and voids.
	/// </summary>
	protected internal void lx(BitPad request)
	{
		if (vm() == 3)
		{
			BitPad group = new BitPad();
			group.k("<AmexGrp>");
			if (U == 2 || (U == 7 && reversalType == 0))
			{
				cwf.J(group, "AmExPOSData", transactionDetails.pJ());
				cwf.J(group, "AmExTranID", transactionDetails.n());
			}
			if (authIndicator == 4)
			{
				cwf.J(group, "AmexAuthInd", GetAuthIndicatorText());
			}
			if (q(Ro()) > 0)
			{
				cwf.J(group, "StoredCrdInd", GetStoredCredentialText());
			}
			group.p("</AmexGrp>");
			F(request, group, "<AmexGrp>");
		}
	}

	/// <summary>
	/// Level 2 purchase-card group for completions, sales and timeout reversals of completions or
	/// sales, for brands 1, 2 and 3; qq() of 0 skips it. Brand 3 always gets tax amount, order
	/// number, destination postal code and product description, while brands 1 and 2 need qq() of 2
	/// for the tax amount and order number.
	/// </summary>
	protected internal void lQ(BitPad request)
	{
		int cardBrand = vm();
		if ((U == 2 || U == 3 || (reversalType == 1 && (reversalTransactionType == 1 || reversalTransactionType == 3))) && (cardBrand == 1 || cardBrand == 2 || cardBrand == 3))
		{
			if (purchaseCardData.qq() == 0)
			{
				return;
			}
			BitPad group = new BitPad();
			group.p("<PurchCardlvl2Grp>");
			if (purchaseCardData.qq() == 2 || cardBrand == 3)
			{
				cwf.J(group, "TaxAmt", purchaseCardData.qp());
			}
			cwf.Q(group, "TaxInd", purchaseCardData.qw());
			cwf.J(group, "PurchIdfr", purchaseCardData.F());
			if (((cardBrand == 1 || cardBrand == 2) && purchaseCardData.qq() == 2) || cardBrand == 3)
			{
				cwf.J(group, "PCOrderNum", purchaseCardData.p());
			}
			if (cardBrand == 3)
			{
				cwf.J(group, "DestPostalCode", purchaseCardData.o());
			}
			else if (cardBrand == 2)
			{
				cwf.J(group, "MerchTaxID", purchaseCardData.x());
			}
			if (cardBrand == 3)
			{
				cwf.J(group, "ProdDesc", purchaseCardData.i());
			}
			group.p("</PurchCardlvl2Grp>");
			F(request, group, "<PurchCardlvl2Grp>");
		}
	}

	/// <summary>
	/// Customer AVS data for these request kinds when an address or postal code is present, never
	/// for incremental requests.
	/// </summary>
	protected internal void ll(BitPad request)
	{
		if (U == 1 || U == 2 || U == 3 || U == 4 || U == 6 || (U == 7 && reversalTransactionType != 2 && reversalType == 1))
		{
			if ((q(o()) > 0 || q(A()) > 0) && !aci.x("I"))
			{
				request.p("<CustInfoGrp>");
				cwf.J(request, "AVSBillingAddr", o());
				cwf.J(request, "AVSBillingPostalCode", A());
				request.p("</CustInfoGrp>");
			}
		}
	}

	/// <summary>
	/// Original authorization group, dropped by F when empty. OrigAuthID is left out for timeout
	/// reversals, and OrigSTAN is also sent on incremental authorizations.
	/// </summary>
	protected internal virtual void Sb(BitPad request)
	{
		BitPad group = new BitPad();
		group.p("<OrigAuthGrp>");
		if (U == 2 || U == 16 || U == 7)
		{
			if (reversalType != 1)
			{
				cwf.J(group, "OrigAuthID", transactionDetails.J());
			}
			cwf.J(group, "OrigLocalDateTime", transactionDetails.i());
			cwf.J(group, "OrigTranDateTime", transactionDetails.A());
		}
		if (U == 2 || U == 16 || U == 7 || (U == 1 && aci.x("I")))
		{
			cwf.J(group, "OrigSTAN", transactionDetails.E());
		}
		if (U == 2 || U == 7)
		{
			cwf.J(group, "OrigRespCode", transactionDetails.p());
			cwf.J(group, "OrigAthNtwkID", transactionDetails.pO());
		}
		group.p("</OrigAuthGrp>");
		F(request, group, "<OrigAuthGrp>");
	}

	/// <summary>
	/// Bill payment group for authorizations, completions, sales, refunds and non-partial reversals
	/// outside industry 5; the installment type is added only for brands 4, 5 and 6.
	/// </summary>
	protected internal void lo(BitPad request)
	{
		if (base.SS() != 5 && (U == 1 || U == 2 || U == 3 || U == 5 || (U == 7 && reversalType != 3)))
		{
			BitPad group = new BitPad();
			group.p("<BillPayGrp>");
			cwf.J(group, "BillPymtTxnInd", GetBillPaymentText());
			if (vm() == 4 || vm() == 5 || vm() == 6)
			{
				cwf.J(group, "InstallmentType", GetInstallmentText());
			}
			group.p("</BillPayGrp>");
			F(request, group, "<BillPayGrp>");
		}
	}

	/// <summary>
	/// HostTotals group with a fixed NetSettleAmt of "000".
	/// </summary>
	protected internal virtual void lV(BitPad request)
	{
		BitPad group = new BitPad();
		if (U == 18)
		{
			group.k("<HostTotGrp>");
			cwf.J(group, "TotReqDate", vk());
			cwf.J(group, "Password", u());
			cwf.J(group, "NetSettleAmt", "000");
			group.p("</HostTotGrp>");
			F(request, group, "<HostTotGrp>");
		}
	}

	/// <summary>
	/// Wraps body in the XML declaration and the GMF element, naming the inner element by U before
	/// the payment type: U 7 with credit gives ReversalRequest. A payment type other than Credit,
	/// EBT, Prepaid or Debit throws, but only for kinds the earlier U checks did not catch.
	/// </summary>
	protected internal int M(BitPad body, FieldList output)
	{
		output.x("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
		output.x("<GMF xmlns=\"com/fiserv/Merchant/gmfV12.04\">");
		BitPad requestName = new BitPad();
		if (U == 7)
		{
			requestName.k("ReversalRequest");
		}
		else if (U == 8)
		{
			requestName.k("TransArmorRequest");
		}
		else if (U == 17 || U == 18)
		{
			requestName.k("AdminRequest");
		}
		else if (U == 20 || U == 21 || U == 22)
		{
			requestName.k("BatchRequest");
		}
		else if (paymentType.i("Credit"))
		{
			requestName.k("CreditRequest");
		}
		else if (paymentType.i("EBT"))
		{
			requestName.k("EBTRequest");
		}
		else if (paymentType.i("Prepaid"))
		{
			requestName.k("PrepaidRequest");
		}
		else if (paymentType.i("Debit"))
		{
			requestName.k("DebitRequest");
		}
		else
		{
			throw new ru(593, "Invalid payment type.");
		}
		output.x("<");
		output.x(requestName.o());
		output.x(">\n");
		output.R(body.e(), body.J());
		output.x("</");
		output.x(requestName.o());
		output.x("></GMF>");
		return 0;
	}

	/// <summary>
	/// For completions only, copies the current dates, STAN and amount into transactionDetails.
	/// </summary>
	protected internal void vq()
	{
		if (U == 2)
		{
			transactionDetails.s(Rl());
			transactionDetails.d(Rm());
			transactionDetails.w(B());
			transactionDetails.V(Y());
		}
	}

	/// <summary>
	/// Builds a stand-alone token or key request. True gives TATokenRequest with the payment type,
	/// a card group and the full TAGrp from QH; false gives TAKeyRequest with only the security
	/// level and RSA type. Both callers set U to 8 first, which M turns into its own root element.
	/// </summary>
	private int BuildTransArmorRequest(FieldList output, bool tokenRequest)
	{
		BitPad request = new BitPad();
		request.p("<CommonGrp>");
		if (tokenRequest)
		{
			cwf.J(request, "PymtType", RH());
		}
		cwf.J(request, "TxnType", tokenRequest ? "TATokenRequest" : "TAKeyRequest");
		cwf.J(request, "LocalDateTime", Rm());
		cwf.J(request, "TrnmsnDateTime", Rl());
		cwf.J(request, "STAN", B());
		cwf.J(request, "RefNum", RB());
		cwf.J(request, "TPPID", RY());
		cwf.J(request, "TermID", s());
		cwf.J(request, "MerchID", base.w());
		cwf.J(request, "GroupID", i());
		request.p("</CommonGrp>");
		if (tokenRequest && q(dbn.C()) > 0)
		{
			BitPad cardGroup = new BitPad();
			cardGroup.p("<CardGrp>");
			// The account number goes out only at security level 2, and CardType only for
			// non-credit payment types.
			if (base.n.w() == 2)
			{
				cwf.J(cardGroup, "AcctNum", dbn.C());
			}
			if (!paymentType.i("Credit"))
			{
				cwf.J(cardGroup, "CardType", kE());
			}
			cardGroup.p("</CardGrp>");
			F(request, cardGroup, "<CardGrp>");
		}
		if (tokenRequest)
		{
			QH(request);
		}
		else
		{
			request.p("<TAGrp>");
			cwf.J(request, "SctyLvl", GetSecurityLevel());
			cwf.J(request, "EncrptType", "RSA");
			request.p("</TAGrp>");
		}
		M(request, output);
		return 0;
	}

	/// <summary>
	/// Key request entry point; U is set to 8 before the build.
	/// </summary>
	protected internal override int Sf(FieldList output)
	{
		U = 8;
		BuildTransArmorRequest(output, false);
		return 0;
	}

	/// <summary>
	/// Token request entry point; U is set to 8 before the build.
	/// </summary>
	protected internal override int f(FieldList output, int mode, string text, int start, int length, bool flag)
	{
		U = 8;
		BuildTransArmorRequest(output, true);
		return 0;
	}

	/// <summary>
	/// EMV group for credit and debit on these request kinds, leaving out partial reversals. F is
	/// called even when nothing was written and drops the empty buffer.
	/// </summary>
	protected internal virtual void lj(BitPad request)
	{
		BitPad group = new BitPad();
		if ((F(RH(), "Credit") == 0 || F(RH(), "Debit") == 0) && (U == 1 || U == 2 || U == 3 || U == 4 || U == 5 || U == 6 || (U == 7 && n() != 3)))
		{
			group.p("<EMVGrp>");
			cwf.J(group, "EMVData", emvData.o());
			cwf.J(group, "CardSeqNum", cardSequenceNumber.o());
			if (U == 2 || (U == 7 && n() != 3))
			{
				cwf.J(group, "XCodeResp", xCodeResponse.o());
			}
			// ServCode only for credit completions and timeout reversals.
			if (F(RH(), "Credit") == 0 && (U == 2 || (U == 7 && n() == 1)))
			{
				cwf.J(group, "ServCode", serviceCode.o());
			}
			group.p("</EMVGrp>");
		}
		F(request, group, "<EMVGrp>");
	}

	protected internal virtual void Sv(BitPad request)
	{
	}

	protected internal virtual void SP(BitPad request)
	{
	}

	/// <summary>
	/// Moves the value under tag "5A" into emvAccountNumber and the value under "57" into
	/// emvTrack2, then rebuilds emvData without them through tags.B. The card sequence number from
	/// tag "5F34" is left-padded to 3 by C, or cleared when absent. Both buffers are cleared first,
	/// so a request without qualifying EMV data leaves them empty.
	/// </summary>
	private void ExtractEmvCardData()
	{
		emvAccountNumber.N();
		emvTrack2.N();
		if (emvData.J() > 0 && vl())
		{
			StringList removedTags = new StringList();
			WKa tags = new WKa();
			tags.F(emvData.o());
			string accountNumber = tags.M("5A");
			string track2 = tags.M("57");
			if (accountNumber != null && q(accountNumber) > 0)
			{
				emvAccountNumber.k(accountNumber);
				removedTags.J("5A");
			}
			if (track2 != null && q(track2) > 0)
			{
				emvTrack2.k(track2);
				removedTags.J("57");
			}
			string sequenceNumber = tags.M("5F34");
			if (sequenceNumber != null && q(sequenceNumber) > 0)
			{
				C(sequenceNumber, 3, cardSequenceNumber);
			}
			else
			{
				cardSequenceNumber.N();
			}
			// emvData is rewritten only when at least one tag was taken out.
			if (removedTags.j() > 0)
			{
				emvData.k(tags.B(removedTags));
			}
		}
	}

	/// <summary>
	/// Tests the effective entry mode, explicit or derived by vu, with A() against "05", "07",
	/// "86", "91" and "95"; only then are card values taken from the EMV data.
	/// </summary>
	protected internal bool vl()
	{
		BitPad entryMode = new BitPad();
		entryMode.k((q(posEntryMode.o()) > 0) ? Rw() : vu());
		return entryMode.A("05") || entryMode.A("07") || entryMode.A("86") || entryMode.A("91") || entryMode.A("95");
	}

	/// <summary>
	/// Parses the reply XML. The expected root follows the payment type, such as
	/// /GMF/CreditResponse; when it is present the full reply is copied into transactionResponse,
	/// transactionDetails and base.n. Otherwise only the RespGrp of a reversal, token or key,
	/// reject or admin reply is read. ErrorData found on either path is thrown as ru 519 at the
	/// end, after all fields are stored.
	/// </summary>
	public override int Dm(string responseText)
	{
		Cu document = new Cu(null, new object());
		document.vD(true);
		document.vG(responseText);
		BitPad errorData = new BitPad();
		BitPad root = new BitPad();
		root.k("/GMF/");
		if (paymentType.i("Credit"))
		{
			root.p("CreditResponse");
		}
		else if (paymentType.i("Prepaid"))
		{
			root.p("PrepaidResponse");
		}
		else if (paymentType.i("EBT"))
		{
			root.p("EBTResponse");
		}
		else if (paymentType.i("Debit"))
		{
			root.p("DebitResponse");
		}
		if (document.vY(root.o()))
		{
			stan.k(cwg.n(document, root.o(), "/CommonGrp/STAN"));
			transactionResponse.WG(cwg.n(document, root.o(), "/CommonGrp/TxnAmt"));
			transactionDetails.lJ(cwg.n(document, root.o(), "/CommonGrp/RefNum"));
			transactionDetails.lV(cwg.n(document, root.o(), "/CommonGrp/OrderNum"));
			transactionDetails.V(cwg.n(document, root.o(), "/CommonGrp/TxnAmt"));
			transactionDetails.li(cwg.n(document, root.o(), "/CommonGrp/TxnCrncy"));
			transactionResponse.C(cwg.n(document, root.o(), "/RespGrp/RespCode"));
			transactionResponse.F(cwg.n(document, root.o(), "/RespGrp/AuthID"));
			transactionResponse.E(cwg.n(document, root.o(), "/RespGrp/AddtlRespData"));
			transactionResponse.B(cwg.n(document, root.o(), "/RespGrp/SttlmDate"));
			transactionResponse.o(cwg.n(document, root.o(), "/RespGrp/AthNtwkID"));
			transactionResponse.A(cwg.n(document, root.o(), "/RespGrp/AthNtwkNm"));
			transactionResponse.Y(cwg.n(document, root.o(), "/RespGrp/RtInd"));
			transactionResponse.WW(cwg.n(document, root.o(), "/AddtlAmtGrp/AddAmt"));
			transactionResponse.Wy(cwg.n(document, root.o(), "/AddtlAmtGrp/AddAmtCrncy"));
			errorData.k(cwg.n(document, root.o(), "/RespGrp/ErrorData"));
			((WWn)transactionResponse).E(cwg.n(document, root.o(), "/CardGrp/AVSResultCode"));
			((WWn)transactionResponse).C(cwg.n(document, root.o(), "/CardGrp/CCVResultCode"));
			if (document.vY(CombinePath(root.o(), "/EMVGrp")))
			{
				transactionResponse.w(cwg.L(document, CombinePath(root.o(), "/EMVGrp/EMVData")));
				xCodeResponse.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/XCodeResp")));
				serviceCode.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/ServCode")));
				appExpirationDate.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/AppExpDate")));
				carc.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/CARC")));
				processingIndicator.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/ProcInd")));
				processingInfo.k(cwg.L(document, CombinePath(root.o(), "/EMVGrp/ProcInfo")));
			}
			// Only the first brand group found is read, in the order shown.
			if (document.vY(CombinePath(root.o(), "/VisaGrp")))
			{
				((WWn)transactionResponse).n(cwg.n(document, root.o(), "/VisaGrp/ACI"));
				transactionResponse.Wn(cwg.n(document, root.o(), "/VisaGrp/CardLevelResult"));
				authSource.k(cwg.n(document, root.o(), "/VisaGrp/SourceReasonCode"));
				((WWn)transactionResponse).J(cwg.n(document, root.o(), "/VisaGrp/TransID"));
			}
			else if (document.vY(CombinePath(root.o(), "/MCGrp")))
			{
				((WWn)transactionResponse).J(cwg.n(document, root.o(), "/MCGrp/BanknetData"));
				transactionResponse.n(cwg.n(document, root.o(), "/MCGrp/TranEditErrCode"));
				transactionResponse.p(cwg.n(document, root.o(), "/MCGrp/MCPOSData"));
				transactionResponse.J(cwg.n(document, root.o(), "/MCGrp/CCVErrorCode"));
				transactionResponse.d(cwg.n(document, root.o(), "/MCGrp/POSEntryModeChg"));
				((WWn)transactionResponse).n(cwg.n(document, root.o(), "/MCGrp/MCACI"));
				transactionResponse.u(cwg.n(document, root.o(), "/MCGrp/MCAddData"));
			}
			else if (document.vY(CombinePath(root.o(), "/AmexGrp")))
			{
				transactionResponse.p(cwg.n(document, root.o(), "/AmexGrp/AmExPOSData"));
				((WWn)transactionResponse).J(cwg.n(document, root.o(), "/AmexGrp/AmExTranID"));
			}
			else if (document.vY(CombinePath(root.o(), "/DSGrp")))
			{
				transactionResponse.Z(cwg.n(document, root.o(), "/DSGrp/DiscProcCode"));
				transactionDetails.ld(cwg.n(document, root.o(), "/DSGrp/DiscPOSEntry"));
				transactionResponse.R(cwg.n(document, root.o(), "/DSGrp/DiscRespCode"));
				transactionResponse.p(cwg.n(document, root.o(), "/DSGrp/DiscPOSData"));
				transactionResponse.k(cwg.n(document, root.o(), "/DSGrp/DiscTransQualifier"));
				((WWn)transactionResponse).J(cwg.n(document, root.o(), "/DSGrp/DiscNRID"));
				((WWn)transactionResponse).n(cwg.n(document, root.o(), "/DSGrp/DiscACI"));
			}
			transArmorToken.k(cwg.n(document, root.o(), "/TAGrp/Tkn"));
			base.n.w(transArmorToken.o());
			base.n.h(cwg.n(document, root.o(), "/TAGrp/TASctyKey"));
			base.n.i(cwg.n(document, root.o(), "/TAGrp/KeyID"));
			// The key update flag is true only for the exact string "U", using C# string equality.
			base.n.g(cwg.n(document, root.o(), "/TAGrp/SctyKeyUpdInd") == "U");
			transArmorExpirationDate.k(cwg.n(document, root.o(), "/TAGrp/TAExpDate"));
			tokenRequestId.k(cwg.n(document, root.o(), "/TknGrp/TknReqID"));
			transactionDetails.lG(cwg.n(document, root.o(), "/SecrTxnGrp/CAVVResultCode"));
			transactionDetails.lk(cwg.n(document, root.o(), "/SecrTxnGrp/Safekey"));
			BitPad commercialCard = new BitPad();
			// TaxAmtCapablt in the reply is mapped to a number: VB 3, VC 2, VP 1, TX 4, NA 0. An
			// unknown non-empty value is reported through m with code 519 and stored as 4, and an
			// empty value is stored as 4 without a report.
			commercialCard.k(cwg.n(document, root.o(), "/VisaGrp/TaxAmtCapablt"));
			if (commercialCard.i("VB"))
			{
				transactionResponse.L(3);
			}
			else if (commercialCard.i("VC"))
			{
				transactionResponse.L(2);
			}
			else if (commercialCard.i("VP"))
			{
				transactionResponse.L(1);
			}
			else if (commercialCard.i("TX"))
			{
				transactionResponse.L(4);
			}
			else if (commercialCard.i("NA"))
			{
				transactionResponse.L(0);
			}
			else
			{
				if (commercialCard.J() > 0)
				{
					m(new ru(519, "Invalid Commercial Card Indicator returned in response."));
				}
				transactionResponse.L(4);
			}
			transactionDetails.lb(U);
			transactionDetails.hh(tokenRequestId.o());
			transactionDetails.lU(paymentType.o());
			transactionDetails.tG(dbn);
			transactionDetails.lN(kE());
			transactionDetails.RG(transactionResponse.B());
			transactionDetails.d(localTransactionDate.o());
			transactionDetails.s(utcTransactionDate.o());
			transactionDetails.w(stan.o());
			transactionDetails.k(transactionResponse.p());
			transactionDetails.R(transactionResponse.s());
			transactionDetails.ll(((WWn)transactionResponse).R());
			transactionDetails.lq(transactionResponse.T());
			transactionDetails.hN(xCodeResponse.o());
			transactionDetails.hG(serviceCode.o());
			transactionDetails.hU(((WWn)transactionResponse).o());
			transactionDetails.hi(transactionResponse.yT());
			transactionDetails.M(((WWn)transactionResponse).u());
			transactionDetails.hp(transactionResponse.Y());
			transactionDetails.hZ(transactionResponse.J());
			transactionDetails.Rq(transactionResponse.d());
			transactionDetails.hY(authorizationIndicator.o());
			transactionDetails.p(((WWn)transactionResponse).k());
			transactionDetails.Y(transactionResponse.R());
			transactionDetails.Rh(transactionResponse.n());
			transactionDetails.Z(transactionResponse.k());
			transactionDetails.hl(GetSecurityLevel());
			transactionDetails.hO(transArmorTokenType.o());
			transactionDetails.hR(transArmorToken.o());
			// After these two resets, the timeout-reversal path in QH finds an empty saved block
			// and target.
			transactionDetails.ht("");
			transactionDetails.hd("");
			transactionDetails.OX(cashBack.o());
			transactionDetails.Ow(d());
			transactionDetails.Os("");
			transactionDetails.OU("");
			transactionDetails.OV("");
			transactionDetails.OE("");
			transactionDetails.Oa("");
			// When ((rP)this).n gives a smaller number for T() than for Ju(), T() is passed to Oi.
			if (((rP)this).n(transactionDetails.T()) < ((rP)this).n(transactionDetails.Ju()))
			{
				transactionDetails.Oi(transactionDetails.T());
			}
		}
		else
		{
			// If none of the four roots matches, root keeps the payment-type path, and the RespGrp
			// reads below use it.
			if (document.vY("/GMF/ReversalResponse"))
			{
				root.k("/GMF/ReversalResponse");
			}
			else if (document.vY("/GMF/TransArmorResponse"))
			{
				root.k("/GMF/TransArmorResponse");
				base.n.w(cwg.L(document, "/GMF/TransArmorResponse/TAGrp/Tkn"));
				base.n.h(cwg.L(document, "/GMF/TransArmorResponse/TAGrp/TASctyKey"));
				base.n.i(cwg.L(document, "/GMF/TransArmorResponse/TAGrp/KeyID"));
				base.n.g(cwg.L(document, "/GMF/TransArmorResponse/TAGrp/SctyKeyUpdInd") == "U");
			}
			else if (document.vY("/GMF/RejectResponse"))
			{
				root.k("/GMF/RejectResponse");
			}
			else if (document.vY("/GMF/AdminResponse"))
			{
				root.k("/GMF/AdminResponse");
			}
			transactionResponse.C(cwg.n(document, root.o(), "/RespGrp/RespCode"));
			transactionResponse.F(cwg.n(document, root.o(), "/RespGrp/AuthID"));
			transactionResponse.E(cwg.n(document, root.o(), "/RespGrp/AddtlRespData"));
			transactionResponse.B(cwg.n(document, root.o(), "/RespGrp/SttlmDate"));
			transactionResponse.o(cwg.n(document, root.o(), "/RespGrp/AthNtwkID"));
			transactionResponse.A(cwg.n(document, root.o(), "/RespGrp/AthNtwkNm"));
			transactionResponse.Y(cwg.n(document, root.o(), "/RespGrp/RtInd"));
			errorData.k(cwg.n(document, root.o(), "/RespGrp/ErrorData"));
		}
		if (errorData.J() > 0)
		{
			throw new ru(519, errorData.o());
		}
		return 0;
	}

	/// <summary>
	/// Replaces the five XML entities with their characters, starting with &amp;amp;, and writes
	/// the text back into payload.
	/// </summary>
	protected internal override int SS(FieldList payload)
	{
		BitPad text = new BitPad();
		text.a(payload.u(), payload.i());
		text.G("&amp;", "&");
		text.G("&lt;", "<");
		text.G("&gt;", ">");
		text.G("&quot;", "\"");
		text.G("&apos;", "'");
		return payload.d(text.o(), text.J());
	}

	/// <summary>
	/// When base64Payloads is set the base class handles the payload; otherwise it is XML-escaped
	/// in place through EscapeXml.
	/// </summary>
	protected internal override int SD(FieldList payload)
	{
		if (((Za)this).base64Payloads)
		{
			base.SD(payload);
		}
		else
		{
			BitPad escaped = new BitPad();
			EscapeXml(payload.u(), escaped);
			payload.d(escaped.o(), escaped.J());
		}
		return 0;
	}

	/// <summary>
	/// &amp; is replaced first so that the &amp; in entities added afterwards is not escaped again:
	/// "a&lt;b" becomes "a&amp;lt;b", not "a&amp;amp;lt;b".
	/// </summary>
	private void EscapeXml(string text, BitPad target)
	{
		target.k(text);
		target.G("&", "&amp;");
		target.G("<", "&lt;");
		target.G(">", "&gt;");
		target.G("\"", "&quot;");
		target.G("'", "&apos;");
	}

	/// <summary>
	/// Sets content type "text/xml" and writes the XML header, the Request element with the client
	/// timeout from ((Za)this).R(), and the ReqClientID block. Auth is i(), then base.w() (also
	/// sent as MerchID), a '|' and s() (also sent as TermID).
	/// </summary>
	public override int UU(BitPad request, string action)
	{
		ha("text/xml");
		request.k("<?xml version='1.0' encoding='UTF-8'?>\n");
		request.p("<Request xmlns=\"http://securetransport.dw/rcservice/xml\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" Version='3' ClientTimeout='");
		request.w(((Za)this).R());
		request.p("'>\n");
		request.p("<ReqClientID>\n");
		BitPad auth = new BitPad();
		auth.k(i());
		auth.p(base.w());
		auth.m('|');
		auth.p(s());
		cwf.J(request, "DID", base.d());
		cwf.J(request, "App", h());
		cwf.a(request, "Auth", auth);
		cwf.J(request, "ClientRef", Sc());
		request.p("</ReqClientID>\n");
		return 0;
	}

	/// <summary>
	/// Card brand number: a manual cardType from 1 to 9 wins, other non-zero values give 0, and 0
	/// falls back to cwf.w on the card data. kE turns the result into the CardType text.
	/// </summary>
	public virtual int vm()
	{
		if (cardType != 0)
		{
			return (cardType >= 1 && cardType <= 9) ? cardType : 0;
		}
		return cwf.w(dbn);
	}

	/// <summary>
	/// Takes the current time from mq, i for UTC or h for local, each called with an empty string.
	/// </summary>
	protected internal void g(bool utc, BitPad target)
	{
		mq clock = new mq();
		string value = utc ? clock.i("") : clock.h("");
		target.k(value);
	}

	/// <summary>
	/// Shared action sequence: Sy copies the properties into transactionDetails, SP clears the
	/// previous response, then cwf.h(true) and base.R() run. vt runs after base.R(), so the voice
	/// approval code and card type still apply to the current request; if base.R() throws, vt is
	/// skipped and both keep their values.
	/// </summary>
	protected internal int vH()
	{
		Sy();
		SP();
		cwf.h(true);
		base.R();
		vt();
		return 0;
	}

	/// <summary>
	/// Fills each empty field of transactionDetails from the current properties, so values restored
	/// by St take priority over newly set ones. The card type text, card capability, auth
	/// indicator, initiation type and scheduled flag are always overwritten.
	/// </summary>
	protected internal virtual void Sy()
	{
		if (transactionDetails.L() == 0)
		{
			transactionDetails.h(base.SS());
		}
		if (q(transactionDetails.A()) <= 0)
		{
			transactionDetails.s(Rl());
		}
		if (q(transactionDetails.i()) <= 0)
		{
			transactionDetails.d(Rm());
		}
		if (q(transactionDetails.E()) <= 0)
		{
			transactionDetails.w(B());
		}
		if (q(transactionDetails.LL()) <= 0)
		{
			transactionDetails.tG(dbn);
		}
		if (q(transactionDetails.T()) <= 0)
		{
			transactionDetails.V(Y());
		}
		if (q(transactionDetails.Lu()) <= 0)
		{
			transactionDetails.li(d());
		}
		if (q(transactionDetails.LF()) <= 0)
		{
			transactionDetails.lM(vu());
		}
		if (q(transactionDetails.LC()) <= 0)
		{
			transactionDetails.lc(vJ());
		}
		if (q(transactionDetails.LV()) <= 0)
		{
			transactionDetails.lY(Rk());
		}
		if (q(transactionDetails.LR()) <= 0)
		{
			transactionDetails.lZ(vG());
		}
		if (q(transactionDetails.LS()) <= 0)
		{
			transactionDetails.lp(vd());
		}
		if (q(transactionDetails.JW()) <= 0)
		{
			transactionDetails.Ol(posId.o());
		}
		if (supportPinlessDebit)
		{
			transactionDetails.OO(1);
		}
		transactionDetails.lN(kE());
		transactionDetails.Oq(RS());
		transactionDetails.ha(authIndicator);
		transactionDetails.Oh(transactionInitiation);
		transactionDetails.hc(isCofScheduled);
		if (q(transactionDetails.iF()) <= 0)
		{
			transactionDetails.hM(Ro());
		}
		if (q(transactionDetails.pL()) <= 0)
		{
			transactionDetails.RO(Rq());
		}
		if (isOnlineRefund)
		{
			transactionDetails.OR("Online");
		}
		if (q(transactionDetails.LB()) <= 0)
		{
			transactionDetails.lV(Rv());
		}
		if (q(transactionDetails.Lq()) <= 0)
		{
			transactionDetails.lJ(RB());
		}
		if (q(cashBack.o()) > 0 && q(transactionDetails.JX()) <= 0)
		{
			transactionDetails.OX(cashBack.o());
		}
		if (base.o())
		{
			transactionDetails.Oc(1);
		}
		if (q(transactionDetails.JS()) <= 0)
		{
			transactionDetails.Op(o());
		}
		if (q(transactionDetails.JV()) <= 0)
		{
			transactionDetails.OY(A());
		}
		if (billPaymentType != 0 && transactionDetails.JR() == 0)
		{
			transactionDetails.OZ(billPaymentType);
		}
		if (installmentType != 0 && transactionDetails.Jz() == 0)
		{
			transactionDetails.hq(installmentType);
		}
		if (base.n.w() != 0 && q(transactionDetails.iW()) <= 0)
		{
			transactionDetails.hl(GetSecurityLevel());
		}
		if (base.n.w() != 0 && q(transArmorTokenType.o()) > 0 && q(transactionDetails.iL()) <= 0)
		{
			transactionDetails.hO(transArmorTokenType.o());
		}
		if ((terminalTaxCapability == 0 || terminalTaxCapability == 1) && transactionDetails.@in() == -1)
		{
			transactionDetails.hE(terminalTaxCapability);
		}
		if (q(transactionDetails.iV()) <= 0)
		{
			transactionDetails.hY(authorizationIndicator.o());
		}
		if (q(transactionDetails.pW()) <= 0)
		{
			transactionDetails.Rl(deviceTypeIndicator.o());
		}
		if (q(transactionDetails.iB()) <= 0)
		{
			transactionDetails.hV(GetMarketSpecificData());
		}
		// Purchase card data is copied only when qn() reports it, after RR is given the brand from
		// vm.
		if (q(transactionDetails.pn()) <= 0)
		{
			if (purchaseCardData != null && purchaseCardData.qn())
			{
				purchaseCardData.RR(vm());
				transactionDetails.RE(purchaseCardData.qy());
			}
		}
		// A voice approval code replaces transactionDetails with a new WGO filled from that code,
		// the current dates, the STAN and two "000" values, which drops any state from St. Without
		// one, restored state instead copies the reference and order numbers back into the
		// properties.
		if (U == 2 || U == 16 || U == 7 || aci.x("I"))
		{
			if (voiceApprovalCode.J() > 0)
			{
				transactionDetails = new WGO();
				transactionDetails.R(voiceApprovalCode.o());
				transactionDetails.lf(true);
				transactionDetails.d(Rm());
				transactionDetails.s(Rl());
				transactionDetails.w(B());
				transactionDetails.k("000");
				transactionDetails.V("000");
			}
			else if (stateData.J() > 0)
			{
				if (U == 7 || U == 2 || U == 14 || aci.x("I"))
				{
					if (q(transactionDetails.Lq()) > 0)
					{
						referenceNumber.k(transactionDetails.Lq());
					}
					if (q(transactionDetails.LB()) > 0)
					{
						orderNumber.k(transactionDetails.LB());
					}
				}
			}
		}
		// Alternate merchant settings from j go into altMerchant first, and then into
		// transactionDetails from altMerchant's getters.
		if (altMerchantAddress.J() > 0)
		{
			altMerchant.Sy(altMerchantAddress.o());
			transactionDetails.Od(altMerchant.V());
		}
		if (altMerchantCity.J() > 0)
		{
			altMerchant.SG(altMerchantCity.o());
			transactionDetails.Of(altMerchant.u());
		}
		if (altMerchantCountryCode.J() > 0)
		{
			altMerchant.SO(altMerchantCountryCode.o());
			transactionDetails.OJ(altMerchant.C());
		}
		if (altMerchantCounty.J() > 0)
		{
			altMerchant.SN(altMerchantCounty.o());
			transactionDetails.OG(altMerchant.p());
		}
		if (altMerchantName.J() > 0)
		{
			altMerchant.SH(altMerchantName.o());
			transactionDetails.Ot(altMerchant.s());
		}
		if (altMerchantState.J() > 0)
		{
			altMerchant.Se(altMerchantState.o());
			transactionDetails.ON(altMerchant.A());
		}
		if (altMerchantZip.J() > 0)
		{
			altMerchant.Sl(altMerchantZip.o());
			transactionDetails.Ok(altMerchant.Q());
		}
		if (altMerchantEmail.J() > 0)
		{
			altMerchant.SI(altMerchantEmail.o());
			transactionDetails.Ob(altMerchant.h());
		}
		// EMV card data is extracted before the EMV fields are copied, so the EMVData stored in
		// transactionDetails no longer holds the removed tags.
		if (emvData.J() > 0 && vl())
		{
			ExtractEmvCardData();
			if (q(transactionDetails.iH()) <= 0)
			{
				transactionDetails.hf(emvData.o());
			}
			if (q(transactionDetails.pX()) <= 0)
			{
				transactionDetails.RX(cardSequenceNumber.o());
			}
			if (q(transactionDetails.iE()) <= 0)
			{
				transactionDetails.hN(xCodeResponse.o());
			}
			if (q(transactionDetails.iO()) <= 0)
			{
				transactionDetails.hG(serviceCode.o());
			}
		}
	}

	/// <summary>
	/// Clears the values that apply to one request only.
	/// </summary>
	protected internal void vt()
	{
		voiceApprovalCode.N();
		cardType = 0;
	}

	protected internal string vY()
	{
		return (settlementMode == 1) ? "2" : "1";
	}

	/// <summary>
	/// POS condition code: bill payment type 2 gives "04" before anything else, then industry 4
	/// gives "59" and industry 6 gives "08"; otherwise the stored code or "00".
	/// </summary>
	protected internal string vJ()
	{
		if (billPaymentType == 2)
		{
			return "04";
		}
		switch (base.SS())
		{
		case 4:
			return "59";
		case 6:
			return "08";
		}
		return (posConditionCode.J() > 0) ? posConditionCode.o() : "00";
	}

	/// <summary>
	/// Terminal location is "1" in industries 4 and 6, otherwise the stored value or "0".
	/// </summary>
	protected internal string vG()
	{
		switch (base.SS())
		{
		case 4:
		case 6:
			return "1";
		}
		return (terminalLocationIndicator.J() > 0) ? terminalLocationIndicator.o() : "0";
	}

	/// <summary>
	/// Terminal category is "00" when e(entry mode, "10", 2) returns 0, then "01" in industries 1
	/// and 2, otherwise "00".
	/// </summary>
	protected internal string vd()
	{
		if (e((q(Rw()) > 0) ? Rw() : vu(), "10", 2) == 0)
		{
			return "00";
		}
		if (base.SS() == 1 || base.SS() == 2)
		{
			return "01";
		}
		return "00";
	}

	/// <summary>
	/// Entry mode has two parts. The prefix is cardInputMode if set, else "05" with EMV data, else
	/// "10" for subsequent credential-on-file use, else Wbn.lO on the card's g(). The PIN
	/// capability follows, or "0" when it is empty, so EMV data with the z defaults gives "05" then
	/// "1", i.e. "051".
	/// </summary>
	protected internal virtual string vu()
	{
		if (cardInputMode.J() > 0)
		{
			entryModeBuffer.k(cardInputMode.o());
		}
		else if (emvData.J() > 0)
		{
			entryModeBuffer.k("05");
		}
		else if (authIndicator == 4 && F(storedCredentialIndicator.o(), "S") == 0)
		{
			entryModeBuffer.k("10");
		}
		else
		{
			entryModeBuffer.k(Wbn.lO(dbn.g()));
		}
		entryModeBuffer.p((terminalPinCapability.J() == 0) ? "0" : terminalPinCapability.o());
		return entryModeBuffer.o();
	}

	/// <summary>
	/// TxnType text: for reversals it names the original transaction from reversalTransactionType,
	/// and for other kinds it names U; unlisted values give an empty string.
	/// </summary>
	protected internal virtual string SG()
	{
		if (U != 7)
		{
			switch (U)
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
		switch (reversalTransactionType)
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

	/// <summary>
	/// ReversalInd text from reversalType; values outside 0 to 3 give an empty string.
	/// </summary>
	protected internal string vZ()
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

	protected internal void L(string trackData, BitPad target)
	{
		target.k(trackData);
		target.qn(';');
		target.qn('%');
		target.qn('*');
		target.qn('?');
	}

	/// <summary>
	/// Picks the encryption target from how the card was entered: manual PAN, then Track1, then
	/// Track2, throwing ru 532 when none applies. The block itself comes from the EMV account
	/// number or EMV track 2 when present; otherwise base.n.j fills it from the card's plain data
	/// and s().
	/// </summary>
	protected internal void Y(FieldList encryptedBlock, FieldList encryptTarget)
	{
		BitPad plainData = new BitPad();
		if (dbn.n())
		{
			plainData.k(dbn.C());
			encryptTarget.V("PAN");
		}
		else if (dbn.u())
		{
			plainData.k(dbn.p());
			encryptTarget.V("Track1");
		}
		else if (dbn.s())
		{
			plainData.k(dbn.p());
			encryptTarget.V("Track2");
		}
		else
		{
			throw new ru(532, "Invalid encrypt target.");
		}
		if (emvAccountNumber.J() > 0)
		{
			encryptedBlock.F(emvAccountNumber);
		}
		else if (emvTrack2.J() > 0)
		{
			encryptedBlock.F(emvTrack2);
		}
		else
		{
			base.n.j(encryptedBlock, plainData.o(), s());
		}
	}

	/// <summary>
	/// Brand text from vm: 4 and 9 share one name, as do 1 and 7, and any unlisted value gives an
	/// empty string.
	/// </summary>
	protected internal virtual string kE()
	{
		switch (vm())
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

	/// <summary>
	/// CCVInd text from dbn.d(); values other than 0 to 3 give an empty string.
	/// </summary>
	private string GetCvvIndicator()
	{
		switch (dbn.d())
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

	/// <summary>
	/// Clears the response and the token and key values in base.n. vH calls it before each request,
	/// and z calls it at the end of a reset.
	/// </summary>
	public virtual int SP()
	{
		transactionResponse.SO();
		base.S.N();
		base.n.w("");
		base.n.s("");
		base.n.g(false);
		return 0;
	}

	private string CombinePath(string root, string path)
	{
		return root + path;
	}

	/// <summary>
	/// Level 0 gives an empty text, 1 gives EncrptTknizatn, and any other value gives Tknizatn.
	/// </summary>
	private string GetSecurityLevel()
	{
		if (base.n.w() == 0)
		{
			return "";
		}
		return (base.n.w() == 1) ? "EncrptTknizatn" : "Tknizatn";
	}

	/// <summary>
	/// Inverse of GetSecurityLevel; a text matching neither name leaves the level unchanged.
	/// </summary>
	private void SetSecurityLevel(string level)
	{
		if (B(level, "EncrptTknizatn") == 0)
		{
			base.n.F(1);
		}
		else if (B(level, "Tknizatn") == 0)
		{
			base.n.F(2);
		}
	}

	/// <summary>
	/// Appends a group only when it holds more than its bare tags. For "&lt;CardGrp&gt;", 9
	/// characters if q counts characters, the limit is 19, exactly the length of
	/// "&lt;CardGrp&gt;&lt;/CardGrp&gt;", so a group with no fields is dropped.
	/// </summary>
	protected internal void F(BitPad request, BitPad group, string openingTag)
	{
		if (group.J() > q(openingTag) * 2 + 1)
		{
			request.p(group.o());
		}
	}

	/// <summary>
	/// True when LH() on transactionDetails holds and the security level is non-zero; QG and Sf
	/// read this as a token being in use.
	/// </summary>
	protected internal bool kk()
	{
		return transactionDetails.LH() && base.n.w() != 0;
	}

	protected internal bool kw()
	{
		return emvData.J() > 0;
	}

	/// <summary>
	/// True only for a timeout reversal: U 7 with reversal type 1.
	/// </summary>
	protected internal bool kS()
	{
		return U == 7 && reversalType == 1;
	}

	/// <summary>
	/// Left-pads with width minus q(value) calls of target.w(0): for "7" and width 3 that is two
	/// calls before "7", and a value already at or past the width gets none.
	/// </summary>
	protected internal void C(string value, int width, BitPad target)
	{
		int padding = width - q(value);
		target.N();
		for (int i = 0; i < padding; i++)
		{
			target.w(0);
		}
		target.p(value);
	}
}
