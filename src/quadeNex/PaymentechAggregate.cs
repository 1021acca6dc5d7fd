/*
 * Holds one card transaction's settings, checks them as they are set, and turns them into XML,
 * reads them back from XML, or writes them as a framed message. Reset clears or restores the
 * fields, and both the constructor and FromXml run it first, so parsing starts from the same state
 * as a new object. FromXml feeds each element through the matching setter, so XML input gets the
 * same checks as direct calls. ToXml writes the same element names back through the getters.
 * WriteMessage fills in the card type, then writes fixed fields split by byte 28, followed by
 * industry data, level 2 data and tagged extra fields.
 */
using System;
using System.Net.Sockets;
using nsoftware.Sys.Internal.Public;

namespace quadeNex {
	/// <summary>
	/// SafeLength, inherited here, makes null count as length 0, so the checks and optional fields
	/// below treat null and empty alike.
	/// </summary>
	internal sealed class PaymentechAggregate : ComponentBase {
		// Aggregate properties
		internal bool creditPrepaid; //CreditPrepaid
		/// <summary>
		/// Drives several outputs: the HealthCare XML block, the 'M' after the authorization fields
		/// in WriteMessage, the skipping of level 2 data, and the health care tags in
		/// WriteAdditionalFields.
		/// </summary>
		internal bool healthCareIndicator; //HealthCareIndicator
		/// <summary>
		/// Kept in 0 to 4 by its setter. It picks the branch in WriteIndustryData; 3 or 4 also
		/// suppress level 2 data, and only 4 adds hotel data to ToXml.
		/// </summary>
		internal int industryType; //IndustryType
		/// <summary>
		/// Only 1, 3, 4 or 6 get past the setter. Reset picks 3, and GetTransactionTypeCode turns
		/// the value into two characters, for example 6 into "06".
		/// </summary>
		internal int transactionType; //TransactionType
		/// <summary>
		/// Either 0 or 1. WriteMessage writes 'A' for 0 and 'C' for anything else.
		/// </summary>
		internal int amountStatus; //AmountStatus
		/// <summary>
		/// Either 0 or 1. In industry type 2, 0 writes "P " and 1 writes "D ".
		/// </summary>
		internal int goodsIndicator; //GoodsIndicator
		/// <summary>
		/// Accepts 0 to 2400. It is the first field after the starting byte 2 in WriteMessage.
		/// </summary>
		internal int sequenceNumber; //SequenceNumber
		/// <summary>
		/// Text fields are Nq objects. Reset calls u() on most of them, and their setters go either
		/// straight to i() or through fieldUtils with a number given per field.
		/// </summary>
		internal Nq approvalCode = new Nq(); //ApprovalCode
		internal Nq authSource = new Nq(); //AuthSource
		internal Nq eci = new Nq(); //ECI
		internal Nq gratuityAmount = new Nq(); //GratuityAmount
		internal Nq invoiceNumber = new Nq(); //InvoiceNumber
		internal Nq networkId = new Nq(); //NetworkId
		internal Nq serverNumber = new Nq(); //ServerNumber
		internal Nq settlementAmount = new Nq(); //SettlementAmount
		internal Nq transactionDate = new Nq(); //TransactionDate
		internal Nq transactionTime = new Nq(); //TransactionTime
		internal Nq cardType = new Nq(); //CardType
		internal Nq medicalItemsTotal = new Nq(); //MedicalItemsTotal
		internal Nq prescriptionItems = new Nq(); //PrescriptionItems
		internal Nq clinicItems = new Nq(); //ClinicItems
		internal Nq visionItems = new Nq(); //VisionItems
		internal Nq dentalItems = new Nq(); //DentalItems
		/// <summary>
		/// Written under tag "CD", and only when not empty.
		/// </summary>
		internal Nq customerDefinedData = new Nq(); //CustomerDefinedData
		internal Nq cvvResult = new Nq(); //CVVResult
		internal Nq cavvCode = new Nq(); //CAVVCode
		/// <summary>
		/// When its m() is 1, U(' ') is applied to a copy before it goes out under tag "VC".
		/// </summary>
		internal Nq cardLevelResult = new Nq(); //CardLevelResult
		/// <summary>
		/// Either empty or exactly 4 characters, as SetDeviceID enforces. It is written under tag
		/// "DP" only when m() is above 0.
		/// </summary>
		protected internal Nq deviceId = new Nq(); //DeviceID
		protected internal Nq posEntryModeCof = new Nq(); //POSEntryModeCOF
		protected internal Nq mitTransactionId = new Nq(); //MITTransactionId
		protected internal Nq messageReasonCode = new Nq(); //MessageReasonCode
		protected internal Nq posEnvironmentCode = new Nq(); //POSEnvironmentCode
		protected internal Nq unattendedIndicator = new Nq(); //UnattendedIndicator
		/// <summary>
		/// Reset sets vendorId to "0076" and softwareId to "010C" instead of clearing them, so the
		/// P1 field carries these unless a caller changes them.
		/// </summary>
		protected internal Nq vendorId = new Nq(); //VendorId
		protected internal Nq softwareId = new Nq(); //SoftwareId
		protected internal Nq hardwareSerialNum = new Nq(); //HardwareSerialNum
		protected internal Nq aid = new Nq(); //AID
		protected internal Nq cardAuthCode = new Nq(); //CardAuthCode
		/// <summary>
		/// Whether emvData.m() is above 0 decides the P2 literal, the extra "FF" and the whole EMV
		/// tag block in WriteAdditionalFields.
		/// </summary>
		protected internal Nq emvData = new Nq(); //EMVData
		protected internal Nq emvEntryDataSource = new Nq(); //EMVEntryDataSource
		protected internal Nq psn = new Nq(); //PSN
		protected internal Nq transCount = new Nq(); //TransCount
		/// <summary>
		/// May be set to null through SetLevel2Data. Reset, ToXml and WriteLevel2Data skip it then,
		/// and FromXml makes a new one.
		/// </summary>
		private sAC level2Data = new sAC(); //Level2Data
		/// <summary>
		/// Holds the card number, expiry month and year, and the entry data source; their getters
		/// and setters go straight through to it.
		/// </summary>
		private sep cardInfo = new sep(); //PaymentechCardInfo
		/// <summary>
		/// May be set to null through SetHotelInfo. FromXml makes a new one, ToXml skips it, and
		/// WriteIndustryData throws Nl 593 for industry type 4.
		/// </summary>
		private sAG hotelInfo = new sAG(); //HotelInfo
		/// <summary>
		/// Its own sef instance, separate from the inherited Utils field; each limit-checked setter
		/// below uses this one.
		/// </summary>
		private sef fieldUtils = new sef();

		
		/// <summary>
		/// Any Nl raised during Reset is caught and ignored, so construction does not fail and
		/// keeps whatever state Reset reached.
		/// </summary>
		public PaymentechAggregate() {
			try {
				Reset();
			} catch (Nl) {
			 }
		}

 

