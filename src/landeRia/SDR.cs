/*
 * Collects one card transaction's settings, writes them into a framed byte request and parses the
 * reply into readable response fields. Setters check and store each value, throwing vC with a
 * numeric code on bad input, while TT exposes many of them by setting name and TB returns the
 * settings to their defaults. The entry points fo, fS, fU, Uh, Tv and BW() set the transaction
 * type and call XT. XT clears old reply fields and writes the request segment by segment in a
 * fixed order, STX first and ETX last. UO hands the request to Tr, which checks required settings,
 * builds the header block, calls If under a lock and parses the reply with XG, or with fW for
 * batch replies; fk separately turns the same settings into a settle record string.
 */
using System;
using System.Globalization;

namespace landeRia
{
	/// <summary>
	/// Besides request settings, many public vj fields here hold values parsed from the last reply;
	/// BZ() clears most of them and XT calls BZ() before each build, so they describe only the most
	/// recent response.
	/// </summary>
	internal class SDR : iv
	{
		/// <summary>
		/// Kept in 0–3 by h(int); BW(SPU) writes a DU field only when it is non-zero, writing a '0'
		/// and then passing the value minus one to C, so 1 gives '0' followed by C(0).
		/// </summary>
		private int _DupInd;
		/// <summary>
		/// Set to 0 or 1 through m(int); in the industry-2 block XI(SPU) writes "P " for 0 and "D "
		/// for 1.
		/// </summary>
		private int _goodsind;
		/// <summary>
		/// Set only through XG(int), which accepts 0–4; XI(SPU) picks its industry block from it,
		/// and the error texts pair 1 with Direct Marketing, 3 with Restaurant and 4 with
		/// Hotel/Lodging. TB does not reset it, so it carries over between transactions.
		/// </summary>
		private int _industrytype;
		/// <summary>
		/// Restricted to 0, 1, 2, 8 or 9 by dI; Um writes it as one ASCII digit (value plus 48),
		/// and fc refuses 2 and 8 for debit.
		/// </summary>
		private int _pincapability;
		/// <summary>
		/// Set to 0 or 1 through dC. With 1, Um starts the header with "K." instead of "L.", fk may
		/// build a settle record, and an RN reply tag is also copied into _TokenResp; the U2
		/// split-shipment field is sent only when it is 0. TB leaves it unchanged.
		/// </summary>
		private int _settlemode;
		/// <summary>
		/// When true the request skips the PIN, industry, invoice and level-2 segments, XT forces
		/// card XU(1) and PIN capability 2, IP picks the "32", "33", "38" or "39" codes, and
		/// BW(SPU) adds a DT timestamp field.
		/// </summary>
		protected internal bool _fAVSOnly;
		/// <summary>
		/// Range 0–9 through dX; chooses the request layout in XT, Um and Bk and the two-character
		/// transaction code from IP.
		/// </summary>
		protected internal int _transtype;
		/// <summary>
		/// Adds the HC totals field in BW(SPU) and the 'M' flag in Ue; industries 3 and 4 reject it
		/// with 593.
		/// </summary>
		public bool _fHealthcare;
		public bool _fEMVDownload;
		/// <summary>
		/// DebugNoPost: when set, Tr returns 0 after saving the request payload and before If is
		/// called.
		/// </summary>
		protected internal bool _noRequest;
		/// <summary>
		/// FriendlyEvents: when set, Tr passes the request through Ij, which escapes control bytes
		/// before the TX hook.
		/// </summary>
		protected internal bool _notifyEvents;
		/// <summary>
		/// Offline PIN debit: together with non-empty _T3EMVData it sends the request down the same
		/// debit paths that BA() selects throughout this class.
		/// </summary>
		protected internal bool _fOfflinePIN;
		/// <summary>
		/// Forces the MT field for card types 1 and 7 even without MIT values and puts "Y" in its
		/// last position.
		/// </summary>
		protected internal bool _requestTransactionId;
		protected internal bool _isSplitShipment;
		/// <summary>
		/// First flag in the P8 field; TB sets it to true.
		/// </summary>
		protected internal bool _fPartialAuthAllowed;
		/// <summary>
		/// RequestBalanceInfo: second flag in the P8 field.
		/// </summary>
		protected internal bool _fPINCreditQuery;
		protected internal bool _fPINPrepaidCreditCard;
		protected internal bool _fReserved1;
		/// <summary>
		/// These five feature values accept any int; BW(SPU) writes each in its P2 field only when
		/// greater than zero, and otherwise a fixed default or nothing.
		/// </summary>
		protected internal int _fHostFeatures;
		protected internal int _fEMVFeatures;
		protected internal int _fPeripheralTypes;
		protected internal int _fIndustryTypes;
		protected internal int _fComCertTypes;
		protected internal bool _fReserved2;
		/// <summary>
		/// Set to -1 by TB; Tr copies the transaction type here on AVS-only sends, and IP reads it
		/// for type 4 to choose between "38", "39" and "41".
		/// </summary>
		protected internal int _binexp;
		/// <summary>
		/// Becomes true only when the DebitDetailAggregate setting is read through TT; it lets fk
		/// run for debit while the settlement mode is not 1.
		/// </summary>
		private bool _fDebitDetailAggregate;
		/// <summary>
		/// TB replaces it with a fresh instance and BQ(SPy) can swap it; fA only checks it for
		/// null, which an assignment such as BQ(null) would produce.
		/// </summary>
		internal SPy _card = new SPy();
		/// <summary>
		/// IY writes it when it is non-null and its w() is true; TB replaces it with a new
		/// instance.
		/// </summary>
		internal SDD _level2 = new SDD();
		private vj m_WorkingKey = new vj();
		private vj m_INVNUM = new vj();
		private vj _taxind = new vj();
		protected internal vj _visatid = new vj();
		private vj _DebitKsn = new vj();
		private vj _DebitPIN = new vj();
		private vj _eci = new vj();
		private vj _Freight = new vj();
		private vj _avsname = new vj();
		private vj _MerchantNumber = new vj();
		private vj _Password = new vj();
		protected internal vj _ReferenceNumber = new vj();
		public vj _TransAmount = new vj();
		private vj _UnicodeData = new vj();
		private vj _ServerNumber = new vj();
		private vj _TerminalNumber = new vj();
		private vj _TrackData = new vj();
		private vj _UserID = new vj();
		protected internal vj _cavv = new vj();
		protected internal vj _AAVOrXID = new vj();
		protected internal vj _tavv = new vj();
		/// <summary>
		/// Read by vI, vB, vX, vv, vr, vf, vy and vp; Ue and the industry-4 block of XI(SPU) write
		/// from it, and TB resets it with Y().
		/// </summary>
		internal SDA _Hotel = new SDA();
		public vj _MedicalItemsTotal = new vj();
		public vj _DispensaryItemsTotal = new vj();
		public vj _RxItemsTotal = new vj();
		public vj _ClinicItemsTotal = new vj();
		public vj _DentalItemsTotal = new vj();
		public vj _CAVVIndicator = new vj();
		public vj _Date_Local = new vj();
		public vj _AVSIndicator = new vj();
		public vj _ECIResp = new vj();
		public vj _totalsRespCode = new vj();
		public vj _bintype = new vj();
		public vj _AuthCodeCommercial = new vj();
		public vj _AVSRespCode = new vj();
		public vj _TransIDResp = new vj();
		public vj _SettlementTime = new vj();
		public vj _SettlementDate = new vj();
		public vj _Time_Local = new vj();
		public vj _TokenResp = new vj();
		public vj _RefNumResp = new vj();
		public vj _MPIORDERID = new vj();
		public vj _PinRetrievalReferenceNumber = new vj();
		public vj _EMVAuthCode = new vj();
		public vj _EMVOnlinePINResp = new vj();
		/// <summary>
		/// Holds the raw reply: Tr fills it from fQ() after every exchange, and the ParseResponse
		/// and ParseBatchResponse settings load it directly before XG or fW runs.
		/// </summary>
		public GF _responsePayload = new GF();
		private vj _BatchNum = new vj();
		private vj _NetAmount = new vj();
		public vj _CountResp = new vj();
		private vj _BatchRespCode = new vj();
		/// <summary>
		/// Parallel lists filled by fW from up to four batch detail records; entries at the same
		/// index belong to one record and are read back through fM, Y(int), d(int) and K(int).
		/// </summary>
		private vt _batchRecordTypes = new vt();
		private vt _batchCounts = new vt();
		private vt _batchAmounts = new vt();
		/// <summary>
		/// Copy of the last built request, taken in Tr before the DebugNoPost check, so the
		/// RequestPayload setting can show it even when nothing was sent.
		/// </summary>
		private GF _requestPayload = new GF();
		private vj _SystemInformation = new vj();
		public vj _CustomerDefinedData = new vj();
		protected internal vj _deviceID = new vj();
		protected internal vj _ecommIndicator = new vj();
		protected internal vj _POSEntryModeCOF = new vj();
		protected internal vj _MITTransactionId = new vj();
		protected internal vj _MessageReasonCode = new vj();
		protected internal vj _POSEnvironmentCode = new vj();
		protected internal vj _SplitShipmentTotalNumber = new vj();
		protected internal vj _SplitShipmentSequenceNumber = new vj();
		protected internal vj _UnattendedIndicator = new vj();
		protected internal vj _VendorID = new vj();
		protected internal vj _softwareID = new vj();
		protected internal vj _SerialNumber = new vj();
		protected internal vj _Surcharge = new vj();
		protected internal vj _DeviceType = new vj();
		protected internal vj _RecurringSubmissionType = new vj();
		protected internal vj _T3UCAFCollectionIndicator = new vj();
		protected internal vj _T3DigitalPaymentCryptogram = new vj();
		protected internal vj _T3DirectoryServerTxnID = new vj();
		protected internal vj _T3ProgramProtocol = new vj();
		protected internal vj _T3EMVData = new vj();
		protected internal vj _T3EMVOnlinePIN = new vj();
		protected internal vj _T3EMVOnlineKSN = new vj();
		protected internal vj _EMVEntryDataSource = new vj();
		protected internal vj _DS_ProcCode = new vj();
		protected internal vj _DS_SysTraceAudNum = new vj();
		protected internal vj _DS_POSEntryMode = new vj();
		protected internal vj _DS_PINCap = new vj();
		protected internal vj _DS_TrackDataCond = new vj();
		protected internal vj _DS_AuthAmount = new vj();
		protected internal vj _cavvRespCode = new vj();
		protected internal vj _cardBalance = new vj();
		protected internal vj _CashbackBalance = new vj();
		protected internal vj _CashbackBalCurrency = new vj();
		protected internal vj _NetFinancialBalance = new vj();
		protected internal vj _NetFinBalCurrency = new vj();
		protected internal vj _PINPartialAuthResponseCode = new vj();
		/// <summary>
		/// TB resets it with K(); fk builds its own SPW for card values rather than using this one.
		/// </summary>
		protected internal SPW _trackParser = new SPW();
		public SPv _validator = new SPv();
		private vj _ApprovalCode = new vj();
		public vj _ReferenceNumberRet = new vj();
		private vj _T3AuthDateTime = new vj();
		/// <summary>
		/// Emptied and then filled by fk through sm.UT; fk returns its text as the settle record.
		/// </summary>
		internal vj _settleRecord = new vj();

		/// <summary>
		/// The two arguments go straight to the base constructor; only _noRequest, _settlemode and
		/// vs("1.0") are set here, and Tr repeats vs("1.0") on every send.
		/// </summary>
		public SDR(Object sbt, Object sbt1) : base(sbt, sbt1)
		{
			_noRequest = false;
			_settlemode = 0;
			vs("1.0");
		}

		/// <summary>
		/// Warnings raised through B in this class (codes 519, 545 and 599) are dropped here; a
		/// subclass that overrides B receives them.
		/// </summary>
		public override void B(int sbt, string sbt1)
		{
		}

        /// <summary>
        /// TB(byte[], int) and TX(byte[], int) are the reply and request logging hooks: TD passes
        /// the escaped reply to TB, and Ij or Tr pass the request to TX. They forward to BU and Bc,
        /// both empty here, and are unrelated to the parameterless TB() reset.
        /// </summary>
        public virtual void BU(byte[] data) { }
        public virtual void Bc(byte[] data) { }
        public virtual void TB(byte[] data, int sbt) { BU(data); }
        public virtual void TX(byte[] data, int sbt) { Bc(data); }

		public string XI()
		{
			return m_WorkingKey.K();
		}

		public string XB()
		{
			return m_INVNUM.K();
		}

		public string XX()
		{
			return _taxind.K();
		}

		public string Xv()
		{
			return _visatid.K();
		}

		public string Xr()
		{
			return _DebitKsn.K();
		}

		public string Xf()
		{
			return _DebitPIN.K();
		}

		public int Xy()
		{
			return _DupInd;
		}

		public string Xp()
		{
			return _eci.K();
		}

		public int XH()
		{
			return _goodsind;
		}

		public string XE()
		{
			return _Freight.K();
		}

		public int XD()
		{
			return _industrytype;
		}

		public string Xn()
		{
			return _avsname.K();
		}

		public string XM()
		{
			return _MerchantNumber.K();
		}

		public string XS()
		{
			return _Password.K();
		}

		public int Xo()
		{
			return _pincapability;
		}

		public virtual string XL()
		{
			return _ReferenceNumber.K();
		}

		/// <summary>
		/// Returns _TransAmount through h() as an int; fk passes this number to the settle record,
		/// while Um writes the stored text of the same field.
		/// </summary>
		public int XU()
		{
			return _TransAmount.h();
		}

		public string Xc()
		{
			return _UnicodeData.K();
		}

		public string Xk()
		{
			return _ServerNumber.K();
		}

		public int XW()
		{
			return _settlemode;
		}

		public string XQ()
		{
			return _TerminalNumber.K();
		}

		public string XA()
		{
			return _TrackData.K();
		}

		public string XZ()
		{
			return _UserID.K();
		}

		public string vJ()
		{
			return _cavv.K();
		}