		public int GetAmountStatus() {
			return amountStatus;
		} 

		public string GetApprovalCode() {
			return approvalCode.H();
		} 

		public string GetAuthSource() {
			return authSource.H();
		} 

		public int GetCardExpMonth() {
			return cardInfo.R();
		} 

		public int GetCardExpYear() {
			return cardInfo.V();
		} 

		public string GetCardNumber() {
			return cardInfo.p();
		} 

		public string GetCardType() {
			return this.cardType.H();
		} 

		public string GetECI() {
			return eci.H();
		} 

		public int GetEntryDataSource() {
			return cardInfo.c();
		} 

		public int GetGoodsIndicator() {
			return goodsIndicator;
		} 

		public string GetGratuityAmount() {
			return gratuityAmount.H();
		} 

		public bool GetHealthCareIndicator() {
			return healthCareIndicator;
		} 

		public int GetIndustryType() {
			return industryType;
		} 

		public string GetInvoiceNumber() {
			return invoiceNumber.H();
		} 

		public string GetNetworkId() {
			return networkId.H();
		} 

		public string GetServerNumber() {
			return serverNumber.H();
		} 

		public string GetSettlementAmount() {
			return settlementAmount.H();
		} 

		public string GetTransactionDate() {
			return transactionDate.H();
		} 

		public string GetTransactionTime() {
			return transactionTime.H();
		} 

		public int GetTransactionType() {
			return transactionType;
		} 

		public int GetSequenceNumber() {
			return sequenceNumber;
		} 

		public string GetMedicalItemsTotal() {
			return medicalItemsTotal.H();
		} 

		public string GetPrescriptionItems() {
			return prescriptionItems.H();
		} 

		public string GetClinicItems() {
			return clinicItems.H();
		} 

		public string GetVisionItems() {
			return visionItems.H();
		} 

		public string GetDentalItems() {
			return dentalItems.H();
		} 

		public string GetCustomerDefinedData() {
			return customerDefinedData.H();
		} 

		public string GetCVVResult() {
			return cvvResult.H();
		} 

		public string GetCAVVCode() {
			return cavvCode.H();
		} 

		public string GetCardLevelResult() {
			return cardLevelResult.H();
		} 

		public bool GetCreditPrepaid() {
			return creditPrepaid;
		} 

		public string GetDeviceID() {
			return deviceId.H();
		} 

		public string GetPOSEntryModeCOF() {
			return posEntryModeCof.H();
		} 

		public string GetMITTransactionId() {
			return mitTransactionId.H();
		} 

		public string GetMessageReasonCode() {
			return messageReasonCode.H();
		} 

		public string GetPOSEnvironmentCode() {
			return posEnvironmentCode.H();
		} 

		public string GetUnattendedIndicator() {
			return unattendedIndicator.H();
		} 

		public string GetHardwareSerialNum() {
			return hardwareSerialNum.H();
		} 

		public string GetSoftwareId() {
			return softwareId.H();
		} 

		public string GetVendorId() {
			return vendorId.H();
		} 

		public string GetAID() {
			return aid.H();
		} 

		public string GetCardAuthCode() {
			return cardAuthCode.H();
		} 

		public string GetEMVData() {
			return emvData.H();
		} 

		public string GetEMVEntryDataSource() {
			return emvEntryDataSource.H();
		} 

		public string GetPSN() {
			return psn.H();
		} 

		public string GetTransCount() {
			return transCount.H();
		} 

		/// <summary>
		/// Boolean setters always return 0; string setters return whatever i() or the fieldUtils
		/// call returns.
		/// </summary>
		public int SetCreditPrepaid(bool value) {
			creditPrepaid = value;
			return 0;
		} 

		/// <summary>
		/// The five health care amounts go to i() with no check here. They are read from XML,
		/// written to XML and sent only while healthCareIndicator is true.
		/// </summary>
		public int SetMedicalItemsTotal(string value) {
			return medicalItemsTotal.i(value);
		} 

		public int SetPrescriptionItems(string value) {
			return prescriptionItems.i(value);
		} 

		public int SetClinicItems(string value) {
			return clinicItems.i(value);
		} 

		public int SetVisionItems(string value) {
			return visionItems.i(value);
		} 

		public int SetDentalItems(string value) {
			return dentalItems.i(value);
		} 

		public int SetCustomerDefinedData(string value) {
			return customerDefinedData.i(value);
		} 

		public int SetCVVResult(string value) {
			return cvvResult.i(value);
		} 

		public int SetCAVVCode(string value) {
			return cavvCode.i(value);
		} 

		public int SetCardLevelResult(string value) {
			return cardLevelResult.i(value);
		} 

		/// <summary>
		/// fieldUtils.E receives the field, the new value and a per-field number. Here it is 6, the
		/// same 6 that WriteMessage passes to l for this field.
		/// </summary>
		public int SetApprovalCode(string value) {
			return fieldUtils.E(approvalCode, value, 6);
		} 

		public int SetAuthSource(string value) {
			return fieldUtils.E(authSource, value, 1);
		} 

		public int SetECI(string value) {
			return fieldUtils.E(eci, value, 1);
		} 

		public int SetHealthCareIndicator(bool value) {
			healthCareIndicator = value;
			return 0;
		} 

		public int SetInvoiceNumber(string value) {
			// 16 is the widest invoice width used in WriteIndustryData (industry type 2); the
			// other industry types pass 6 or 9.
			return fieldUtils.E(invoiceNumber, value, 16);
		} 

		public int SetNetworkId(string value) {
			return fieldUtils.E(networkId, value, 2);
		} 

		public int SetSettlementAmount(string value) {
			return fieldUtils.E(settlementAmount, value, 9);
		} 

		public int SetTransactionDate(string value) {
			return fieldUtils.E(transactionDate, value, 6);
		} 

		public int SetTransactionTime(string value) {
			return fieldUtils.E(transactionTime, value, 6);
		} 

		/// <summary>
		/// The only setter using fieldUtils.b, with 8 and 4. WriteIndustryData may later replace
		/// the stored value with "0.00".
		/// </summary>
		public int SetGratuityAmount(string value) {
			return fieldUtils.b(gratuityAmount, value, 8, 4);
		} 

		public int SetServerNumber(string value) {
			return fieldUtils.E(serverNumber, value, 8);
		} 

		/// <summary>
		/// Stores the number, then runs DetectCardType, which fills cardType only while it is still
		/// empty. The value returned is cardInfo.J's result, not the detection's.
		/// </summary>
		public int SetCardNumber(string value) {
			int result = cardInfo.J(value);
			DetectCardType();
			return result;
		} 

		public int SetCardExpMonth(int value) {
			return cardInfo.w(value);
		} 

		public int SetCardExpYear(int value) {
			return cardInfo.k(value);
		} 

		public int SetEntryDataSource(int value) {
			return cardInfo.E(value);
		} 

		/// <summary>
		/// Accepts 0 to 4. For example, 5 or -1 throws Nl 511 and leaves the old value in place.
		/// </summary>
		public int SetIndustryType(int value) {
			if (!(value >= 0 && value < 5))
				throw new Nl(511, "Invalid Industry Type.");
			industryType = value;
			return 0;
		} 

		/// <summary>
		/// Only 1, 3, 4 and 6 are stored. Values such as 2 or 5 throw Nl 511, and the field stays
		/// as it was.
		/// </summary>
		public int SetTransactionType(int value) {
			switch(value) {
case (1):case (3):case (4):case (6):transactionType=value;return 0;default : throw new Nl(511, "Invalid transaction type.");
			}
		} 

		public int SetAmountStatus(int value) {
			if (!(value >= 0 && value < 2))
				throw new Nl(511, "Invalid value for AmountStatus.");
			amountStatus = value;
			return 0;
		} 

		public int SetGoodsIndicator(int value) {
			if (!(value >= 0 && value < 2))
				throw new Nl(511, "Invalid value for GoodsIndicator.");
			goodsIndicator = value;
			return 0;
		} 

		/// <summary>
		/// Accepts 0 through 2400 inclusive; Reset stores 0.
		/// </summary>
		public int SetSequenceNumber(int value) {
			if (!(value >= 0 && value <= 2400))
				throw new Nl(511, "Invalid SequenceNumber. The valid range is 1-2400, inclusive.");
			sequenceNumber = value;
			return 0;
		} 

		/// <summary>
		/// A card type set here stops DetectCardType from replacing it, since detection returns
		/// early once cardType.m() is above 0.
		/// </summary>
		public int SetCardType(string value) {
			return this.cardType.i(value);
		} 

		/// <summary>
		/// Null and empty pass because SafeLength gives 0; any other length must be exactly 4. So
		/// "12" throws Nl 593, while "0012" is stored.
		/// </summary>
		public int SetDeviceID(string value) {
			if (!(SafeLength(value) == 0 || SafeLength(value) == 4))
				throw new Nl(593, "DeviceID must be 4 characters long (zero-fill if specified value is less than 4 characters)");
			return deviceId.i(value);
		} 

		public int SetPOSEntryModeCOF(string value) {
			return fieldUtils.E(posEntryModeCof, value, 1);
		} 