		public string vT()
		{
			return _AAVOrXID.K();
		}

		public string vG()
		{
			return _tavv.K();
		}

		public int vL()
		{
			return _transtype;
		}

		public string vI()
		{
			return _Hotel.P();
		}

		public int vB()
		{
			return _Hotel.K();
		}

		public string vX()
		{
			return _Hotel.N();
		}

		public int vv()
		{
			return _Hotel.j();
		}

		public string vr()
		{
			return _Hotel.g();
		}

		public string vf()
		{
			return _Hotel.C();
		}

		public bool vy()
		{
			return _Hotel.s();
		}

		public int vp()
		{
			return _Hotel.d();
		}

		public string vH()
		{
			return _deviceID.K();
		}

		public string vE()
		{
			return _ecommIndicator.K();
		}

        public string vD()
        {
            return _POSEntryModeCOF.K();
        }

        public string vn()
        {
            return _MITTransactionId.K();
        }

        public string vM()
        {
            return _MessageReasonCode.K();
        }

        public string vS()
        {
            return _POSEnvironmentCode.K();
        }

		public string vo()
		{
			return _SplitShipmentTotalNumber.K();
		}

		public string vU()
		{
			return _SplitShipmentSequenceNumber.K();
		}

		public string vc()
		{
			return _UnattendedIndicator.K();
		}

		public string vk()
		{
			return _SystemInformation.K();
		}

		public string vW()
		{
			return _VendorID.K();
		}

		public string vQ()
		{
			return _softwareID.K();
		}

		public string vA()
		{
			return _SerialNumber.K();
		}

		public string vZ()
		{
			return _Surcharge.K();
		}

		public string rJ()
		{
			return _DeviceType.K();
		}

		public string rT()
		{
			return _RecurringSubmissionType.K();
		}

		public string rG()
		{
			return _T3DigitalPaymentCryptogram.K();
		}

		public string rL()
		{
			return _T3UCAFCollectionIndicator.K();
		}

		public string rI()
		{
			return _T3DirectoryServerTxnID.K();
		}

		public string rB()
		{
			return _T3ProgramProtocol.K();
		}

		public string rX()
		{
			return _T3EMVData.K();
		}

		public string rv()
		{
			return _T3EMVOnlinePIN.K();
		}

		public string rr()
		{
			return _T3EMVOnlineKSN.K();
		}

		public string rf()
		{
			return _EMVEntryDataSource.K();
		}

		public int ry()
		{
			return _fHostFeatures;
		}

		public int rp()
		{
			return _fEMVFeatures;
		}

		public int rH()
		{
			return _fIndustryTypes;
		}

		public int rE()
		{
			return _fPeripheralTypes;
		}

		public int rD()
		{
			return _fComCertTypes;
		}

		public string rn()
		{
			return _ApprovalCode.K();
		}

		public string rM()
		{
			return _T3AuthDateTime.K();
		}

		public string rS()
		{
			return _ReferenceNumberRet.K();
		}

		public SPy ro()
		{
			return _card;
		}

		public virtual void BQ(SPy card)
		{
			_card = card;
		}

		public string rU()
		{
			return _CAVVIndicator.K();
		}

		public string rc()
		{
			return _AVSIndicator.K();
		}

		public string rk()
		{
			return _AuthCodeCommercial.K();
		}

		public string rW()
		{
			return _AVSRespCode.K();
		}

		public string rQ()
		{
			return _TransIDResp.K();
		}

		public string rA()
		{
			return _TokenResp.K();
		}

		public string rZ()
		{
			return _RefNumResp.K();
		}

		public string fJ()
		{
			return _MPIORDERID.K();
		}

		public string fT()
		{
			return _Time_Local.K();
		}

		public string fG()
		{
			return _Date_Local.K();
		}

		public string fL()
		{
			return _SettlementDate.K();
		}

		public string fI()
		{
			return _SettlementTime.K();
		}

		public string fB()
		{
			return _cavvRespCode.K();
		}

		public string fX()
		{
			return _bintype.K();
		}

		public string fv()
		{
			return _totalsRespCode.K();
		}

		public string fr()
		{
			return _cardBalance.K();
		}

		public string ff()
		{
			return _EMVAuthCode.K();
		}

		public string fy()
		{
			return _EMVOnlinePINResp.K();
		}

		public bool fp()
		{
			return _fEMVDownload;
		}

		public string fH()
		{
			return _NetAmount.K();
		}

		public string fE()
		{
			return _BatchRespCode.K();
		}

		public string fD()
		{
			return _ECIResp.K();
		}

		public string fn()
		{
			return _BatchNum.K();
		}

		/// <summary>
		/// Number of batch detail records parsed by the last fW; Y(int), d(int) and K(int) below
		/// index the three parallel lists with the same position.
		/// </summary>
		public int fM()
		{
			return _batchRecordTypes.P();
		}

		public string Y(int i)
		{
			return _batchRecordTypes.s(i);
		}

		public string d(int i)
		{
			return _batchCounts.s(i);
		}

		public string K(int i)
		{
			return _batchAmounts.s(i);
		}

		/// <summary>
		/// Working key; Um writes XI() with width 4, the same number passed to the validator here.
		/// </summary>
		public int g(string s)
		{
			return _validator.z(m_WorkingKey, s, 4);
		}

		/// <summary>
		/// Invoice number: SPv.AA receives the input with the character set " .,-#". When the
		/// stored value then has more than 20 characters, TZ(20) is applied and its result
		/// returned; UZ writes XB() followed by FS.
		/// </summary>
		public int C(string s)
		{
			SPv.AA(m_INVNUM, s, " .,-#");
			if (m_INVNUM.g() > 20)
				return m_INVNUM.TZ(20);
			return 0;
		}

		/// <summary>
		/// Tax indicator, written after the invoice number by UZ.
		/// </summary>
		public int P(string s)
		{
			return _validator.z(this._taxind, s, 9);
		}

		/// <summary>
		/// Value returned by Xv(); Ue writes it after the PIN block on debit, and IP uses its
		/// emptiness to choose between "21" and "22" for debit type 0.
		/// </summary>
		public int N(string s)
		{
			return _validator.z(this._visatid, s, 9);
		}

		/// <summary>
		/// Debit KSN: empty input clears it, exactly 16 characters are stored, and any other length
		/// throws 501, so a 15-character value fails. BA() is true while either PIN or KSN is set,
		/// so clearing both takes a transaction off the debit path.
		/// </summary>
		public int s(string s)
		{
			if (TL(s) == 0)
				return _DebitKsn.TI("");
			if (!(TL(s) == 16))
				throw new vC(501, "KSN must be exactly 16 characters in length.");
			else
				return _DebitKsn.TI(s);
		}

		/// <summary>
		/// Debit PIN, with the same rules as the KSN setter: empty clears, 16 characters are
		/// stored, anything else throws 501. Ue later requires the PIN and KSN lengths to match,
		/// which under these rules means both are 16.
		/// </summary>
		public int j(string s)
		{
			if (TL(s) == 0)
				return _DebitPIN.TI("");
			if (!(TL(s) == 16))
				throw new vC(501, "PIN must be exactly 16 characters in length.");
			else
				return _DebitPIN.TI(s);
		}

		/// <summary>
		/// Accepts 0 through 3; 4 or a negative value throws 511 and leaves the old value.
		/// </summary>
		public int h(int i)
		{
			if (i < 0 || !(i < 4))
				throw new vC(511, "Invalid Duplicate Indicator value.");
			_DupInd = i;
			return 0;
		}

		/// <summary>
		/// ECI, as the error text calls it: empty input clears it. The condition is true when D(s,
		/// v) returns 0 for one of the listed values " " and "1" to "8", or for "20"; only then is
		/// the value stored through the validator with 2, and any other input throws 593.
		/// </summary>
		public int O(string s)
		{
			if (TL(s) == 0)
				return _eci.A();
			if (!(D(s, " ") != 0 && D(s, "1") != 0 && D(s, "2") != 0 && D(s, "3") != 0 && D(s, "4") != 0 && D(s, "5") != 0 && D(s, "6") != 0 && D(s, "7") != 0 && D(s, "8") != 0) || D(s, "20") == 0)
			{
				return _validator.z(_eci, s, 2);
			}
			else
				throw new vC(593, "Invalid ECI - valid values are <space>, a value from 1-8, or 20.");
		}

		/// <summary>
		/// Goods indicator: 0 or 1; anything else throws 511.
		/// </summary>
		public int m(int i)
		{
			if (i >= 0 && i < 2)
			{
				_goodsind = i;
				return 0;
			}
			else
				throw new vC(511, "Invalid Goods Indicator.");
		}

		/// <summary>
		/// Freight value; for industry 3, XI(SPU) replaces an empty or "0" value with "0.00" and
		/// then demands a decimal point.
		/// </summary>
		public int e(string s)
		{
			return _validator.s(_Freight, s, 8, 4);
		}

		/// <summary>
		/// Sets ECI to "7" before the range check, so an out-of-range argument that throws 511
		/// still leaves ECI at "7". Worked cases: XG(2) also sets PIN capability 2; XG(1) sets PIN
		/// capability 2 and then ECI "1"; 0, 3 and 4 keep ECI "7" and leave the PIN capability
		/// unchanged.
		/// </summary>
		public virtual int XG(int i)
		{
			O("7");
			if (i >= 0 && i < 5)
			{
				_industrytype = i;
				switch (_industrytype)
				{
					case 2:
						{
							dI(2);
							break;
						}

					case 1:
						{
							dI(2);
							O("1");
							break;
						}

					case 0:
						{
							break;
						}
				}
				return 0;
			}
			else
				throw new vC(511, "Invalid Industry Type.");
		}

		public int dY(string s)
		{
			return _validator.z(_avsname, s, 16);
		}

		public int dd(string s)
		{
			return _validator.z(_MerchantNumber, s, 12);
		}

		public void dU(string s)
		{
			_Password.TI(s);
		}

		/// <summary>
		/// Accepts only 0, 1, 2, 8 and 9; fc later rejects 2 and 8 for debit, and XT forces 2 for
		/// AVS-only requests.
		/// </summary>
		public virtual int dI(int i)
		{
			if (i == 0 || i == 1 || i == 2 || i == 8 || i == 9)
			{
				_pincapability = i;
				return 0;
			}
			else
				throw new vC(511, "Invalid PIN Capability Code. Please see documentation for a list of valid values.");
		}

		/// <summary>
		/// Reference number; when it is set, BW(SPU) sends it as RN with width 12.
		/// </summary>
		public virtual int XL(string s)
		{
			return _validator.z(_ReferenceNumber, s, 12);
		}

		/// <summary>
		/// Transaction amount, read back as text by Um and as an int by XU for fk.
		/// </summary>
		public int dK(int i)
		{
			return _validator.AT(_TransAmount, i, 2400);
		}

		/// <summary>
		/// Stores the value Xc() returns, which Tr passes to If on each send; TB sets its default.
		/// </summary>
		public int dQ(string s)
		{
			return _UnicodeData.TI(s);
		}

		public int dg(string s)
		{
			return _validator.z(_ServerNumber, s, 8);
		}

		/// <summary>
		/// Accepts 0 or 1. For any other value, when the mode is currently 1 the duplicate
		/// indicator is first reset to 0; then 511 is thrown and the mode stays as it was.
		/// </summary>
		public int dC(int i)
		{
			if (i == 0 || i == 1)
			{
				_settlemode = i;
				return 0;
			}
			else
			{
				if (_settlemode == 1)
					h(0);
				throw new vC(511, "Invalid SettlementMode.");
			}
		}

		/// <summary>
		/// Terminal number; Um and the Auth-TID header line in Tf both write it with width 3.
		/// </summary>
		public int dr(string s)
		{
			return _validator.z(_TerminalNumber, s, 3);
		}

		/// <summary>
		/// Track data; BZ(SPU) writes it followed by FS, and BW() stores "0.00" here before a type
		/// 9 request.
		/// </summary>
		public int dv(string s)
		{
			return _validator.s(_TrackData, s, 9, 4);
		}

		/// <summary>
		/// User ID and password are stored without checks, but BQ() refuses to send while either is
		/// empty.
		/// </summary>
		public int dB(string s)
		{
			return _UserID.TI(s);
		}

		/// <summary>
		/// Length gate: the first clause passes empty input and 28 characters, and the second
		/// passes 32; 30 characters reach the throw with 511.
		/// </summary>
		public int dP(string s)
		{
			if (!(TL(s) != 0 && TL(s) != 28) || TL(s) == 32)
				return _cavv.TI(s);
			throw new vC(511, "CAVV must be a 28 or 32 character Base 64 encoded value.");
		}

		/// <summary>
		/// A 28-character value is run through e() and P() on a scratch vj and the result is
		/// stored, the same treatment BW(SPU) gives CAVV and TAVV before sending. A 40-character
		/// value is stored as given, empty input clears, and anything else throws 511.
		/// </summary>
		public int dN(string s)
		{
			if (TL(s) == 0)
			{
				_AAVOrXID.A();
				return 0;
			}
			else if (TL(s) == 28)
			{
				vj sbt = new vj();
				sbt.TI(s);
				sbt.e();
				sbt.P();
				_AAVOrXID.TI(sbt.K());
				return 0;
			}
			else if (TL(s) == 40)
				return _AAVOrXID.TI(s);
			else
				throw new vC(511, "XID must be a 40 character plaintext or 28 character Base 64 encoded value.");
		}

		/// <summary>
		/// Only empty input or exactly 28 characters pass; other lengths throw 511.
		/// </summary>
		public int dT(string s)
		{
			if (TL(s) == 0 || TL(s) == 28)
				return _tavv.TI(s);
			throw new vC(511, "TAVV must be a 28 Base 64 encoded value.");
		}

		/// <summary>
		/// Transaction types 0–9. The entry points set fo 0, fS 1, Uh 2, fU 3, Tv 4 and BW() 9,
		/// while BQ(), Um and IP also handle 5 to 8.
		/// </summary>
		public int dX(int i)
		{
			if (i >= 0 && i < 10)
			{
				_transtype = i;
				return 0;
			}
			else
				throw new vC(511, "Invalid transaction type.");
		}