		public int SetMITTransactionId(string value) {
			return fieldUtils.E(mitTransactionId, value, 15);
		} 

		public int SetMessageReasonCode(string value) {
			return fieldUtils.E(messageReasonCode, value, 4);
		} 

		public int SetPOSEnvironmentCode(string value) {
			return fieldUtils.E(posEnvironmentCode, value, 1);
		} 

		/// <summary>
		/// Same pattern as SetDeviceID, but the length must be exactly 2. A two-character value
		/// such as "01" passes, and "1" throws Nl 593.
		/// </summary>
		public int SetUnattendedIndicator(string value) {
			if (!(SafeLength(value) == 0 || SafeLength(value) == 2))
				throw new Nl(593, "UnattendedIndicator has an invalid value.");
			return unattendedIndicator.i(value);
		} 

		public int SetHardwareSerialNum(string value) {
			return fieldUtils.E(hardwareSerialNum, value, 20);
		} 

		public int SetSoftwareId(string value) {
			return fieldUtils.E(softwareId, value, 4);
		} 

		public int SetVendorId(string value) {
			return fieldUtils.E(vendorId, value, 4);
		} 

		/// <summary>
		/// The only field using fieldUtils.d, which is passed 14, 32 and 1.
		/// </summary>
		public int SetAID(string value) {
			return fieldUtils.d(aid, value, 14, 32, 1);
		} 

		public int SetCardAuthCode(string value) {
			return fieldUtils.E(cardAuthCode, value, 1);
		} 

		public int SetEMVData(string value) {
			return fieldUtils.E(emvData, value, 510);
		} 

		public int SetEMVEntryDataSource(string value) {
			return fieldUtils.E(emvEntryDataSource, value, 2);
		} 

		public int SetPSN(string value) {
			return fieldUtils.E(psn, value, 2);
		} 

		public int SetTransCount(string value) {
			return fieldUtils.E(transCount, value, 6);
		} 

		public sAG GetHotelInfo() {
			return hotelInfo;
		} 

		public sAC GetLevel2Data() {
			return level2Data;
		} 

		/// <summary>
		/// Null is accepted here; hotelInfo's field comment lists how each method copes with it.
		/// </summary>
		public void SetHotelInfo(sAG value) {
			hotelInfo = value;
		} 

		public void SetLevel2Data(sAC value) {
			level2Data = value;
		}
		 	/// <summary>
		 	/// Clears the text fields and restores vendorId and softwareId. Numeric fields go back
		 	/// through their setters, and k, z and o are called on level2Data, cardInfo and
		 	/// hotelInfo. Always returns 0 unless something it calls throws.
		 	/// </summary>
		 	internal int Reset() {
approvalCode.u();
authSource.u();
eci.u();
gratuityAmount.u();
invoiceNumber.u();
networkId.u();
serverNumber.u();
settlementAmount.u();
transactionDate.u();
transactionTime.u();
this.cardType.u();
medicalItemsTotal.u();
prescriptionItems.u();
clinicItems.u();
visionItems.u();
dentalItems.u();
customerDefinedData.u();
cvvResult.u();
cavvCode.u();
cardLevelResult.u();
creditPrepaid=false;
deviceId.u();
posEntryModeCof.u();
mitTransactionId.u();
messageReasonCode.u();
posEnvironmentCode.u();
unattendedIndicator.u();
vendorId.i("0076");
softwareId.i("010C");
hardwareSerialNum.u();
healthCareIndicator=false;
// Defaults go through the setters. 0 and 3 are inside every accepted range, so these calls do not
// throw.
SetIndustryType(0);
SetTransactionType(3);
SetAmountStatus(0);
SetGoodsIndicator(0);
SetSequenceNumber(0);
// level2Data may be null after SetLevel2Data(null) and is then left as it is.
if (level2Data != null)
	level2Data.k();
cardInfo.z();
hotelInfo.o();

aid.u();
cardAuthCode.u();
emvData.u();
emvEntryDataSource.u();
psn.u();
transCount.u();

return(0);
		 }




 

		/// <summary>
		/// Reset comes before the null and empty checks, so FromXml(null) or FromXml("") leaves a
		/// reset object and returns 0. Each value then goes through its setter, so an out-of-range
		/// element throws Nl part-way, with the earlier fields already set. Otherwise the method
		/// returns 0.
		/// </summary>
		public int FromXml(string value) {
			int result=0;

			Reset();

			qH xml;
			seI reader;
			if (value == null)
				return 0;

			if (value.Length == 0)
				return 0;

			xml = new qH(this, new object());
			reader = new seI();
			xml.cc(true);
			xml.cj(value);

			// Numeric fields are read with reader.x, text with reader.i, flags with reader.H, and
			// nested blocks with reader.o.
			SetAmountStatus(reader.x(xml, "/PaymentechAggregate/AmountStatus"));
			SetApprovalCode(reader.i(xml, "/PaymentechAggregate/ApprovalCode"));
			SetAuthSource(reader.i(xml, "/PaymentechAggregate/AuthSource"));
			SetCardExpMonth(reader.x(xml, "/PaymentechAggregate/CardExpMonth"));
			SetCardExpYear(reader.x(xml, "/PaymentechAggregate/CardExpYear"));
			// SetCardNumber runs DetectCardType while cardType is still empty after Reset, so a
			// detected code is stored first. SetCardType on the next line then replaces it with
			// the CardType element's value.
			SetCardNumber(reader.i(xml, "/PaymentechAggregate/CardNumber"));
			SetCardType(reader.i(xml, "/PaymentechAggregate/CardType"));
			SetECI(reader.i(xml, "/PaymentechAggregate/ECI"));
			SetEntryDataSource(reader.x(xml, "/PaymentechAggregate/EntryDataSource"));
			SetGoodsIndicator(reader.x(xml, "/PaymentechAggregate/GoodsIndicator"));
			SetGratuityAmount(reader.i(xml, "/PaymentechAggregate/GratuityAmount"));
			SetIndustryType(reader.x(xml, "/PaymentechAggregate/IndustryType"));
			SetInvoiceNumber(reader.i(xml, "/PaymentechAggregate/InvoiceNumber"));
			SetNetworkId(reader.i(xml, "/PaymentechAggregate/NetworkId"));
			SetServerNumber(reader.i(xml, "/PaymentechAggregate/ServerNumber"));
			SetSettlementAmount(reader.i(xml, "/PaymentechAggregate/SettlementAmount"));
			SetTransactionDate(reader.i(xml, "/PaymentechAggregate/TransactionDate"));
			SetTransactionTime(reader.i(xml, "/PaymentechAggregate/TransactionTime"));
			SetTransactionType(reader.x(xml, "/PaymentechAggregate/TransactionType"));
			SetSequenceNumber(reader.x(xml, "/PaymentechAggregate/SequenceNumber"));
			SetCustomerDefinedData(reader.i(xml, "/PaymentechAggregate/CustomerDefinedData"));
			SetCVVResult(reader.i(xml, "/PaymentechAggregate/CVVResult"));
			SetCAVVCode(reader.i(xml, "/PaymentechAggregate/CAVVCode"));
			SetCardLevelResult(reader.i(xml, "/PaymentechAggregate/CardLevelResult"));
			SetCreditPrepaid(reader.H(xml, "/PaymentechAggregate/CreditPrepaid"));
			// A DeviceID or UnattendedIndicator element of the wrong length throws Nl 593 here,
			// just as with the direct setters.
			SetDeviceID(reader.i(xml, "/PaymentechAggregate/DeviceID"));
			SetPOSEntryModeCOF(reader.i(xml, "/PaymentechAggregate/POSEntryModeCOF"));
			SetMITTransactionId(reader.i(xml, "/PaymentechAggregate/MITTransactionId"));
			SetMessageReasonCode(reader.i(xml, "/PaymentechAggregate/MessageReasonCode"));
			SetPOSEnvironmentCode(reader.i(xml, "/PaymentechAggregate/POSEnvironmentCode"));
			SetUnattendedIndicator(reader.i(xml, "/PaymentechAggregate/UnattendedIndicator"));
			SetHardwareSerialNum(reader.i(xml, "/PaymentechAggregate/HardwareSerialNum"));
			SetSoftwareId(reader.i(xml, "/PaymentechAggregate/SoftwareId"));
			SetVendorId(reader.i(xml, "/PaymentechAggregate/VendorId"));
			SetAID(reader.i(xml, "/PaymentechAggregate/AID"));
			SetPSN(reader.i(xml, "/PaymentechAggregate/PSN"));
			SetCardAuthCode(reader.i(xml, "/PaymentechAggregate/CardAuthCode"));
			SetEMVData(reader.i(xml, "/PaymentechAggregate/EMVData"));
			SetEMVEntryDataSource(reader.i(xml, "/PaymentechAggregate/EMVEntryDataSource"));
			SetTransCount(reader.i(xml, "/PaymentechAggregate/TransCount"));
			// HealthCareIndicator is set before the check below, so the HealthCare child elements
			// are read only when that flag is true.
			SetHealthCareIndicator(reader.H(xml, "/PaymentechAggregate/HealthCareIndicator"));

			if (GetHealthCareIndicator()) {
				SetMedicalItemsTotal(reader.i(xml, "/PaymentechAggregate/HealthCare/MedicalItemsTotal"));
				SetPrescriptionItems(reader.i(xml, "/PaymentechAggregate/HealthCare/PrescriptionItems"));
				SetClinicItems(reader.i(xml, "/PaymentechAggregate/HealthCare/ClinicItems"));
				SetVisionItems(reader.i(xml, "/PaymentechAggregate/HealthCare/VisionItems"));
				SetDentalItems(reader.i(xml, "/PaymentechAggregate/HealthCare/DentalItems"));
			}
			// Either object may be null after SetLevel2Data or SetHotelInfo with null, so a new
			// one is made before the nested XML is handed to it.
			if (level2Data == null)
				level2Data = new sAC();
			if (hotelInfo == null)
				hotelInfo = new sAG();
			level2Data.B(reader.o(xml, "/PaymentechAggregate/Level2Data"));
			hotelInfo.A(reader.o(xml, "/PaymentechAggregate/HotelInfo"));

			return result;
		}