		/// <summary>
		/// Empty or exactly 4 characters; BW(SPU) sends a DP field only when it is set.
		/// </summary>
		public int df(string s)
		{
			if (TL(s) != 0 && !(TL(s) == 4))
				throw new vC(593, "DeviceID must be 4 characters long (zero-fill if specified value is less than 4 characters)");
			return _deviceID.TI(s);
		}

		/// <summary>
		/// A scratch vj checks the value: non-empty input whose h() is below 5, or above 8 and not
		/// 20, throws 593. The field is then cleared, and a one-character value gets "0" through TI
		/// before the value is added with A, so "7" is stored after a leading "0" while "20" goes
		/// in unchanged.
		/// </summary>
		public int ds(string s)
		{
			vj sbt = new vj();
			sbt.TI(s);
			if (sbt.g() > 0 && (sbt.h() < 5 || sbt.h() > 8 && !(sbt.h() == 20)))
				throw new vC(593, "ECommerceIndicator must be one of those values: 5, 6, 7, 8, or 20.");

			_ecommIndicator.A();
			if (sbt.g() == 1)
				_ecommIndicator.TI("0");
			return _ecommIndicator.A(sbt.K());
		}

        /// <summary>
        /// Only "Y" or "y" pass, and empty input clears. BW(SPU) sends the value in CF and inside
        /// the MT field.
        /// </summary>
        public int dW(string s)
        {
            if (TL(s) == 0)
                return _POSEntryModeCOF.A();
            if (D(s,"Y") != 0 && D(s,"y") != 0)
                throw new vC(593, "POSEntryModeCOF must be set 'Y'");
            return _POSEntryModeCOF.TI(s);
        }

        /// <summary>
        /// MIT transaction ID; its width of 15 matches the 15 zeros BW(SPU) writes in the MT field
        /// when it is absent.
        /// </summary>
        public int dA(string s)
        {
            return _validator.z(_MITTransactionId, s, 15);
        }

        /// <summary>
        /// Message reason code; "0000" fills its place in MT when it is empty.
        /// </summary>
        public int dj(string s)
        {
            return _validator.z(_MessageReasonCode, s, 4);
        }

        /// <summary>
        /// POS environment code of one character; MT writes a single space when it is empty. BQ()
        /// demands it for card types 4, 5, 6 and 9 whenever an MIT ID is given.
        /// </summary>
        public int dL(string s)
        {
            return _validator.z(_POSEnvironmentCode, s, 1);
        }

		/// <summary>
		/// Split shipment counts; BW(SPU) writes both in a U2 field only in settlement mode 0, with
		/// IsSplitShipment on and both values set.
		/// </summary>
		public int dh(string s)
		{
			return _validator.z(this._SplitShipmentTotalNumber, s, 2);
		}

		public int dO(string s)
		{
			return _validator.z(this._SplitShipmentSequenceNumber, s, 2);
		}

		/// <summary>
		/// Empty or exactly 2 characters; any other length throws 593.
		/// </summary>
		public int dm(string s)
		{
			if ((TL(s)) > 0 && !(TL(s) == 2))
				throw new vC(593, "Value of Unattended Indicator is invalid.");
			return this._UnattendedIndicator.TI(s);
		}

		/// <summary>
		/// System information; TB seeds it with a fixed value.
		/// </summary>
		public int de(string s)
		{
			return _validator.z(this._SystemInformation, s, 23);
		}

		public int dZ(string s)
		{
			return _validator.z(this._VendorID, s, 4);
		}

		/// <summary>
		/// Software ID, written right after the vendor ID in the P1 field.
		/// </summary>
		public int UY(string s)
		{
			return _validator.z(this._softwareID, s, 4);
		}

		public int Ud(string s)
		{
			// Serial number, sent in the P1 field with width 20.
			return _validator.z(this._SerialNumber, s, 20);
		}

		public int UU(string s)
		{
			// Surcharge; BW(SPU) sends it as IS when it is set.
			return _validator.s(this._Surcharge, s, 8, 4);
		}

		public int UI(string s)
		{
			return _validator.z(this._DeviceType, s, 2);
		}

		/// <summary>
		/// Only "F" or "S", and empty input clears. BW(SPU) sends it as RE followed by "R" and the
		/// value.
		/// </summary>
		public int UK(string s)
		{
			if (TL(s) == 0)
				return _RecurringSubmissionType.A();
			if (D(s, "F") != 0 && D(s, "S") != 0)
				throw new vC(593, "RecurringSubmissionType must be set to either 'F' or 'S'");
			return _RecurringSubmissionType.TI(s);
		}

		/// <summary>
		/// UCAF collection indicator: empty or one character. TB defaults it to "2", and the SC
		/// field in BW(SPU) carries it.
		/// </summary>
		public int UQ(string s)
		{
			if ((TL(s) == 0) || (TL(s) == 1))
				return _T3UCAFCollectionIndicator.TI(s);
			throw new vC(501, "Invalid length for UCAFCollectionIndicator. It must be 1 byte long.");
		}

		/// <summary>
		/// Empty or 28 characters; sent in the SC field for card type 2, and its presence alone can
		/// start the CAVV branch for transaction types 0 and 1.
		/// </summary>
		public int Ug(string s)
		{
			if ((TL(s) == 0) || (TL(s) == 28))
				return _T3DigitalPaymentCryptogram.TI(s);
			throw new vC(501, "Invalid length for DigitalPaymentCryptogram. It must be 28 bytes long.");
		}

		/// <summary>
		/// Empty or exactly 36 characters; other lengths throw 501.
		/// </summary>
		public int UC(string s)
		{
			if ((TL(s) == 0) || (TL(s) == 36))
				return _T3DirectoryServerTxnID.TI(s);
			throw new vC(501, "Invalid length for DirectoryServerTxnID. It must be 36 bytes long.");
		}

		/// <summary>
		/// Non-empty input must pass _validator.b and give a number from 1 to 9 through base.j; 0
		/// and 10 throw 511.
		/// </summary>
		public int Ur(string s)
		{
			if (TL(s) == 0 || (_validator.b(s) && base.j(s) >= 1 && !(base.j(s) > 9)))
				return _T3ProgramProtocol.TI(s);
			throw new vC(511, "Invalid ProgramProtocol. Must be between 0 and 9, inclusive.");
		}

		/// <summary>
		/// EMV data is stored without checks; IN later parses it, rewrites the field and sends it
		/// as EM.
		/// </summary>
		public int Uv(string s)
		{
			return _T3EMVData.TI(s);
		}

		/// <summary>
		/// The validator gets 16 here, and IN separately throws 501 unless both the online PIN and
		/// the online KSN are exactly 16 when they are sent.
		/// </summary>
		public int UB(string s)
		{
			return _validator.z(_T3EMVOnlinePIN, s, 16);
		}

		public int UP(string s)
		{
			return _validator.z(_T3EMVOnlineKSN, s, 16);
		}

		public int UN(string s)
		{
			return _validator.z(_EMVEntryDataSource, s, 2);
		}

		/// <summary>
		/// Stores any int; the value feeds the P2 field in BW(SPU), where zero means the default.
		/// </summary>
		public int UT(int i)
		{
			_fHostFeatures = i;
			return 0;
		}

		public int UX(int i)
		{
			_fEMVFeatures = i;
			return 0;
		}

		public int Uf(int i)
		{
			_fPeripheralTypes = i;
			return 0;
		}

		public int Us(int i)
		{
			_fIndustryTypes = i;
			return 0;
		}

		public int UW(int i)
		{
			_fComCertTypes = i;
			return 0;
		}

		/// <summary>
		/// Approval code; Bk writes it with width 6 for type 2 requests, and XT refuses type 2
		/// while it is empty.
		/// </summary>
		public int UA(string s)
		{
			return _validator.z(_ApprovalCode, s, 6);
		}

		/// <summary>
		/// Stored as T3AuthDateTime; Um writes it with width 8 at the end of a type 4 header.
		/// </summary>
		public int Uj(string s)
		{
			return _validator.z(_T3AuthDateTime, s, 8);
		}

		/// <summary>
		/// Stored reference for type 4; Bk writes it with width 8, and XT refuses type 4 while it
		/// is empty.
		/// </summary>
		public int UL(string s)
		{
			return _validator.z(_ReferenceNumberRet, s, 8);
		}

		/// <summary>
		/// Resets request settings through their own setters, so each empty-input branch does the
		/// clearing, and then clears reply fields with BZ(). It does not call XG(int) or dC, so the
		/// industry type and the settlement mode survive a reset.
		/// </summary>
		public override void TB()
		{
			base.TB();
			base.vw(4);
			// Calling s("") and j("") clears both debit fields, which makes BA() false again.
			g("");
			C("");
			P("");
			N("");
			s("");
			j("");
            _fDebitDetailAggregate = false;
			h(0);
			this.O("");
			m(0);
			_Freight.A();
			dY("");
			dd("");
			dU("");
			dI(0);
			XL("");
			dK(0);
			// Xc() returns this value and Tr passes it to If on every send, so this is the default
			// for that call.
			dQ("https://netconnect1.chasepaymentech.com/NetConnect/controller");
			dg("");
			dr("");
			dv("");
			dB("");
			dP("");
			dN("");
			dT("");
			_fAVSOnly=false;
			// Type 0 is the default; each entry point sets its own type before XT anyway.
			dX(0);
			UA("");
			Uj("");
			UL("");
			_Hotel.Y();
			_fHealthcare=false;
			_MedicalItemsTotal.A();
			_DispensaryItemsTotal.A();
			_RxItemsTotal.A();
			_ClinicItemsTotal.A();
			_DentalItemsTotal.A();
			_CustomerDefinedData.A();
			_deviceID.A();
			_ecommIndicator.A();
			_POSEntryModeCOF.A();
			_MITTransactionId.A();
			_MessageReasonCode.A();
			_POSEnvironmentCode.A();
			_requestTransactionId=false;
			_isSplitShipment=false;
			_SplitShipmentTotalNumber.A();
			_SplitShipmentSequenceNumber.A();
			_UnattendedIndicator.A();
			// Default system information, vendor ID and software ID; the last two open the P1
			// field of every request.
			de("DIRPAYI110613VERSION6.0");
			_VendorID.TI("0076");
			_softwareID.TI("010C");
			_SerialNumber.A();
			_Surcharge.A();
			_RecurringSubmissionType.TI("");
			_DeviceType.TI("");
			_fOfflinePIN=false;
			// The UCAF collection indicator starts at "2", not empty.
			_T3UCAFCollectionIndicator.TI("2");
			_T3DigitalPaymentCryptogram.A();
			_T3DirectoryServerTxnID.A();
			_T3ProgramProtocol.A();
			_T3EMVData.A();
			_T3EMVOnlineKSN.A();
			_T3EMVOnlinePIN.A();
			_EMVEntryDataSource.A();
			_fHostFeatures=0;
			_fEMVFeatures=0;
			_fPeripheralTypes=0;
			_fIndustryTypes=0;
			_fComCertTypes=0;
			// Fresh card and level-2 objects, so values from a previous transaction do not reach
			// BA(SPU) or IY.
			_card=new SPy();
			_level2=new SDD();
			// Partial authorizations default to allowed, so the P8 field starts with '1'.
			_fPartialAuthAllowed=true;
			_fReserved1=false;
			_fPINCreditQuery=false;
			_noRequest=false;
			_notifyEvents=false;
			_trackParser.K();
			// -1 matches neither 0 nor 3, so IP returns "41" for type 4 until an AVS-only send
			// sets _binexp.
			_binexp=-1;
			// Clears the reply fields, so the getters return empty values after a reset.
			BZ();
		}

		/// <summary>
		/// Handles settings by name. Each branch tests c.h with a name; when c.d() is true it
		/// returns the current value as text, and otherwise it passes c.Q(), c.C(), c.P() or c.g()
		/// to the matching setter and returns an empty string. A write to a read-only name falls
		/// through to base.TT(c), as does any name not matched.
		/// </summary>
		protected internal override String TT(vE c)
		{
			// Reading this name switches on _fDebitDetailAggregate and returns the settle record
			// built by fk, so a read has side effects and can throw 594 from fk.
			if (c.h("DebitDetailAggregate"))
			{
				if (c.d())
				{
					_fDebitDetailAggregate = true;
					return fk() ?? "";
				}
			}
			else if (c.h("AllowPartialAuths"))
			{
				if (c.d())
				{
					return _fPartialAuthAllowed ? "True" : "False";
				}
				_fPartialAuthAllowed = c.C();
				return "";
			}
			else if (c.h("BalanceInquiry"))
			{
                // Runs a full type 9 request through BW() whether the name is read or written, and
                // returns an empty string either way.
                BW();
				return "";
			}
			else if (c.h("CAVV"))
			{
				if (c.d())
					return this.vJ();
				dP(c.Q());
				return "";
			}
			else if (c.h("TAVV"))
			{
				if (c.d())
					return this.vG();
				dT(c.Q());
				return "";
			}
			else if (c.h("CustomerDefinedData"))
			{
				if (c.d())
					return _CustomerDefinedData.K();
				// After storing, values longer than 30 characters are cut with TZ(30).
				_CustomerDefinedData.TI(c.Q());
				if (_CustomerDefinedData.g() > 30)
					_CustomerDefinedData.TZ(30);
				return "";
			}
			else if (c.h("DebugNoPost"))
			{
				if (c.d())
					return _noRequest ? "True" : "False";
				// When true, Tr stops after saving the request payload and returns 0 without
				// calling If or parsing anything.
				_noRequest = c.C();
				return "";
			}
			else if (c.h("DeviceID"))
			{
				if (c.d())
					return vH();
				df(c.Q());
				return "";
			}
			else if (c.h("ECommerceIndicator"))
			{
				if (c.d())
					return this.vE();
				ds(c.Q());
				return "";
			}
            else if (c.h("POSEntryModeCOF"))
            {
                if (c.d())
                    return this.vD();
                dW(c.Q());
                return "";
            }
            else if (c.h("MITTransactionId"))
            {
                if (c.d())
                    return this.vn();
                dA(c.Q());
                return "";
            }
            else if (c.h("MessageReasonCode"))
            {
                if (c.d())
                    return vM();
                dj(c.Q());
                return "";
            }
            else if (c.h("POSEnvironmentCode"))
            {
                if (c.d())
                    return this.vS();
                dL(c.Q());
                return "";
            }
			else if (c.h("RequestTransactionId"))
			{
				if (c.d())
					return _requestTransactionId ? "True" : "False";
				_requestTransactionId = c.C();
				return "";
			}
			else if (c.h("IsSplitShipment"))
			{
				if (c.d())
					return _isSplitShipment ? "True" : "False";
				_isSplitShipment = c.C();
				return "";
			}
			else if (c.h("SplitShipmentTotalNumber"))
			{
				if (c.d())
					return this.vo();
				dh(c.Q());
				return "";
			}
			else if (c.h("SplitShipmentSequenceNumber"))
			{
				if (c.d())
					return vU();
				dO(c.Q());
				return "";
			}
			else if (c.h("UnattendedIndicator"))
			{
				if (c.d())
					return vc();
				dm(c.Q());
				return "";
			}
			else if (c.h("DiscoverProcessingCode"))
			{
				// These six read-only names return values parsed from the DA tag by XJ(string),
				// and BZ() does not clear them.
				if (c.d())
					return _DS_ProcCode.K();
			}
			else if (c.h("DiscoverSystemTraceAuditNumber"))
			{
				if (c.d())
					return _DS_SysTraceAudNum.K();
			}
			else if (c.h("DiscoverPOSEntryMode"))
			{
				if (c.d())
					return _DS_POSEntryMode.K();
			}
			else if (c.h("DiscoverPINCapabability"))
			{
				if (c.d())
					return _DS_PINCap.K();
			}
			else if (c.h("DiscoverTrackDataCondition"))
			{
				if (c.d())
					return _DS_TrackDataCond.K();
			}
			else if (c.h("DiscoverAuthAmount"))
			{
				if (c.d())
					return _DS_AuthAmount.K();
			}
			else if (c.h("FirewallAutoDetect"))
			{
				// The firewall settings are passed to and read from bff without any checks here.
				if (c.d())
					return bff.a() ? "True" : "False";
				bff.b(c.C());
				return "";
			}
			else if (c.h("FirewallHost"))
			{
				if (c.d())
					return bff.e();
				bff.s(c.g());
				return "";
			}
			else if (c.h("FirewallPort"))
			{
				if (c.d())
					return bff.w().ToString()??"";
				bff.w(c.P());
				return "";
			}
			else if (c.h("FirewallType"))
			{
				if (c.d())
					return bff.u().ToString()??"";
				bff.m(c.P());
				return "";
			}
			else if (c.h("FirewallUser"))
			{
				if (c.d())
					return bff.s();
				bff.Y(c.g());
				return "";
			}
			else if (c.h("FirewallPassword"))
			{
				if (c.d())
					return bff.O();
				bff.C(c.g());
				return "";
			}
			else if (c.h("FriendlyEvents"))
			{
				if (c.d())
				{
					return _notifyEvents ? "True" : "False";
				}
				_notifyEvents = c.C();
				return "";
			}
			else if (c.h("HardwareSerialNum"))
			{
				if (c.d())
					return vA();
				Ud(c.Q());
				return "";
			}
			else if (c.h("ParseBatchResponse"))
			{
				// Write-only: loads the given text as the reply and parses it with fW, so a saved
				// batch reply can be parsed without sending.
				if (!(c.d()))
				{
					_responsePayload.w(c.Q());
					fW();
				}
			}
			else if (c.h("ParseResponse"))
			{
				// The same for an authorization reply, parsed with XG.
				if (!(c.d()))
				{
					_responsePayload.w(c.Q());
					XG();
				}
			}
			else if (c.h("RawRequest"))
			{
				if (c.d())
				{
					// Combines ceo and the @if() text in one vj and returns its text.
					vj sbt = new vj();
					sbt.TB(ceo);
					sbt.A(@if());
					return sbt.K();
				}
			}
			else if (c.h("RawResponse"))
			{
				if (c.d())
				{
					// Combines iY(), iN() and iD() with landeRia.vU.c between them.
					vj sbt = new vj();
					sbt.TI(iY());
					sbt.Z(landeRia.vU.c);
					sbt.A(iN());
					sbt.Z(landeRia.vU.c);
					sbt.Z(iD());
					return sbt.K();
				}
			}
			else if (c.h("DeviceType"))
			{
				if (c.d())
					return rJ();
				UI(c.Q());
				return "";
			}
			else if (c.h("RecurringSubmissionType"))
			{
				if (c.d())
					return rT();
				UK(c.Q());
				return "";
			}
			else if (c.h("RequestBalanceInfo"))
			{
				// Reads and writes _fPINCreditQuery, the second flag in the P8 field.
				if (c.d())
					return _fPINCreditQuery ? "True" : "False";
				_fPINCreditQuery = c.C();
				return "";
			}
			else if (c.h("RequestPayload"))
			{
				if (c.d())
					return _requestPayload.BI();
			}
			else if (c.h("ResponsePayload"))
			{
				if (c.d())
					return _responsePayload.BI();
			}
			else if (c.h("ResponseBalanceAmount1"))
			{
				if (c.d())
					return _CashbackBalance.K();
			}
			else if (c.h("ResponseBalanceAmount2"))
			{
				if (c.d())
					return _NetFinancialBalance.K();
			}
			else if (c.h("ResponseCAVVCode"))
			{
				if (c.d())
					return this.fB();
			}
			else if (c.h("ResponseBalanceCurrency1"))
			{
				if (c.d())
					return _CashbackBalCurrency.K();
			}
			else if (c.h("ResponseBalanceCurrency2"))
			{
				if (c.d())
					return _NetFinBalCurrency.K();
			}
			else if (c.h("ResponseIsCreditPrepaid"))
			{
				if (c.d())
                    return _fPINPrepaidCreditCard ? "True" : "False";
			}
			else if (c.h("ResponsePartialAuthCode"))
			{
				if (c.d())
					return _PINPartialAuthResponseCode.K();
			}
			else if (c.h("ResponsePOSRetrievalNumber"))
			{
				// Unlike the other Response names this one can also be written; XJ(string)
				// overwrites it whenever an RN tag arrives.
				if (c.d())
					return _PinRetrievalReferenceNumber.K();
				_PinRetrievalReferenceNumber.TI(c.Q());
				return "";
			}
			else if (c.h("SettlementMode"))
			{
				if (c.d())
					return XW().ToString()??"";
				// dC throws 511 for anything but 0 or 1.
				dC(c.P());
				return "";
			}
			else if (c.h("SoftwareID"))
			{
				if (c.d())
					return this.vQ();
				UY(c.Q());
				return "";
			}
			else if (c.h("SurchargeAmount"))
			{
				if (c.d())
					return this.vZ();
				this.UU(c.Q());
				return "";
			}
			else if (c.h("SystemInformation"))
			{
				if (c.d())
					return this.vk();
				this.de(c.Q());
				return "";
			}
			else if (c.h("VendorID"))
			{
				if (c.d())
					return this.vW();
				dZ(c.Q());
				return "";
			}
			else if (c.h("XID"))
			{
				if (c.d())
					return vT();
				dN(c.Q());
				return "";
			}
            else if (c.h("IsOfflinePINDebit"))
            {
                if (c.d())
                    return _fOfflinePIN ? "True" : "False";
                _fOfflinePIN = c.C();
                return "";
            }
            else if (c.h("UCAFCollectionIndicator"))
            {
                if (c.d())
                    return this.rL();
                this.UQ(c.Q());
                return "";
            }
            else if (c.h("DigitalPaymentCryptogram"))
            {
                if (c.d())
                    return this.rG();
                Ug(c.Q());
                return "";
            }
            else if (c.h("DirectoryServerTxnID"))
            {
                if (c.d())
                    return this.rI();
                this.UC(c.Q());
                return "";
            }
            else if (c.h("ProgramProtocol"))
            {
                if (c.d())
                    return rB();
                Ur(c.Q());
                return "";
            }
            else if (c.h("EMVData"))
            {
                if (c.d())
                    return rX();
                this.Uv(c.Q());
                return "";
            }
            else if (c.h("ResponseEMVCardAuthCode"))
            {
                // The three ResponseEMV names ignore writes and return an empty string instead of
                // reaching base.TT.
                if (c.d())
                    return this.ff();
                return "";
            }
            else if (c.h("ResponseEMVDownloadIndicator"))
            {
                if (c.d())
                    return fp() ? "True" : "False";
                return "";
            }
            else if (c.h("ResponseEMVData"))
            {
                if (c.d())
                    return this.fy();
                return "";
            }
            else if (c.h("EMVOnlinePIN"))
            {
                if (c.d())
                    return rv();
                UB(c.Q());
                return "";
            }
            else if (c.h("EMVOnlineKSN"))
            {
                if (c.d())
                    return rr();
                this.UP(c.Q());
                return "";
            }
            else if (c.h("EMVEntryDataSource"))
            {
                if (c.d())
                    return rf();
                UN(c.Q());
                return "";
            }
            else if (c.h("EMVSupportTypes"))
            {
                // The five feature names return the stored ints through ToString and store the
                // integers given by c.P().
                if (c.d())
                    return rp().ToString()??"";
                UX(c.P());
                return "";
            }
            else if (c.h("IndustryTypes"))
            {
                if (c.d())
                    return rH().ToString() ?? "";
                Us(c.P());
                return "";
            }
            else if (c.h("PeripheralTypes"))
            {
                if (c.d())
                    return rE().ToString() ?? "";
                Uf(c.P());
                return "";
            }
            else if (c.h("HostProcessingTypes"))
            {
                if (c.d())
                    return ry().ToString() ?? "";
                UT(c.P());
                return "";
            }
            else if (c.h("ComplianceCertificationTypes"))
            {
                if (c.d())
                    return rD().ToString()??"";
                this.UW(c.P());
                return "";
            }   
			// Any name not matched above, and any write to a read-only name, is handled by the
			// base class.
			return base.TT(c);
		}

		/// <summary>
		/// Builds the request and returns UO's result. The order of the segment writers is fixed
		/// because each writes positional fields separated by FS, and moving one shifts every later
		/// field. BZ() runs first so that no reply value from an earlier transaction survives.
		/// </summary>
		public virtual int XT()
		{
			SPU sbt = new SPU();
			BZ();
			// AVS-only requests force card XU(1) and PIN capability 2 before anything is written.
			if (_fAVSOnly)
			{
				_card.XU(1);
				dI(2);
			}
			switch (vL())
			{
				case 4:
					{
						// Tv stores its first argument here before setting type 4, so an empty
						// argument ends as this 546 error.
						if (_ReferenceNumberRet.g() == 0)
							throw new vC(546, "You must set the ReferenceNumber before attempting this transaction.");
						// Type 4 writes only the header, the reference and card block from Bk, and
						// the tagged fields, with no card, track, industry or invoice segments.
						Um(sbt);
						Bk(sbt);
						BW(sbt);
						Id(sbt);
						return UO(sbt);
					}

				case 9:
					{
						// Type 9 writes the header, card and track segments, then eight FS bytes
						// directly before the tagged block, instead of the Ue through IY segments
						// of the general path.
						Um(sbt);
						BA(sbt);
						BZ(sbt);
                        for (int i = 0; i < 8; i++)
						{
							sbt.b((byte)28);
						}
						BW(sbt);
						Id(sbt);
						return UO(sbt);
					}

				case 2:
					{
						// Type 2 needs the approval code and then continues on the general path
						// below, without UZ.
						if (_ApprovalCode.g() == 0)
							throw new vC(546, "You must set the ApprovalCode before attempting this transaction.");
						break;
					}
			}
			// General path for types 0, 1, 2, 3 and 5–8: header, card, track, PIN or industry
			// flags, industry block, reference block, invoice and tax, level-2, tagged fields,
			// then ETX. The return codes of XI(SPU) and Bk are not checked.
			Um(sbt);
			BA(sbt);
			BZ(sbt);
			Ue(sbt);
			XI(sbt);
			Bk(sbt);
			// Type 2 leaves out the invoice and tax segment.
			if (!(vL() == 2))
			{
				UZ(sbt);
			}
			IY(sbt);
			BW(sbt);
			Id(sbt);
			return UO(sbt);
		}

		/// <summary>
		/// Type 1 goes straight to XT; unlike fo and fU, it never routes debit through fc's checks.
		/// </summary>
		public int fS()
		{
			dX(1);
			return XT();
		}

		/// <summary>
		/// Type 0. PIN debit (BA()) and offline PIN debit with EMV data go through fc, which adds
		/// debit checks before it calls XT.
		/// </summary>
		public int fo()
		{
			dX(0);
			if (BA())
				return fc();
			if (_fOfflinePIN && TL(_T3EMVData.K()) > 0)
				return fc();
			return XT();
		}

		/// <summary>
		/// Type 3, with the same debit routing as fo.
		/// </summary>
		public int fU()
		{
			dX(3);
			if (BA())
				return fc();
			if (_fOfflinePIN && TL(_T3EMVData.K()) > 0)
				return fc();
			return XT();
		}

		/// <summary>
		/// Stores the approval code first, since XT refuses type 2 without it.
		/// </summary>
		public int Uh(string s)
		{
			UA(s);
			dX(2);
			return XT();
		}