		/// <summary>
		/// Writes one root element with a child per property, using the names FromXml reads. seq.c
		/// takes the numeric values and seq.R the text ones. Returns 0.
		/// </summary>
		internal int ToXml(Nq output) {
			int result=0;

			output.W("<PaymentechAggregate>");
            seq.c(output, "AmountStatus", GetAmountStatus());
            seq.R(output, "ApprovalCode", GetApprovalCode());
            seq.R(output, "AuthSource", GetAuthSource());
            seq.c(output, "CardExpMonth", GetCardExpMonth());
            seq.c(output, "CardExpYear", GetCardExpYear());
            seq.R(output, "CardNumber", GetCardNumber());
            seq.R(output, "CardType", GetCardType());
            seq.R(output, "ECI", GetECI());
            seq.c(output, "EntryDataSource", GetEntryDataSource());
            seq.c(output, "GoodsIndicator", GetGoodsIndicator());
            seq.R(output, "GratuityAmount", GetGratuityAmount());
            seq.c(output, "IndustryType", GetIndustryType());
            seq.R(output, "InvoiceNumber", GetInvoiceNumber());
            seq.R(output, "NetworkId", GetNetworkId());
            seq.R(output, "ServerNumber", GetServerNumber());
            seq.R(output, "SettlementAmount", GetSettlementAmount());
            seq.R(output, "TransactionDate", GetTransactionDate());
            seq.R(output, "TransactionTime", GetTransactionTime());
            seq.c(output, "TransactionType", GetTransactionType());
            seq.c(output, "SequenceNumber", GetSequenceNumber());
            seq.R(output, "CustomerDefinedData", GetCustomerDefinedData());
            seq.R(output, "CVVResult", GetCVVResult());
            seq.R(output, "CAVVCode", GetCAVVCode());
            seq.R(output, "CardLevelResult", GetCardLevelResult());
            // CreditPrepaid is written as "True" or "False", while HealthCareIndicator below uses
            // lower case "true" or "false".
            seq.R(output, "CreditPrepaid", GetCreditPrepaid() == true ? "True" : "False");
            seq.R(output, "DeviceID", GetDeviceID());
            seq.R(output, "POSEntryModeCOF", GetPOSEntryModeCOF());
            seq.R(output, "MITTransactionId", GetMITTransactionId());
            seq.R(output, "MessageReasonCode", GetMessageReasonCode());
            seq.R(output, "POSEnvironmentCode", GetPOSEnvironmentCode());
            seq.R(output, "UnattendedIndicator", GetUnattendedIndicator());
            seq.R(output, "HardwareSerialNum", GetHardwareSerialNum());
            seq.R(output, "SoftwareId", GetSoftwareId());
            seq.R(output, "VendorId", GetVendorId());
            seq.R(output, "AID", GetAID());
            seq.R(output, "PSN", GetPSN());
            seq.R(output, "CardAuthCode", GetCardAuthCode());
            seq.R(output, "EMVData", GetEMVData());
            seq.R(output, "EMVEntryDataSource", GetEMVEntryDataSource());
            seq.R(output, "TransCount", GetTransCount());
            seq.R(output, "HealthCareIndicator", GetHealthCareIndicator() == true ? "true" : "false");

			// The HealthCare block appears only when the flag is set, matching FromXml, which
			// reads it only then.
			if (GetHealthCareIndicator()) {
				output.W("<HealthCare>");
				seq.R(output, "MedicalItemsTotal", GetMedicalItemsTotal());
				seq.R(output, "PrescriptionItems", GetPrescriptionItems());
				seq.R(output, "ClinicItems", GetClinicItems());
				seq.R(output, "VisionItems", GetVisionItems());
				seq.R(output, "DentalItems", GetDentalItems());
				output.W("</HealthCare>");
			}
			if (level2Data != null) {
				level2Data.i(output);
			}
			// Hotel data is written only for industry type 4, although FromXml always passes the
			// HotelInfo element to hotelInfo.A.
			if (GetIndustryType() == 4 && hotelInfo != null) {
				hotelInfo.n(output);
			}
			output.W("</PaymentechAggregate>");
			return result;
		}

		/// <summary>
		/// Returns 0 at once if cardType.m() is above 0. Otherwise seo.n gets the card number and
		/// its result picks a code: 1 or 7 give "VI", 2 or 8 give "MC", and 3, 4, 5, 6 and 9 give
		/// "AE", "DS", "DC", "JC" and "CU". Any other result leaves cardType unchanged and returns
		/// 0.
		/// </summary>
		internal int DetectCardType() {
			if (this.cardType.m() > 0)
				return 0;

			switch (seo.n(GetCardNumber())) {
			case (1):
			case (7):
				return this.cardType.i("VI");
			case (2):
			case (8):
				return this.cardType.i("MC");
			case (3):
				return this.cardType.i("AE");
			case (4):
				return this.cardType.i("DS");
			case (5):
				return this.cardType.i("DC");
			case (6):
				return this.cardType.i("JC");
			case (9):
				return this.cardType.i("CU");
			}
			return 0;
		}