		/// <summary>
		/// Type 4. Debit is rejected, and a card number is required unless AVS only is set. The
		/// second argument, or rA() from the last parsed reply when it is empty, becomes
		/// T3AuthDateTime; this is read before XT's BZ() clears _TokenResp, so the previous reply's
		/// token is still there.
		/// </summary>
		public int Tv(string s, string s1)
		{
			if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
				throw new vC(593, "This TransactionType does not support debit card transactions.");
			if (!_fAVSOnly && TL(_card.N()) == 0)
				throw new vC(593, "You must set the CardNumber before attempting this transaction.");
			
			UL(s);
			Uj(TL(s1) > 0 ? s1 : rA());
			dX(4);
			return XT();
		}

        /// <summary>
        /// Type 9 request; dv("0.00") overwrites the track data, which BZ(SPU) then writes into the
        /// track segment.
        /// </summary>
        public virtual int BW()
        {
            dX(9);
            dv("0.00");
            return XT();
        }

		/// <summary>
		/// Debit checks before XT: only industries 0, 3 or 4 are accepted, PIN debit needs both KSN
		/// and PIN, offline PIN needs EMV data, and PIN capability 2 or 8 throws 593.
		/// </summary>
		public int fc()
		{
			fA();
			int i;
			int industryType = XD();
			if (industryType != 0 && industryType != 3 && industryType != 4)
				throw new vC(593, "Debit transactions are only valid for the Retail, Restaurant, and Hotel Industry Types.");
			// BA() is tested before _fOfflinePIN, so when PIN data is present the offline EMV
			// requirement is not checked here.
			if (BA())
			{
				if (_DebitKsn.g() == 0)
					throw new vC(546, "You must specify a DebitKSN for this transaction.");
				if (_DebitPIN.g() == 0)
					throw new vC(546, "You must specify a DebitPIN for this transaction.");

			} else if (_fOfflinePIN) { 
				if (TL(_T3EMVData.K()) == 0)
					throw new vC(593, "You must specify EMVData for Offline PIN Debit transactions.");
			}
			if (Xo() == 2 || Xo() == 8)
				throw new vC(593, "Selected PINCapability not supported by the debit transactions.");
			i = XT();
			return i;
		}

		/// <summary>
		/// Builds a settle record from the current settings and the reply fields and returns its
		/// text. The first guard throws 594 unless the settlement mode is 1 or the transaction is
		/// PIN or offline-PIN debit with _fDebitDetailAggregate set; the second allows only types
		/// 0, 1 and 3.
		/// </summary>
		public virtual string fk()
		{
			if (!(XW() == 1) && (!(BA() || _fOfflinePIN) || !_fDebitDetailAggregate))
				throw new vC(594, "SettlementMode is set to Host Capture. You may not manually-settle host-captured transactions.");
            if (vL() != 0 && vL() != 1 && vL() != 3)
                throw new vC(594, "You can only manually settle Auth-Only, Sale, or Credit transactions.");
			byte[] abyte0;
			byte[] abyte1;
			System.DateTime datetime;
			int month, day, year, hour, minute, second;
			SAh sm;
			vj sbt1;

			abyte0=new byte[6];
			abyte1= new byte[6];

			// Local time becomes six ASCII digits each for the date and the time, by adding 48
			// ('0') to each decimal digit; hour 14, minute 5 and second 3 give "140503".
			datetime = System.DateTime.Now;
			month = datetime.Month;
			day = datetime.Day;
			year = datetime.Year;
			hour = datetime.Hour;
			minute = datetime.Minute;
			second = datetime.Second;
			_settleRecord.A();

			abyte0[0] = (byte)(48 + (uint)(month / 10));
			abyte0[1] = (byte)(48 + (uint)(month % 10));
			abyte0[2] = (byte)(48 + (uint)(day / 10));
			abyte0[3] = (byte)(48 + (uint)(day % 10));
			// Only the last two digits of the year are kept: year % 100 / 10 and year % 10.
			abyte0[4] = (byte)(48 + (uint)(year % 100 / 10));
			abyte0[5] = (byte)(48 + (uint)(year % 10));
			abyte1[0] = (byte)(48 + (uint)(hour / 10));
			abyte1[1] = (byte)(48 + (uint)(hour % 10));
			abyte1[2] = (byte)(48 + (uint)(minute / 10));
			abyte1[3] = (byte)(48 + (uint)(minute % 10));
			abyte1[4] = (byte)(48 + (uint)(second / 10));
			abyte1[5] = (byte)(48 + (uint)(second % 10));

			sm = new SAh();
			sm.cc(rU());
			sm.cU(fG());
			sm.cY(Xp());
			sm.cq(_fHealthcare);
			sm.cm(Xn());
			sm.cL(fT());
			// When a card balance was parsed, its integer value is split into whole and hundredths
			// parts: 1234 gives "12.34", and 1205 gives "12.05", with the '0' added because the
			// remainder is below 10. Without a balance, XA() is passed to cj instead.
			sbt1 = new vj();
			sbt1.TI(fr());
			sbt1.w();
			if (sbt1.g() > 0)
			{
				int intg = base.j(fr()) / 100;
				int intg2 = base.j(fr()) % 100;
				sbt1.A();
				sbt1.TJ(intg);
				sbt1.TX('.');
				// A negative remainder is made positive, so no minus sign appears after the point;
				// -1205 gives "-12.05".
				if (intg2 < 0)
					intg2 *= -1;
				if (intg2 < 10)
					sbt1.TX('0');
				sbt1.TJ(intg2);
				sm.cj(sbt1.K());
			}
			else
				sm.cj(XA());
			sm.cK(landeRia.vk.Iw(abyte0));
			sm.cH(landeRia.vk.Iw(abyte1));
			sm.cS(XE());
			sm.cv(Xk());
			sm.cd(XD());
			// Transaction types map to settle codes 0 → 1, 1 → 3 and 3 → 6; the guard above
			// excludes every other type.
			if (vL() == 0)
			{
				sm.cA(1);
			}
			else if (vL() == 1)
			{
				sm.cA(3);
			}
			else if (vL() == 3)
			{
				sm.cA(6);
			}
			sm.cP(0);
			sm.cG(XH());
			sm.co(XU());
			sm.cB(fv());
			sm.Y(_MedicalItemsTotal.K());
			sm.q(_DispensaryItemsTotal.K());
            sm.m(this._ClinicItemsTotal.K());
			sm.j(this._RxItemsTotal.K());
			sm.K(this._DentalItemsTotal.K());
			sm.i(this._CustomerDefinedData.K());
			sm.d(rW());
			sm.P(fB());
			sm.cw(fX());
            sm.w(this._fPINPrepaidCreditCard);
			// For _card.e() values 0, 1, 5 and 6, the three card values come from a fresh SPW
			// parse of F(). Values 2, 3, 4 and 7 use N(), u() and q() directly, the trio BA(SPU)
			// writes when O() is true, and any other value sets none of them.
			switch (_card.e())
			{
				case 0:
				case 1:
				case 5:
				case 6:
					{
						SPW parser;
						parser = new SPW();
						parser.a(_card.F());
						parser.ee();
						sm.ci(parser.e());
						sm.cX(parser.O());
						sm.cT(parser.w());
						break;
					}

				case 2:
				case 3:
				case 4:
				case 7:
					{
						sm.cX(_card.u());
						sm.cT(_card.q());
						sm.ci(_card.N());
						break;
					}
			}
			sm.cn(_card.e());
			sm.Ui(_level2);
			sm.Uv(_Hotel);
			sm.cE(vH());
            // The optional MIT and unattended values are passed only when they are non-empty.
            if (TL(this.vD()) > 0) sm.cr(this.vD());
            if (TL(this.vn()) > 0) sm.cf(this.vn());
            if (TL(vM()) > 0) sm.cZ(vM());
            if (TL(this.vS()) > 0) sm.Uw(this.vS());
			if (TL(vc()) > 0) sm.Uc(vc());
			sm.UU(this.vA());
			sm.UY(this.vQ());
			sm.Uq(this.vW());
			// From EMV data it passes the whole text, tag 9F06 or tag 84 when 9F06 is empty, tag
			// 9F41 shortened by TE, and tag 5F34, matching the AI, TS and PS fields IN sends. sbt1
			// is reused here after its balance text was passed on, and since IN rewrites
			// _T3EMVData, this reads the rewritten data after a send.
			if (_T3EMVData.g() > 0)
			{
				Sbt sbt = new Sbt();
				sbt.XS(_T3EMVData.K());
				sm.Uj(_T3EMVData.K());
				sm.Um(sbt.Xo("9F06") == "" ? sbt.Xo("84") : sbt.Xo("9F06"));
				TE(sbt.Xo("9F41"), sbt1);
				sm.US(sbt1.K());
				sm.UH(sbt.Xo("5F34"));
                sm.UL(this.ff());
			}
			// Mirrors Um: the EMV entry data source is used only when it is set and AVS only is
			// off.
			if (_EMVEntryDataSource.g() > 0 && !_fAVSOnly)
			{
				sm.UK(_EMVEntryDataSource.K());
			}
			sm.UT(_settleRecord);
			return _settleRecord.K();
		}

        /// <summary>
        /// Checks run at the start of Tr before any send. Card types come from _validator.Y, and
        /// transaction types 5–8 skip the card null check. Merchant, terminal, user and password
        /// must all be set; industries 1 and 2 need card O() unless AVS only, and industry 1 limits
        /// a given ECI to 1–4.
        /// </summary>
        public virtual int BQ()
        {
            int i = _validator.Y(this._card);
            switch (vL())
            {
                case 5:
                case 6:
                case 7:
                case 8:
                    break;
                default:
                    fA();
                    break;
            }
            if (_MerchantNumber.g() == 0)
                throw new vC(593, "You must set a MerchantNumber.");
            if (_TerminalNumber.g() == 0)
                throw new vC(593, "You must set a TerminalNumber.");
            if (_UserID.g() == 0)
                throw new vC(593, "You must set a UserId.");
            if (_Password.g() == 0)
                throw new vC(593, "You must set a Password.");
            if (XD() == 2 || XD() == 1)
            {
                if (!_fAVSOnly && !this._card.O())
                    throw new vC(593, "Invalid EntryDataSource for this IndustryType.");
            }
            if (XD() == 1 && TL(Xp()) > 0)
            {
                if (base.j(Xp()) < 1 || base.j(Xp()) > 4)
                    throw new vC(593, "Invalid ECI. When IndustryType is Direct Marketing valid ECI values are 1, 2, 3, or 4.");
            }
            // An MIT ID needs a POS environment code or a message reason code, and card types 4,
            // 5, 6 and 9 need the environment code specifically.
            if (TL(vn()) > 0)
            {
                if (TL(vS()) <= 0 && !(TL(vM()) > 0))
                    throw new vC(593, "For MIT transactions you must specify either the POSEnvironmentCode OR MessageReasonCode.");
                if (TL(this.vS()) <= 0)
                {
                    switch (i)
                    {
                        case 4:
                        case 5:
                        case 6:
                        case 9:
                            throw new vC(593, "For Discover/Diners/JCB/CUP MIT transactions you must specify POSEnvironmentCode.");
                        
                        default:
                            break;
                    }
                }
            }
            return 0;
        }

		/// <summary>
		/// Virtual, so a subclass can change how the built request is sent; here it always parses
		/// the reply with XG.
		/// </summary>
		public virtual int UO(SPU job)
		{
			return Tr(job, false);
		}

		/// <summary>
		/// Send sequence: check settings (BQ), build headers (Tf), save the request payload, stop
		/// when DebugNoPost is set, log the request, then call If with Xc() under the lock on vU.L.
		/// The finally block runs on success and on failure, so the reply payload is refreshed from
		/// fQ() and logged through TD before any exception leaves. A true flag parses a batch reply
		/// with fW, and false an authorization reply with XG.
		/// </summary>
		public int Tr(SPU job, bool flag)
		{
            BQ();
			Tf(true, false);
			vs("1.0");
			// AVS-only sends record the type in _binexp; Um has already taken the code from IP, so
			// this affects only the next type 4 build.
			if (_fAVSOnly)
				_binexp = this.vL();
			_requestPayload.j(job);
			if (_noRequest)
				return 0;
			Ig(false);
			IC(job);
			// With FriendlyEvents on, the request is escaped by Ij before it reaches the TX hook;
			// otherwise the raw bytes go to TX.
			if (_notifyEvents)
				Ij(job);
			else
				TX(job.BB(), job.Bv());
			lock(((landeRia.vU)this).L){
				try
				{
					If(Xc());
				}
				catch (vC _ex)
				{
					// When the reply has text, the new vC keeps the original code and appends the
					// reply text and iN() labelled as response headers; otherwise the caught
					// exception is wrapped in a new vC.
					if (fQ().Length > 0)
					{
						throw new vC(_ex.W(), _ex.j() + " - " + fQ() + "\n\nResponse Headers:\n" + iN());
					}
					else
						throw new vC((Exception)_ex);
				}
				finally
				{
					D(false, false);
					_responsePayload.w(fQ());
					// TD is called in either case, so the reply always reaches the TB hook in
					// escaped form.
					if (_notifyEvents)
						TD(_responsePayload.BB(), _responsePayload.Bv());
					else
						TD(_responsePayload.BB(), _responsePayload.Bv());
				}
			}
			if (flag)
				return fW();
			return XG();
		}

		/// <summary>
		/// Builds the header block passed to vO, one "Name: value\r\n" line each for MID, TID,
		/// user, password, Stateless-Transaction and Header-Record. A true first flag forces the
		/// second to false, so Tr's Tf(true, false) sends "true" and then "false"; the method
		/// always returns 0.
		/// </summary>
		protected internal int Tf(bool flag, bool flag1)
		{
			int i;
            i = 0;
			V();
			SPU sbt = new SPU();
			if (flag)
				flag1 = false;
			String s = (flag ? "true\r\n" : "false\r\n");
			String s1 = (flag1 ? "true\r\n" : "false\r\n");
			sbt.P("Auth-MID: ");
			sbt.P(XM());
			sbt.P("\r\n");
			sbt.P("Auth-TID: ");
			sbt.Y(XQ(), 3);
			sbt.P("\r\n");
			sbt.P("Auth-User: ");
			sbt.P(XZ());
			sbt.P("\r\n");
			sbt.P("Auth-Password: ");
			sbt.P(XS());
			sbt.P("\r\n");
			sbt.P("Stateless-Transaction: ");
			sbt.P(s);
			sbt.P("Header-Record: ");
			sbt.P(s1);
			vO(sbt.BI());
			ve("UTF197/TCS");
			return i;
		}

		/// <summary>
		/// Header segment that starts every request: STX, then "K." or "L." by settlement mode, a
		/// fixed "A02000", working key (4), merchant number (12), terminal (3), '1', amount, 'F'
		/// and the two-character code from XJ(). Type 4 then adds the 8-character auth date-time
		/// and FS, types 5–8 add nothing, and all others add the PIN capability digit and a
		/// 2-character entry data source.
		/// </summary>
		public int Um(SPU job)
		{
			job.b((byte)2);
			job.P(_settlemode == 1 ? "K." : "L.");
			job.P("A02000");
			job.Y(XI(), 4);
			job.Y(XM(), 12);
			job.Y(XQ(), 3);
			job.Y('1');
			job.O(_TransAmount.K(), 6, '0');
			job.Y('F');
			job.d(XJ(), 2);
            switch (vL())
            {
                case 4:
                    job.d(rM(), 8);
                    job.b(28);
                    break;

                case 5:
                case 6:
                case 7:
                case 8:
                    break;

                default:
                    // Adding 48 turns the capability into its ASCII digit, so 2 becomes '2'.
                    job.b((byte)(Xo() + 48));
                    // Entry data source: the EMV value when it is set and AVS only is off,
                    // otherwise SPv.PI of 4 for AVS only or of _card.e().
                    job.d(_EMVEntryDataSource.g() > 0 && !_fAVSOnly ? _EMVEntryDataSource.K() : SPv.PI(_fAVSOnly ? 4 : _card.e()), 2);
                    break;
            }
            return 0;
		}

		/// <summary>
		/// Card segment. When _card.O() is true it writes N(), FS, then u() and q() each with width
		/// 2 and '0', then FS; otherwise F() and FS. This overload shares its name with the bool
		/// BA() debit test.
		/// </summary>
		public virtual int BA(SPU job)
		{
			if (_card.O())
			{
				job.P(_card.N());
				job.b((byte)28);
				job.e(_card.u(), 2, '0');
				job.e(_card.q(), 2, '0');
				job.b((byte)28);
			}
			else
			{
				job.P(_card.F());
				job.b((byte)28);
			}
			return 0;
		}

		/// <summary>
		/// Track segment: XA(), FS, eight '0' characters and FS. It shares its name with the
		/// parameterless BZ() that clears reply fields.
		/// </summary>
		public virtual int BZ(SPU job)
		{
			job.P(this.XA());
			job.b((byte)28);
			job.P("00000000");
			job.b((byte)28);
			return 0;
		}