		/// <summary>
		/// Writes the message between byte 2 and the closing bytes 30 and 3. Byte 28 ends each
		/// field, so runs of byte 28 leave fields empty. The order is fixed: header, card and
		/// amount, authorization fields, health care mark, industry data, level 2 data, four empty
		/// fields, then the tagged extras. Returns 0, but WriteIndustryData throws Nl 593 when
		/// hotelInfo is null with industry type 4.
		/// </summary>
		internal int WriteMessage(seK message) {
			// Runs first so that the card type written among the authorization fields is filled
			// from the card number when none was set.
			DetectCardType();
			message.f((byte)2);


			// Sequence number first, then the literal 'F' and "00000000", then the two-character
			// transaction type code.
			message.w(GetSequenceNumber(), 6, '0');
			message.o('F');
			message.y("00000000");
			message.y(GetTransactionTypeCode());
            message.o((GetAmountStatus() == 0) ? 'A' : 'C');
            // A non-empty EMVEntryDataSource string takes the place of the numeric
            // EntryDataSource, which otherwise goes through sef.HE.
            message.y((SafeLength(GetEMVEntryDataSource()) > 0) ? GetEMVEntryDataSource() : sef.HE(GetEntryDataSource()));
            message.y(GetCardNumber());
            message.f((byte)28);
            message.w(GetCardExpMonth(), 2, '0');
            message.w(GetCardExpYear(), 2, '0');
            message.y(GetSettlementAmount());
            message.f((byte)28);
			message.f((byte)28);
			message.f((byte)28);
			message.f((byte)28);
            // Authorization fields go to l with set numbers: date, time and approval code with 6,
            // card type and network id with 2, auth source with 1.
            message.l(GetTransactionDate(), 6);
            message.l(GetTransactionTime(), 6);
            message.l(GetApprovalCode(), 6);
            message.l(GetCardType(), 2);
            message.l(GetNetworkId(), 2);
            message.l(GetAuthSource(), 1);
            message.f((byte)28);
			// 'M' marks a health care transaction; without the flag, this field stays empty.
			if (healthCareIndicator)
				message.o('M');

			message.f((byte)28);
			WriteIndustryData(message);
			message.f((byte)28);
			WriteLevel2Data(message);
			message.f((byte)28);
			message.f((byte)28);
			message.f((byte)28);
			message.f((byte)28);
			WriteAdditionalFields(message);
			// Byte 3 here has the same value as EndOfText.
			message.f((byte)30);
			message.f((byte)3);
			return 0;
		}