		/// <summary>
		/// PIN or industry-flag segment; AVS only writes nothing. Debit writes KSN, then PIN, FS
		/// and Xv(); other requests write an optional flag block followed by two FS.
		/// </summary>
		public int Ue(SPU job)
		{
			int i = _validator.Y(_card);
			if (_fAVSOnly)
				return 0;
			if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
			{
				// s and j store only empty or 16-character values, and BA() requires one of them
				// to be set, so equal lengths here mean both are 16; a lone PIN or KSN throws 593.
				if (_DebitPIN.g() == _DebitKsn.g())
				{
					job.P(Xr());
					job.P(Xf());
				}
				else
				{
					throw new vC(593, "PIN and KSN must both be 16 characters in length.");
				}
				job.b((byte)28);
				job.P(Xv());
			}
			else
			{
				// Industry 4 rejects healthcare and, for card types 1, 2, 3, 4 and 6, writes 'H',
				// then 'Y' or 'N' from the Hotel's s(), then the Hotel's j() with two digits.
				// Other industries write 'M' for healthcare, except industry 3, which throws 593.
				if (this.XD() == 4)
				{
					if (_fHealthcare)
						throw new vC(593, "Healthcare is not supported for the Hotel/Lodging IndustryType.");
					switch (i)
					{
						case 1:
						case 2:
						case 3:
						case 4:
						case 6:
							{
								if (_Hotel == null)
									throw new vC(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
								job.Y('H');
								job.Y((this.vy()) ? 'Y' : 'N');
								job.e(this.vv(), 2, '0');
								break;
							}
					}
				}
				else if (_fHealthcare)
				{
					if (XD() == 3)
						throw new vC(593, "Healthcare is not supported for the Restaurant IndustryType.");
					job.Y('M');
				}
				job.b((byte)28);
				job.b((byte)28);
			}
			return 0;
		}

		/// <summary>
		/// Industry block, skipped for debit and AVS only; it shares its name with the XI() getter.
		/// Each industry starts with a three-digit marker and then fixed-width fields. The default
		/// branch returns 508 without writing, a case that XG(int)'s 0–4 range keeps out, and XT
		/// does not check the return value.
		/// </summary>
		public virtual int XI(SPU job)
		{
			if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
				return 0;
			if (_fAVSOnly)
				return 0;
			switch (XD())
			{
				case 0:
					{
						job.P("004");
						job.O(Xn(), 6, '0');
						job.P("00000000000000000000");
						break;
					}

				case 1:
					{
						job.P("007");
						job.q(Xn(), 9, ' ');
						job.q(Xp(), 1, ' ');
						break;
					}

				case 2:
					{
						job.P("013");
						job.q(Xn(), 16, ' ');
						String s = "";
						// A missing ECI, or one whose first character is a space, becomes two
						// spaces; otherwise the stored ECI is written with width 2.
						if (_eci.g() == 0 || _eci.TA(0) == ' ')
							s = "  ";
						else
							s = _eci.K();
						job.O(s, 2, '0');
						job.P(XH() == 0 ? "P " : "D ");
						break;
					}

				case 4:
					{
						if (_Hotel == null)
							throw new vC(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
						job.P("003");
						job.O(Xn(), 6, '0');
						job.e(vB(), 2, '0');
						job.d(vI(), 6);
						job.d(vX(), 6);
						job.e(vp(), 1, '0');
						job.q(vf(), 6, '0');
						// An empty Hotel g() is set to "0.00" before vr() reads the same value for
						// the 8-wide field.
						if (TL(_Hotel.g()) == 0)
							_Hotel.P("0.00");
						job.O(vr(), 8, '0');
						break;
					}

				case 3:
					{
						// Restaurant gratuity is read from the freight field: a value that is
						// empty or matches Tf("0") is replaced with "0.00", and a value without
						// '.' throws 593, so "5" fails while "5.00" passes.
						if (_Freight.g() == 0 || _Freight.Tf("0"))
							e("0.00");
						if (_Freight.TD('.') == -1)
							throw new vC(593, "Gratuity must be formatted as a dollar amount with an explicit decimal point for Restaurant transactions. Use \"0.00\" if you do not wish to add a tip.");
						job.P("002");
						job.q(Xn(), 6, ' ');
						job.P("02");
						job.O(XE(), 8, '0');
						job.O(Xk(), 8, '0');
						break;
					}

				default:
					return 508;
			}
			return 0;
		}

		/// <summary>
		/// Reference block, skipped for debit. Types 0, 1 and 3 write three FS, or eight for AVS
		/// only. Type 4 writes the 8-wide reference, FS, card number and FS, and AVS only adds F(),
		/// the track data and eight FS. Type 2 writes FS, the 6-wide approval code and four FS, and
		/// other types such as 5–8 return 508 with nothing written.
		/// </summary>
		public virtual int Bk(SPU job)
		{
			if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
				return 0;
			int i = this.vL();
			switch (i)
			{
				case 0:
				case 1:
				case 3:
					{
						if (_fAVSOnly)
						{
							for (int j = 0; j < 8; j++)
							{
								job.b((byte)28);
							}
                            return 0;
                        }
						job.b((byte)28);
						job.b((byte)28);
						job.b((byte)28);
						break;
					}

				case 4:
					{
						fA();
						if (_fAVSOnly)
						{
							job.d(this.rS(), 8);
							job.b((byte)28);
							job.P(_card.F());
							job.b((byte)28);
							job.P(XA());
							for (int i2 = 0; i2 < 8; i2++)
							{
								job.b((byte)28);
							}
							return 0;
						}
						job.d(this.rS(), 8);
						job.b((byte)28);
						job.P(_card.N());
						job.b((byte)28);
						break;
					}

				case 2:
					{
						job.b((byte)28);
						job.d(rn(), 6);
						job.b((byte)28);
						job.b((byte)28);
						job.b((byte)28);
						job.b((byte)28);
						break;
					}
				default:
			        return 508;
			}
			return 0;
		}

		/// <summary>
		/// Invoice and tax segment, each value followed by FS; skipped for debit and AVS only, and
		/// by XT for type 2.
		/// </summary>
		public int UZ(SPU job)
		{
			if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
				return 0;
			if (_fAVSOnly)
				return 0;
			job.P(this.XB());
			job.b((byte)28);
			job.P(this.XX());
			job.b((byte)28);
			return 0;
		}

		/// <summary>
		/// Level-2 segment followed by one FS. Debit with level-2 data throws 593, and industries 3
		/// and 4 raise warning 599 and return before the closing FS is written. AVS only writes
		/// nothing at all.
		/// </summary>
		public int IY(SPU job)
		{
			if (_fAVSOnly)
				return 0;
			if (this._level2 != null && _level2.w())
			{
				if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
					throw new vC(593, "You cannot send Level2 Data with Debit Card transactions.");
				if (XD() == 3 || XD() == 4)
				{
					B(599, "Warning: There is no interchange benefit to sending Level2 data for Hotel or Restaurant transactions. Level2 data ignored.");
					return 0;
				}
				_level2.h(job);
			}
			job.b((byte)28);
			return 0;
		}

        /// <summary>
        /// Tagged optional fields, each a two-letter tag, its value and FS, written after the
        /// positional segments. Type 4 gets nine FS instead of the card-verification part, and
        /// debit adds six FS. The P1 and P2 fields are always written, and IN appends the EMV
        /// fields last.
        /// </summary>
        public virtual int BW(SPU job)
        {
            fA();
            int i = _validator.Y(this._card);
            if (this.vL() != 4)
            {
                if (this._card.O())
                {
                    // j is the length of _card.P(); the CV field is written when j is non-zero or
                    // _card.h() is 9 or 2, and the value follows a VF sub-tag only when h() is 1.
                    int j = TL(_card.P());
                    if (j > 0 || this._card.h() == 9 || this._card.h() == 2)
                    {
                        job.P("CV");
                        job.P("PI");
                        job.b((byte)(_card.h() + 48));
                        if (j > 0 && _card.h() == 1)
                        {
                            job.P("VF");
                            job.C(j);
                            job.P(this._card.P());
                        }
                        job.b(28);
                    }
                    // EI carries the e-commerce indicator, but only for industries 3 and 4.
                    if ((XD() == 3 || XD() == 4) && this._ecommIndicator.g() > 0)
                    {
                        job.P("EI");
                        job.P(vE());
                        job.b(28);
                    }
                    if (this.vL() == 0 || this.vL() == 1)
                    {
                        // For types 0 and 1 with CAVV or a digital payment cryptogram, card type 2
                        // gets the SC field with UCAF indicator, CAVV (32), cryptogram (28),
                        // directory server ID and protocol. Types 1, 3, 4, 5, 6 and 9 get the CAVV
                        // after e() and P() under VA, AD with the XID, or DV, and other card types
                        // get nothing here.
                        if (this._cavv.g() > 0 || TL(this.rG()) > 0)
                        {
                            if (i == 2)
                            {
                                job.P("SC");
                                job.P(this.rL());
                                job.q(this._cavv.K(), 32, ' ');
                                job.q(this.rG(), 28, ' ');
                                job.P(this.rI());
                                job.P(this.rB());
                                job.b(28);
                            }
                            else
                            {
                                vj strBuff = new vj();
                                strBuff.To(this._cavv);
                                strBuff.e();
                                strBuff.P();
                                switch (i)
                                {
                                    case 1:
                                        job.P("VA");
                                        job.P(strBuff.K());
                                        job.b(28);
                                        break;
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 9:
                                        job.P("DV");
                                        job.P(strBuff.K());
                                        job.b(28);
                                        break;
                                    case 3:
                                        job.P("AD");
                                        job.P(strBuff.K());
                                        job.P(this.vT());
                                        job.b(28);
                                        break;
                                }
                            }
                        }
                        // TAVV is sent after the same e() and P() treatment, only for card type 1,
                        // and reuses the VF tag.
                        if (this._tavv.g() > 0 && i == 1)
                        {
                            vj strBuff = new vj();
                            strBuff.To(this._tavv);
                            strBuff.e();
                            strBuff.P();
                            job.P("VF");
                            job.P(strBuff.K());
                            job.b(28);
                        }
                    }
                }
                else
                {
                    // A card whose O() is false gets a single FS in place of this whole part.
                    job.b(28);
                }
            }
            else
            {
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
            }
            if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
            {
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
                job.b(28);
            }
            bool emvData = this._T3EMVData.g() > 0;

            job.P("P1");
            job.P(this._VendorID.K());
            job.P(this._softwareID.K());
            job.q(this._SerialNumber.K(), 20, ' ');
            job.b(28);

            job.P("P2");
            this.TH(emvData, job);
            // With no overrides and no EMV data, the P2 field holds TH's output followed by "4C",
            // "40", "10", "76" and "08". Each override greater than zero is written instead, as
            // vk.Iu of the value upper-cased and passed to O with width 2 and '0'.
            job.O(_fHostFeatures > 0 ? landeRia.vk.Iu(_fHostFeatures).ToUpper(CultureInfo.InvariantCulture) : "4C", 2, '0');
            job.P("40");
            if (_fEMVFeatures > 0)
            {
                job.O(landeRia.vk.Iu(_fEMVFeatures).ToUpper(CultureInfo.InvariantCulture), 2, '0');
            }
            else
            {
                // Without an EMV feature override, "FF" is written only when EMV data is present;
                // otherwise this slot is left out, as is the peripheral slot when its value is 0.
                if (emvData)
                {
                    job.P("FF");
                }
            }
            if (_fPeripheralTypes > 0)
            {
                job.O(landeRia.vk.Iu(_fPeripheralTypes).ToUpper(CultureInfo.InvariantCulture), 2, '0');
            }

            job.P("10");
            if (_fIndustryTypes > 0)
            {
                job.O(landeRia.vk.Iu(_fIndustryTypes).ToUpper(CultureInfo.InvariantCulture), 2, '0');
            }
            else
            {
                job.P("76");
            }
            job.O(_fComCertTypes > 0 ? landeRia.vk.Iu(_fComCertTypes).ToUpper(CultureInfo.InvariantCulture) : "08", 2, '0');
            job.b(28);

            // Type 4 leaves out P8 and the DU, CD, UT and HC fields below.
            if (this.vL() != 4)
            {
                job.P("P8");
                job.Y((_fPartialAuthAllowed) ? '1' : '0');
                job.Y((_fPINCreditQuery) ? '1' : '0');
                job.b(28);
            }

            if (_deviceID.g() > 0)
            {
                job.P("DP");
                job.P(_deviceID.K());
                job.b(28);
            }
            if (this.vL() != 4)
            {
                if (Xy() != 0)
                {
                    job.P("DU");
                    job.Y('0');
                    job.C(Xy() - 1);
                    job.b(28);
                }
                if (this._CustomerDefinedData.g() > 0)
                {
                    job.P("CD");
                    job.P(this._CustomerDefinedData.K());
                    job.b(28);
                }
                if (this._UnattendedIndicator.g() > 0)
                {
                    job.P("UT");
                    job.P(this._UnattendedIndicator.K());
                    job.b(28);
                }
                if (this._fHealthcare)
                {
                    // Healthcare needs MedicalItemsTotal and throws 593 when it is empty; the four
                    // other totals are optional sub-tags 4U to 4X, each with width 9.
                    if (_MedicalItemsTotal.g() == 0)
                        throw new vC(593, "You must set the MedicalItemsTotal configuration setting for Healthcare transactions. (Use 0.00 for an empty amount).");
                    job.P("HC");
                    job.P("4S");
                    job.O(this._MedicalItemsTotal.K(), 9, '0');
                    if (this._DispensaryItemsTotal.g() > 0)
                    {
                        job.P("4U");
                        job.O(this._DispensaryItemsTotal.K(), 9, '0');
                    }
                    if (this._RxItemsTotal.g() > 0)
                    {
                        job.P("4V");
                        job.O(this._RxItemsTotal.K(), 9, '0');
                    }
                    if (this._ClinicItemsTotal.g() > 0)
                    {
                        job.P("4W");
                        job.O(this._ClinicItemsTotal.K(), 9, '0');
                    }
                    if (this._DentalItemsTotal.g() > 0)
                    {
                        job.P("4X");
                        job.O(this._DentalItemsTotal.K(), 9, '0');
                    }
                    job.b(28);
                }
            }
            if (_ReferenceNumber.g() > 0)
            {
                job.P("RN");
                job.q(_ReferenceNumber.K(), 12, ' ');
                job.b(28);
            }
            if (this._Surcharge.g() > 0)
            {
                job.P("IS");
                job.O(this._Surcharge.K(), 8, '0');
                job.b(28);
            }
            if (TL(rT()) > 0)
            {
                job.P("RE");
                job.P("R");
                job.P(this.rT());
                job.b(28);
            }
            // CF is sent when an entry mode is set and either no MIT ID is given or the card type
            // is 2 or 8.
            if (TL(this.vD()) > 0 && (TL(this.vn()) <= 0 || i == 2 || i == 8))
            {
                job.P("CF");
                job.P(this.vD());
                job.b(28);
            }
            // MT field: card types 1 and 7 get it whenever any MIT value or RequestTransactionId
            // is set, with missing parts filled by zeros or spaces of the same width. Types 4, 5,
            // 6 and 9 get it only with an MIT ID, and their reason code is fixed to "0000".
            if (TL(this.vn()) > 0 || TL(this.vM()) > 0 || TL(this.vS()) > 0 || this._requestTransactionId)
            {
                if (i == 1 || i == 7)
                {
                    job.P("MT");
                    job.P(TL(this.vn()) > 0 ? this.vn() : "000000000000000");
                    job.P(TL(this.vM()) > 0 ? this.vM() : "0000");
                    job.P(TL(this.vD()) > 0 ? this.vD() : " ");
                    job.P("000000000000");
                    job.P(" ");
                    job.P(TL(this.vS()) > 0 ? this.vS() : " ");
                    job.P(" ");
                    job.P(this._requestTransactionId ? "Y" : " ");
                    job.b(28);
                }
                else if (i == 4 || i == 5 || i == 6 || i == 9)
                {
                    if (TL(this.vn()) > 0)
                    {
                        job.P("MT");
                        job.P(this.vn());
                        job.P("0000");
                        job.P(" ");
                        job.P("000000000000");
                        job.P(" ");
                        job.P(TL(this.vS()) > 0 ? this.vS() : " ");
                        job.P(" ");
                        job.P(" ");
                        job.b(28);
                    }

                }
            }

            if (_settlemode == 0 && this._isSplitShipment && TL(this.vo()) > 0 && TL(this.vU()) > 0)
            {
                job.P("U2");
                job.O(this.vo(), 2, '0');
                job.O(this.vU(), 2, '0');
                job.b(28);
            }
            // RP device type is sent only for type 1 without EMV data, with _card.e() 5 or 6 and
            // card type 2 or 8.
            if (TL(this.rJ()) > 0 && TL(_T3EMVData.K()) == 0 && vL() == 1 && (_card.e() == 5 || _card.e() == 6) && (i == 2 || i == 8))
            {
                job.P("RP");
                job.P(this.rJ());
                job.b(28);
            }
            if (_fAVSOnly)
            {
                // AVS-only requests carry a 14-character local timestamp in "MMddyyyyHHmmss" form.
                String s = System.DateTime.Now.ToString("MMddyyyyHHmmss");
                job.P("DT");
                job.P(s);
                job.b(28);
            }
            // EMV fields come last, just before Id adds ETX.
            IN(job);
            return 0;
        }

		/// <summary>
		/// Closes the frame with ETX (byte 3), matching the STX that Um writes first.
		/// </summary>
		public int Id(SPU job)
		{
			job.b((byte)3);
			return 0;
		}

        /// <summary>
        /// Clears reply fields before each build and on reset. The DA-tag values, _EMVAuthCode,
        /// _PINPartialAuthResponseCode and _PinRetrievalReferenceNumber are not cleared here, so
        /// they keep earlier values until a matching tag overwrites them.
        /// </summary>
        public virtual void BZ()
        {
            _responsePayload.BX();
            _AuthCodeCommercial.A();
            _AVSIndicator.A();
            _CAVVIndicator.A();
            _ECIResp.A();
            _TokenResp.A();
            _RefNumResp.A();
            _MPIORDERID.A();
            _AVSRespCode.A();
            _TransIDResp.A();
            _Date_Local.A();
            _Time_Local.A();
            _bintype.A();
            _totalsRespCode.A();
            _cavvRespCode.A();
            _EMVOnlinePINResp.A();
            _BatchNum.A();
            _NetAmount.A();
            _CountResp.A();
            _BatchRespCode.A();
            _batchRecordTypes.Y();
            _batchCounts.Y();
            _batchAmounts.Y();
            _SettlementDate.A();
            _SettlementTime.A();
            this._cardBalance.A();
            this._CashbackBalance.A();
            _CashbackBalCurrency.A();
            _NetFinancialBalance.A();
            _NetFinBalCurrency.A();
            this._fPINPrepaidCreditCard = false;
            this._fEMVDownload = false;
        }

		/// <summary>
		/// Parses an authorization reply. IK reads the fixed-offset prefix, the copy is moved past
		/// its first FS, and Gx splits the rest on FS and GS; a field starting with ETX ends
		/// parsing early. The first field becomes the settlement date and, for card types 2/8 and
		/// 1/7, the transaction ID; the second gives local time, date and settlement time, and each
		/// later field goes through XJ(string) as a tagged value.
		/// </summary>
		protected internal virtual int XG()
		{
			int i = _validator.Y(_card);
            GF gsm;
            Gx gx;
            int j;
            String s;
            gsm = new GF();
			gsm.w(_responsePayload.BI());
			IK(gsm);
			j = gsm.V(28);
			gsm.PC(j + 1);
			gx = new Gx();
			byte[] abyte0 = new Byte[2];
			abyte0[0] = 28;
			abyte0[1] = 29;
			gx.d(gsm.BI(), gsm.Bv(), abyte0);
			gx.b(false);

			s = gx.s();
			if(s.Length>0 &&(s[0]==XCh))
                return 0;
			_SettlementDate.TI(s);
			// The length guards, 10 for card types 2 and 8 and 16 for 1 and 7, keep shorter fields
			// from setting the transaction ID, which then stays empty.
			if (i == 2 || i == 8)
			{
				if (!(TL(s) < 10))
				{
					_TransIDResp.Y(s, 10);
					_TransIDResp.GJ(1);
				}
			}
			else if (i == 1 || i == 7)
			{
				if (!(TL(s) < 16))
				{
					_TransIDResp.Y(s, 16);
					_TransIDResp.GJ(1);
				}
			}
			s = gx.s();
			if (s.Length > 0 && (s[0] == XCh))
			    return 0;

            // Fields shorter than 3 characters set none of these; the settlement time also needs 4
            // characters and is limited to 9 with TZ(9).
            if (!(TL(s) < 3))
            {
                    _Time_Local.Y(s, 2);
                    _Date_Local.Y(s, 3);
                    _Date_Local.GJ(2);
                    if (!(TL(s) < 4))
                    {
                        _SettlementTime.TI(s);
                        _SettlementTime.GJ(3);
                        if (_SettlementTime.g() > 9)
                            _SettlementTime.TZ(9);
                    }
            }
					// From here the separators also include ETX, so the last tagged value stops at
					// the end of the frame.
					gx.b(true);
					byte[] abyte1 = new Byte[3];
					abyte1[0] = 28;
					abyte1[1] = 29;
					abyte1[2] = 3;
				while (gx.w())
				{
					XJ(gx.R(abyte1));
				}
				return 0;
		}

		/// <summary>
		/// Fixed-offset reply prefix. Each offset is the previous offset plus its width (1+1=2,
		/// 2+1=3, 3+6=9, 9+6=15, 15+8=23, 23+6=29, 29+32=61), so the fields sit back to back from
		/// position 1; both fW and XG call it.
		/// </summary>
		public int IK(GF sbt)
		{
			_AuthCodeCommercial.Y(sbt.PL(1), 1);
			_AVSIndicator.Y(sbt.PL(2), 1);
			_CAVVIndicator.Y(sbt.PL(3), 6);
			_ECIResp.Y(sbt.PL(9), 6);
			_TokenResp.Y(sbt.PL(15), 8);
			_RefNumResp.Y(sbt.PL(23), 6);
			_MPIORDERID.Y(sbt.PL(29), 32);
			_totalsRespCode.Y(sbt.PL(61), 2);
			return 0;
		}

        /// <summary>
        /// Handles one tagged reply value. Each tag is tested with TH, and the offset passed to TW
        /// is the tag's length (4 for CVVR, 2 for the two-letter tags) except where a tag has
        /// subfields. Null or empty input returns 0, and an unknown tag is ignored.
        /// </summary>
        public virtual int XJ(String s)
        {
            if (s == null || s.Length == 0)
                return 0;
            vj strBuff = new vj();
            strBuff.TI(s);

            if (strBuff.TH("CVVR")) return _AVSRespCode.Y(strBuff.TW(4), 1);
            else if (strBuff.TH("AC")) return _AVSRespCode.Y(strBuff.TW(2), 1);
            else if (strBuff.TH("VB")) return _cavvRespCode.TI(strBuff.TW(2));
            else if (strBuff.TH("ER"))
            {
                // ER raises warning 545 through B, with the text after the tag appended to the
                // message.
                vj strBuff1 = new vj();
                strBuff1.TI("Error in token data: ");
                strBuff1.A(strBuff.TW(2));
                B(545, strBuff1.K());
            }
            else if (strBuff.TH("Q8"))
            {
                // The Q8 subfields are guarded by length: the partial-auth code from offset 2, a
                // 'Y' or 'y' prepaid flag at 4, and the balance from offset 5.
                if (strBuff.g() > 2) _PINPartialAuthResponseCode.Y(strBuff.TW(2), 2);
                if (strBuff.g() > 3) _fPINPrepaidCreditCard = (strBuff.TA(4) == 'Y' || strBuff.TA(4) == 'y');
                if (strBuff.g() > 4)
                {
                    _cardBalance.TI(strBuff.TW(5));
                }
            }
            else if (strBuff.TH("B6"))
            {
                _CashbackBalCurrency.Y(strBuff.TW(2), 3);
                _CashbackBalance.TI(strBuff.TW(5));
            }
            else if (strBuff.TH("B7"))
            {
                _NetFinBalCurrency.Y(strBuff.TW(2), 3);
                _NetFinancialBalance.TI(strBuff.TW(5));
            }
            else if (strBuff.TH("AT"))
            {
                // AT and MU both fill the transaction ID with width 15.
                _TransIDResp.Y(strBuff.TW(2), 15);
            }
            else if (strBuff.TH("MU"))
            {
                _TransIDResp.Y(strBuff.TW(2), 15);
            }
            else if (strBuff.TH("VC"))
            {
                return _bintype.Y(strBuff.TW(2), 2);
            }
            else if (strBuff.TH("RN"))
            {
                // In settlement mode 1 the RN value also becomes the token, which Tv falls back to
                // for its auth date-time.
                if (_settlemode == 1)
                {
                    _TokenResp.TI(strBuff.TW(2));
                }
                return _PinRetrievalReferenceNumber.TI(strBuff.TW(2));
            }
            else if (strBuff.TH("CR"))
            {
                return _EMVAuthCode.Y(strBuff.TW(2), 1);
            }
            else if (strBuff.TH("EM"))
            {
                return _EMVOnlinePINResp.TI(strBuff.TW(5));
            }
            else if (strBuff.TH("DL"))
            {
                // DL sets the EMV download flag only when the one-character value after the tag
                // gives 5 through h(); any other value clears it.
                vj strBuff2 = new vj();
                strBuff2.Y(strBuff.TW(2), 1);
                if (strBuff2.h() == 5)
                {
                    this._fEMVDownload = true;
                }
                else
                {
                    this._fEMVDownload = false;
                }
                return 0;
            }
            else if (strBuff.TH("DA"))
            {
                // DA fixed offsets: 2 (width 6), 8 (6), 14 (2), 16 (1), 17 (2), and the amount
                // from 21 to the end; positions 19 and 20 are not read.
                this._DS_ProcCode.Y(strBuff.TW(2), 6);
                this._DS_SysTraceAudNum.Y(strBuff.TW(8), 6);
                this._DS_POSEntryMode.Y(strBuff.TW(14), 2);
                this._DS_PINCap.Y(strBuff.TW(16), 1);
                _DS_TrackDataCond.Y(strBuff.TW(17), 2);
                _DS_AuthAmount.TI(strBuff.TW(21));
            }
            return 0;
        }

		/// <summary>
		/// Parses a batch reply with the same prefix handling as XG. The first field, when longer
		/// than 28 characters, holds the batch number (offset 2, width 10), net amount (12, 10),
		/// count (22, 6) and response code from 28, each offset being the previous one plus its
		/// width; shorter fields raise warning 519. Up to four detail fields follow, and then the
		/// tagged values go through XJ(string).
		/// </summary>
		protected internal int fW()
		{
			GF sbt = new GF();
			Gx strBuff = new Gx();
            String s = "";
			byte[] abyte0 = new Byte[3];
			abyte0[0] = 28;
			abyte0[1] = 29;
			abyte0[2] = 3;

            IK(_responsePayload);
			sbt.j(_responsePayload);
			int j = sbt.V(28);
			sbt.PC(j + 1);
			strBuff.d(sbt.BI(), sbt.Bv(), abyte0);
			strBuff.b(false);
			s = strBuff.s();
			sbt.w(s);
			if(sbt.PP(0)==XCh)
                return 0;
			if (sbt.Bv() > 28)
			{
				_BatchNum.Y(sbt.PL(2), 10);
				_NetAmount.Y(sbt.PL(12), 10);
				_CountResp.Y(sbt.PL(22), 6);
				_BatchRespCode.TI(sbt.PL(28));
			}
			else
			{
				B(519, "Unable to parse Batch Open, Close, TransCount, and NetAmount in response.");
			}
            s = strBuff.s();
            if (TL(s) > 0 && s[0] == XCh)
                return 0;
            _batchRecordTypes.Y();
			_batchCounts.Y();
			_batchAmounts.Y();
			int k = 0;
			// k counts every field looked at, so empty or short fields still use one of the four
			// slots; fields of 9 characters or fewer are skipped because the amount starts at
			// offset 9.
			while (strBuff.w() && k < 4)
			{
				sbt.w(strBuff.s());
				k += 1;
				if(sbt.Bv()==0)
                    continue;
				if(sbt.Bv()<=9)
                    continue;
				// Record type from the first 3 characters, count from offset 3 (width 6), amount
				// from offset 9 (width 11).
				_batchRecordTypes.C(sbt.BI(), 3);
				_batchCounts.C(sbt.PL(3), 6);
				_batchAmounts.C(sbt.PL(9), 11);
			}
			strBuff.b(true);
			byte[] abyte1 = new Byte[3];
			abyte1[0] = 28;
			abyte1[1] = 29;
			abyte1[2] = 3;
			while (strBuff.w())
			{
				XJ(strBuff.R(abyte1));
			}
			return 0;
		}

		protected internal void Ig(bool flag)
		{
			Tr(flag);
		}

		protected internal void IC(GF sbt)
		{
			this.vh(sbt.BB());
		}

		/// <summary>
		/// The int argument is not read.
		/// </summary>
		protected internal void Ty(String s, int i)
		{
			this.vh(landeRia.vk.Ix(s));
		}

		/// <summary>
		/// Reply text: iD() converted by vk.IC; Tr loads it into _responsePayload and adds it to
		/// exception messages.
		/// </summary>
		protected internal String fQ()
		{
			return (landeRia.vk.IC(iD()));
		}

		public virtual String XJ()
		{
			return IP(vL());
		}

		/// <summary>
		/// Maps a transaction type to its two-character code, with variants for debit (PIN, or
		/// offline PIN with EMV data) and for AVS only; unknown types give two spaces.
		/// </summary>
		protected internal String IP(int i)
		{
			switch (i)
			{
				case 0:
					{
						if (_fAVSOnly)
							return "32";
						if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
						{
							if (TL(Xv()) == 0)
								return "21";
							return "22";
						}
						return "01";
					}
				case 1:
					{
						if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
							return "25";
						return "02";
					}

				case 2:
					{
						if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
							return "26";
						return "03";
					}

				case 3:
					{
						if (_fAVSOnly)
							return "33";
						if (BA() || (_fOfflinePIN && TL(_T3EMVData.K()) > 0))
							return "24";
						return "06";
					}
				case 9:
					return "16";
				// For type 4 the code depends on _binexp from an earlier AVS-only send: with AVS
				// only still on, a previous type 0 send gives "38", type 3 gives "39", and
				// otherwise the code is "41". Tr sets _binexp after Um has used this code, so the
				// value in use always comes from a previous send.
				case 4:
					{
						if (_fAVSOnly && _binexp == 0)
							return "38";
						if (_fAVSOnly && _binexp == 3)
							return "39";
						return "41";
					}
				case 5:
					return "50";
				case 6:
					return "51";
				case 7:
					return "54";
				case 8:
					return "53";
				default:
					return "  ";
			}
		}

		/// <summary>
		/// Either PIN or KSN being set marks PIN debit; most writers combine this with the
		/// offline-PIN-with-EMV test to pick the debit layout.
		/// </summary>
		public virtual bool BA()
		{
			return ((_DebitPIN.g()>0)||(_DebitKsn.g()>0));
		}

		/// <summary>
		/// Returns 0 or throws 511; it checks only for null, not for any card content.
		/// </summary>
		protected internal int fA()
		{
			if (_card == null)
				throw new vC(511, "You must set the Card property before attempting this transaction.");
			return 0;
		}

		/// <summary>
		/// EMV fields, written only with EMV data. Online PIN and KSN go out as TP and TQ when the
		/// request is not PIN debit, not type 4, and both are set; offline PIN debit then throws
		/// 593, and each value must be exactly 16 characters (501). The data is then parsed, and
		/// the AI, EM, PS and TS fields follow.
		/// </summary>
		protected internal void IN(SPU job)
		{
			if (this._T3EMVData.g() > 0)
			{
                if (!BA() && this.vL()!=4 && _T3EMVOnlinePIN.g() > 0 && _T3EMVOnlineKSN.g() > 0)
                {
                    if (_fOfflinePIN)
                        throw new vC(593, "Offline PIN Debit transactions cannot have EMV Online PIN and KSN values.");
                    if(_T3EMVOnlinePIN.g()!=16){
                        throw new vC(501, "PIN must be exactly 16 characters in length.");
                    }
                    if (_T3EMVOnlineKSN.g() != 16)
                    {
                        throw new vC(501,"KSN must be exactly 16 characters in length.");
                    }
                    job.P("TP");
                    job.TI(_T3EMVOnlinePIN.K(), 16);
                    job.b(28);
                    job.P("TQ");
                    job.TI(_T3EMVOnlineKSN.K(), 16);
                    job.b(28);
                }
                Sbt sbt = new Sbt();
				vj strBuff1 = new vj();

				sbt.XS(_T3EMVData.K());
				TE(sbt.Xo("9F41"), strBuff1);
				
				String s = sbt.Xo("9F06") == "" ? sbt.Xo("84") : sbt.Xo("9F06");
				String s1 = strBuff1.K();
				String s2 = sbt.Xo("5F34");
				if (TL(s) > 0)
				{
					job.P("AI");
					job.P(s);
					job.b(28);
				}
				// _T3EMVData is overwritten with sbt.XM for the tags 5F24, 5F34, 5A and 57, so
				// every later reader, including fk and a second send, sees the rewritten text.
				vt _sbtv = new vt();
				_sbtv.t("5F24");
				_sbtv.t("5F34");
				_sbtv.t("5A");
				_sbtv.t("57");
				_T3EMVData.TI(sbt.XM(_sbtv));
				job.P("EM");
                // The length is capped at 510 and written with width 3, so 600 characters give
                // "510" and j = 510 is passed to d.
                Int32 j = _T3EMVData.g() > 510 ? 510 : (int)_T3EMVData.g();
				job.e(j, 3, '0');
				job.d(_T3EMVData.K(), j);
				job.b(28);
				if (TL(s2) > 0)
				{
					job.P("PS");
					job.TI(s2, 2);
					job.b(28);
				}
				if (TL(s1) > 0)
				{
					job.P("TS");
					job.O(s1, 6, '0');
					job.b(28);
				}
			}
		}

		/// <summary>
		/// True for any byte outside the printable ASCII range 32–126, which includes every control
		/// byte this frame uses.
		/// </summary>
		public bool Is(byte byte0)
		{
			if (byte0 < 32 || byte0 > 126)
				return true;
			return false;
		}

		/// <summary>
		/// Appends vk.Iu(i) upper-cased with the invariant culture, so the result does not depend
		/// on the current culture.
		/// </summary>
		protected internal static void Tp(int i, GF strBuff)
		{
			strBuff.P(landeRia.vk.Iu(i).ToUpper(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes three Tp values, then C(0) and twelve '0' characters. The first value is 4|2 = 6,
		/// or 7 when EMV features are set or flag is true; the second is 2, or 10 with peripheral
		/// types; the third is always 8|2 = 10.
		/// </summary>
		protected internal void TH(bool flag, GF strBuff)
		{
			int i = 0;

			i |= 4;
			i |= 2;
			if (_fEMVFeatures > 0 || flag)
			{
				i |= 1;
			}
			Tp(i, strBuff);
			i = 0;
			if (_fPeripheralTypes > 0)
			{
				i |= 8;
			}
			i |= 2;
			Tp(i, strBuff);
			i = 0;
			i |= 8;
			i |= 2;
			Tp(i, strBuff);
			strBuff.C(0);
			strBuff.P("000000000000");
		}

		/// <summary>
		/// Values of up to 6 characters are copied as they are; longer ones go through vk.E with
		/// their length minus 6, so 8 characters give vk.E(s, 2), and the result is taken with
		/// width 6.
		/// </summary>
		private void TE(String s, vj strBuff)
		{
			Int32 i = TL(s);
			if (!(i > 6))
            {
                strBuff.TI(s);
            }
            else
            {
                strBuff.Y( landeRia.vk.E(s, i - 6), 6);
            }
		}

		/// <summary>
		/// Logs the reply. Each byte outside 32–126 is rewritten in brackets, as a name (STX, ETX,
		/// ENQ, FS, GS, ACK, NAK) or, for other control bytes, through C(byte); printable bytes
		/// pass through unchanged, and the text goes to TB(byte[], int).
		/// </summary>
		public int TD(byte[] abyte0, int i)
		{
			GF temp = new GF();
			temp.Tv(abyte0, i);
			GF strBuff = new GF();
			for (int k = 0; k < temp.Bv(); k++)
			{
				byte byte0 = (byte)temp.PP(k);
				if (Is(byte0))
				{
					strBuff.Y('[');
					int intg = byte0;
					switch (intg)
					{
						case 2:
							{
								strBuff.P("STX");
								break;
							}
						case 3:
							{
								strBuff.P("ETX");
								break;
							}

						case 5:
							{
								strBuff.P("ENQ");
								break;
							}

						case 28:
							{
								strBuff.P("FS");
								break;
							}

						case 29:
							{
								strBuff.P("GS");
								break;
							}

						case 6:
							{
								strBuff.P("ACK");
								break;
							}

						case 21:
							{
								strBuff.P("NAK");
								break;
							}

						default:
							{
								strBuff.C(byte0);
								break;
							}
					}
					strBuff.Y(']');
				}
				else
				{
					strBuff.b(byte0);
				}
			}
			TB(strBuff.BB(), strBuff.Bv());
			return 0;
		}

        /// <summary>
        /// The same escaping for the outgoing request, without the ENQ and NAK names, passed to the
        /// TX hook; Tr uses it when FriendlyEvents is on.
        /// </summary>
        public int Ij(SPU sbt)
        {
            GF strBuff = new GF();
            for (int i = 0; i < sbt.Bv(); i++)
            {
                byte byte0 = (byte)sbt.PP(i);
                if (Is(byte0))
                {
                    strBuff.Y('[');
                    int intg = byte0;
                    switch (intg)
                    {
                        case 2:
                            {
                                strBuff.P("STX");
                                break;
                            }
                        case 3:
                            {
                                strBuff.P("ETX");
                                break;
                            }
                        case 28:
                            {
                                strBuff.P("FS");
                                break;
                            }
                        case 29:
                            {
                                strBuff.P("GS");
                                break;
                            }

                        case 6:
                            {
                                strBuff.P("ACK");
                                break;
                            }

                        default:
                            {
                                strBuff.C(byte0);
                                break;
                            }
                    }
                    strBuff.Y(']');
                }
                else
                {
                    strBuff.b(byte0);
                }
            }
            TX(strBuff.BB(), strBuff.Bv());
            return 0;
        }

        /// <summary>
        /// ETX as a char; XG and fW stop parsing when a field starts with it.
        /// </summary>
        public static char XCh = '\u0003';
	}

}