		/// <summary>
		/// Each branch opens with a three-character literal chosen by industry type: 0 gives "004",
		/// 1 gives "007", 2 gives "013", 3 gives "002" and 4 gives "003". The setter keeps the type
		/// in 0 to 4, so one branch runs unless the field is written directly. Returns 0.
		/// </summary>
		private int WriteIndustryData(seK message) {
			int result=0;

			switch (GetIndustryType()) {
			case (3):
				message.y("002");
				message.C(GetInvoiceNumber(), 6, ' ');
				message.y("02");
				// When gratuityAmount.m() is 0 or J("0") holds, "0.00" is stored into the field
				// itself, so GetGratuityAmount returns it after the message is built.
				if (gratuityAmount.m() == 0 || gratuityAmount.J("0"))
					gratuityAmount.i("0.00");
				message.n(GetGratuityAmount(), 8, '0');
				message.n(GetServerNumber(), 8, '0');
				break;
			case (4):
				if (hotelInfo == null)
					throw new Nl(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
				message.y("003");
				message.n(GetInvoiceNumber(), 6, '0');
				message.w(hotelInfo.m(), 2, '0');
				message.l(hotelInfo.c(), 6);
				message.l(hotelInfo.x(), 6);
				message.w(hotelInfo.l(), 1, '0');
				message.C(hotelInfo.p(), 6, '0');
				// Likewise, an empty hotelInfo.J() value is stored back as "0.00" through R before
				// it is written.
				if (SafeLength(hotelInfo.J()) == 0)
					hotelInfo.R("0.00");
				message.n(hotelInfo.J(), 8, '0');
				break;
			case (0):
				message.y("004");
				message.n(GetInvoiceNumber(), 6, '0');
				// Industry type 0 follows the invoice number with twenty '0' characters.
				message.y("00000000000000000000");
				break;
			case (1):
				message.y("007");
				message.C(GetInvoiceNumber(), 9, ' ');
				message.l(GetECI(), 1);
				break;
			case (2):
				message.y("013");
				message.C(GetInvoiceNumber(), 16, ' ');
				message.n(GetECI(), 2, '0');
				message.y(GetGoodsIndicator() == 0 ? "P " : "D ");
				break;
			}
			return result;
		}

		/// <summary>
		/// Level 2 data is left out for health care transactions, for industry types 3 and 4, and
		/// when level2Data is null. In those cases this returns 0 and only the caller's separators
		/// remain; otherwise level2Data.x's result is returned.
		/// </summary>
		private int WriteLevel2Data(seK message) {
			if (healthCareIndicator)
				return 0;

			if (GetIndustryType() == 3 || GetIndustryType() == 4)
				return 0;


			if (level2Data == null)
				return 0;

			return level2Data.x(message);

		}

		/// <summary>
		/// Writes tag, value and byte 28 only when the value is non-empty, with null counting as
		/// empty through SafeLength. Always returns 0.
		/// </summary>
		private int WriteTaggedField(seK message, string tag, string value) {
			int result = 0;

			if (SafeLength(value) == 0)
				return 0;
			message.y(tag);
			message.y(value);
			message.f((byte)28);
			return result;
		}

		/// <summary>
		/// P1 and P2 are always written; every other tag depends on its own field or flag. Returns
		/// 0.
		/// </summary>
		private int WriteAdditionalFields(seK message) {
			int result=0;

			// Health care amounts are gathered in this separate seK so they go out together under
			// "HC". Its V() result is passed to WriteTaggedField, which writes nothing when that
			// result is empty.
			seK healthCare=new seK();
			bool hasEmvData;
			hasEmvData = emvData.m() > 0;

			message.y("P1");
			message.y(vendorId.H());
			message.y(softwareId.H());
			// hardwareSerialNum goes to C with 20 and ' ', the same 20 its setter passes to
			// fieldUtils.E.
			message.C(hardwareSerialNum.H(), 20, ' ');
			message.f((byte)28);

			message.y("P2");
			// Which literal goes out, and whether "FF" follows "40", depends only on hasEmvData.
			message.y(hasEmvData ? "72A0000000000000" : "62A0000000000000");
			message.y("4C");
			message.y("40");
			if (hasEmvData) {
				message.y("FF");
			}
			message.y("10");
			message.y("76");
			message.y("08");
			message.f((byte)28);
			if (deviceId.m() > 0) {
				message.y("DP");
				message.y(deviceId.H());
				message.f((byte)28);
			}

			// The "MT" field needs a non-empty POSEntryModeCOF. For card type "VI" it always goes
			// out, with fifteen '0' characters for a missing MIT transaction id and "0000" for a
			// missing reason code, ending in "Y". For "DS", "DC", "JC" or "CU" it needs a MIT
			// transaction id, always sends "0000" and ends in a space. Other card types get no MT
			// field.
			if (SafeLength(GetPOSEntryModeCOF()) > 0) {
				if (GetCardType() == "VI") {
					message.y("MT");
					message.y(SafeLength(GetMITTransactionId()) > 0 ? GetMITTransactionId() : "000000000000000");
					message.y(SafeLength(GetMessageReasonCode()) > 0 ? GetMessageReasonCode() : "0000");
					message.y(GetPOSEntryModeCOF());
					message.y("000000000000");
					message.y(" ");
					message.y(SafeLength(GetPOSEnvironmentCode()) > 0 ? GetPOSEnvironmentCode() : " ");
					message.y(" ");
					message.y("Y");
					message.f((byte)28);
				} else if ((GetCardType() == "DS" || GetCardType() == "DC" || GetCardType() == "JC" || GetCardType() == "CU") && SafeLength(GetMITTransactionId()) > 0) {
					message.y("MT");
					message.y(GetMITTransactionId());
					message.y("0000");
                    message.y(GetPOSEntryModeCOF());
					message.y("000000000000");
					message.y(" ");
					message.y(SafeLength(GetPOSEnvironmentCode()) > 0 ? GetPOSEnvironmentCode() : " ");
					message.y(" ");
					message.y(" ");
					message.f((byte)28);
				}
			}

			if (unattendedIndicator.m() > 0) {
				message.y("UT");
				message.y(unattendedIndicator.H());
				message.f((byte)28);
			}

			// Needs both the flag and a MedicalItemsTotal. Each other amount is added only when
			// set, in the order prescription 4U, vision 4V, clinic 4W, dental 4X. Each amount is
			// passed to n with 9 and '0'.
			if (healthCareIndicator && medicalItemsTotal.m() > 0) {
				healthCare.y("4S");
				healthCare.n(medicalItemsTotal.H(), 9, '0');
				if (prescriptionItems.m() > 0) {
					healthCare.y("4U");
					healthCare.n(prescriptionItems.H(), 9, '0');
				}
				if (visionItems.m() > 0) {
					healthCare.y("4V");
					healthCare.n(visionItems.H(), 9, '0');
				}
				if (clinicItems.m() > 0) {
					healthCare.y("4W");
					healthCare.n(clinicItems.H(), 9, '0');
				}
				if (dentalItems.m() > 0) {
					healthCare.y("4X");
					healthCare.n(dentalItems.H(), 9, '0');
				}
			}

			WriteTaggedField(message, "CD", GetCustomerDefinedData());
			WriteTaggedField(message, "VB", GetCAVVCode());
			// Works on a new Nq so that U(' '), applied when m() is 1, never alters
			// cardLevelResult itself.
			Nq cardLevel = new Nq();
			cardLevel.i(GetCardLevelResult());
			if (cardLevel.m() == 1)
				cardLevel.U(' ');
			WriteTaggedField(message, "VC", cardLevel.H());
			WriteTaggedField(message, "HC", healthCare.V());

			// With EMV data, the AI, CR, PS and TS fields each need their own value set, while EM
			// is always written: emvData.m() passed to w with 3 and '0', then the data.
			if (hasEmvData) {
				if (aid.m() > 0) {
					message.y("AI");
					message.y(aid.H());
					message.f((byte)28);
				}
				if (cardAuthCode.m() > 0) {
					message.y("CR");
					message.i(cardAuthCode.H(), 1);
					message.f((byte)28);
				}
				message.y("EM");
				message.w(emvData.m(), 3, '0');
				message.y(emvData.H());
				message.f((byte)28);
				if (psn.m() > 0) {
					message.y("PS");
					message.i(psn.H(), 2);
					message.f((byte)28);
				}
				if (transCount.m() > 0) {
					message.y("TS");
					message.n(transCount.H(), 6, '0');
					message.f((byte)28);
				}
			}
			return result;
		}

		/// <summary>
		/// Maps 1, 3, 4 and 6 to "01", "03", "04" and "06". Any other value, possible only if
		/// transactionType is written directly, gives two spaces, so the field still takes two
		/// positions.
		/// </summary>
		private string GetTransactionTypeCode() {
			switch (GetTransactionType()) {
			case (1):
				return "01";
			case (3):
				return "03";
			case (4):
				return "04";
			case (6):
				return "06";
			}
			return "  ";
		}
		/// <summary>
		/// Same value as the final byte WriteMessage writes.
		/// </summary>
		public static char EndOfText='\u0003';
	}
}
