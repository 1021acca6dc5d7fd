/*
 * Holds one card authorization request and its reply, checks each request value in its setter, and
 * converts between these fields and a delimited wire message. XD is the entry point: XI clears the
 * reply fields, XM picks a two-character code from dgi, wm (through wI and Tf) writes the header
 * and the numbered groups into dgd, vT sends it, and Xy reads fixed offsets and optional groups
 * from dho back into the reply fields. With dhc set, XD instead queues the request through Lj into
 * dhg, and TL() later drains replies with Li and expires overdue entries with LK. XE turns request
 * and reply values into a detail aggregate string, and TT maps property names onto the getters and
 * setters. TB() restores every default, while mo() clears only per-transaction values between
 * queued requests.
 */
using System;
using System.Globalization;
namespace landeRia
{
	/// <summary>
	/// The instance keeps state: request fields keep their values across calls until TB() or mo()
	/// resets them. base.T acts as a busy flag that XD, mB, mE and mr set and always clear again in
	/// a finally block.
	/// </summary>
	class SDh : SDC
	{
		/// <summary>
		/// Range 0 to 3, enforced by C. When fx() is 5, wm turns 1, 2 and 3 into the letters D, B
		/// and S, and any other value into a space.
		/// </summary>
		private int prestigiousPropertyIndicator;
		/// <summary>
		/// Range 1 to 99, enforced by s. TB() and mo() both put it back to 1, and wm writes it
		/// after the A or H marker for card types 1 and 7.
		/// </summary>
		private int rentalDuration;
		/// <summary>
		/// Transaction type selector, set through PN. XM maps 0 to 9 onto message codes and throws
		/// for anything else. XE accepts only 0, 1, 2, 3, 6 and 7. Tf allows track data only for 1
		/// and 3 to 11.
		/// </summary>
		public int dgi;
		/// <summary>
		/// Range 0 to 2, enforced by Pd. XE passes it to the aggregate through Kv.
		/// </summary>
		public int dgj;
		
		/// <summary>
		/// When true, wm opens the group section with 001 for card types 1, 7 and 2. TB() and mo()
		/// set it back to true, so only TT's SendCommCardInd write can turn it off.
		/// </summary>
		private bool sendCommCardInd;
		/// <summary>
		/// Filled by Xy from reply group 001: B, D, R and S give 1 to 4, and any other letter or an
		/// empty group gives 0. XI resets it before each request.
		/// </summary>
		private int commercialCardResult;
		/// <summary>
		/// Read by wb and wm: group 026 carries C, A or F only while this is set, and a cash-over
		/// amount is sent for card type 4 only with it.
		/// </summary>
		private bool allowPartialAuths;
		/// <summary>
		/// Read by wb, which yields F together with partial auths, or E without them (fv() 0), and
		/// only for card types 1 and 7.
		/// </summary>
		private bool isEstimatedAmount;
		/// <summary>
		/// With this set and dgf holding text, wm sends dgf for card types 1, 7, 4, 5, 6 and 9;
		/// otherwise that field goes out empty.
		/// </summary>
		private bool isMerchantInitiated;
		/// <summary>
		/// Read through UP(). When Tf is asked for the alternate header and this is false, Tf
		/// writes 4 as the second header character instead of 0.
		/// </summary>
		private bool useConfirmationRequest;
		/// <summary>
		/// Bill payment flag. XM swaps the message code when it is set, except for dgi 6 and 7. For
		/// card types 1 and 7, wm writes B00 in the industry block and group 073, and XE adds BAI.
		/// </summary>
		private bool isBillPayment;
		/// <summary>
		/// Set by sY, which also calls XU with 7 when it turns on and with 4 when it turns off.
		/// </summary>
		private bool alternateMode;
		private bool reservedFlag;
		private bool sendExtendedAvs;
		/// <summary>
		/// RequestToken flag. When it is set, fv() is 0 and no token is held in dha, wm adds group
		/// 053 with no value.
		/// </summary>
		protected internal bool dgz = false;
		/// <summary>
		/// Interleaved mode. When set, XD queues through Lj instead of sending and parsing in one
		/// step, Tf writes 4 as the second header character, TL() polls for replies, and XE can
		/// rebuild an aggregate from dhg. mo() sets it back to true after each queued request.
		/// </summary>
		protected internal bool dhc;
		/// <summary>
		/// True only while Lj reconnects under the lock. TL() skips Li during that time, so the
		/// buffer being reset is not parsed.
		/// </summary>
		protected internal bool u;
		/// <summary>
		/// Seconds that a queued request may wait for its reply. Lj adds dhd * 1000 to the current
		/// milliseconds, so the default of 60 gives a deadline 60000 ms ahead.
		/// </summary>
		protected internal int dhd;
		/// <summary>
		/// Maximum number of entries in dhg. Lj throws vC 596 once the count reaches this value;
		/// TB() sets it to 10.
		/// </summary>
		protected internal int dhe;
		/// <summary>
		/// Count of requests sent and not yet answered. Lj increments it and Li decrements it once
		/// per parsed reply. Timeouts removed by LK do not change it.
		/// </summary>
		protected internal int dhf;
		/// <summary>
		/// mo() sets this true on its non-D branch. While it is set and Yc() is empty, wm leaves
		/// out group 007 for card types 1 and 7.
		/// </summary>
		private bool suppressCvvRequest;
		/// <summary>
		/// Set by Ct whenever a TokenRequestorID is stored. When wm sends group 062 with that id it
		/// clears the flag, so one stored value goes out on the next built request only.
		/// </summary>
		private bool sendTokenRequestorId;
		/// <summary>
		/// Gate for group 072 in wm; TB() sets it to true.
		/// </summary>
		private bool sendG3v072;

		/// <summary>
		/// Card data read by header and body building. J.e() supplies the entry source, J.O() marks
		/// manual entry (mr's error message relies on it), and J.F() and J.N() supply the track and
		/// number text. P replaces the whole object.
		/// </summary>
		protected internal SPy J = new SPy();
		/// <summary>
		/// Outgoing request buffer. Tf clears it and writes the header, then wm, mB or mE append to
		/// it before vT sends it.
		/// </summary>
		public GF dgd = new GF();
		/// <summary>
		/// dgf to v back these TT properties, in this order: MITTransactionId, IncrementalTransId,
		/// IncrementalTransDate, IncrementalTransTime, IncrementalApprovalCode,
		/// IncrementalRetrievalNumber, CumulativeAmount and OriginalAmount. r holds
		/// OriginalAmountAccountType.
		/// </summary>
		protected internal vj dgf = new vj();
		protected internal vj dgg = new vj();
		protected internal vj G = new vj();
		protected internal vj L = new vj();
		protected internal vj I = new vj();
		protected internal vj B = new vj();
		protected internal vj X = new vj();
		protected internal vj v = new vj();
		protected internal vj r = new vj();
		/// <summary>
		/// Set through j. wm sends it in group 021 for card types 1 and 7, and XE passes it to KP.
		/// </summary>
		protected internal vj f = new vj();
		/// <summary>
		/// y, p, E, D, n, M, S, o and dgh back CustomerAddress, CustomerZip, ACI, CardholderId,
		/// CAVV, ECI, XID, MessageReasonCode and POSEnvironmentIndicator. H is set through e, which
		/// TB() and mo() call with "0". wm writes H as the request amount, and XE falls back to it.
		/// </summary>
		public vj y = new vj();
		public vj p = new vj();
		public vj H = new vj();
		public vj E = new vj();
		public vj D = new vj();
		public vj n = new vj();
		public vj M = new vj();
		public vj S = new vj();
		public vj o = new vj();
		public vj dgh = new vj();
		/// <summary>
		/// Private request values, each with its own setter and getter; TB() and mo() clear most of
		/// them. When cvv2Option is set, it replaces the computed CVV2 presence digit in group 007.
		/// </summary>
		private vj accountDataSource = new vj();
		private vj cashOverAmount = new vj();
		private vj msdi = new vj();
		private vj chipConditionCode = new vj();
		private vj emvData = new vj();
		private vj alternateData1 = new vj();
		private vj alternateData2 = new vj();
		private vj posDataCodeSpec = new vj();
		private vj amexCnpData = new vj();
		private vj amexAirlineData = new vj();
		private vj amexGoodsSoldData = new vj();
		private vj heartlandDeviceId = new vj();
		private vj authenticationCode = new vj();
		private vj tsysEtb = new vj();
		private vj cvv2Option = new vj();
		/// <summary>
		/// dha holds the token. Tf sends it in place of the card number and writes @ as the account
		/// data source. Reply group 053 also writes into it.
		/// </summary>
		protected internal vj dha = new vj();
		/// <summary>
		/// dhb holds the surcharge amount after Ty has normalized it into a nine-character form
		/// with a D or C prefix. Tp holds the SpecialConditionIndicator that LP(), jw() and jc()
		/// test through SDm.
		/// </summary>
		protected internal vj dhb = new vj();
		protected internal vj Tp = new vj();
		/// <summary>
		/// TH through LJ back most of the remaining TT properties, for example TU ISOIdentifier, Tc
		/// PFIdentifier, Tk PFNameSubMerchantName, GX TokenRequestorID and GD CITMITIndicator. TH,
		/// Gr, GH and GE have setters but no TT entry.
		/// </summary>
		protected internal vj TH = new vj();
		protected internal vj TE = new vj();
		protected internal vj TD = new vj();
		protected internal vj Tn = new vj();
		protected internal vj TM = new vj();
		protected internal vj TS = new vj();
		protected internal vj To = new vj();
		protected internal vj TU = new vj();
		protected internal vj Tc = new vj();
		protected internal vj Tk = new vj();
		protected internal vj TW = new vj();
		protected internal vj TQ = new vj();
		protected internal vj TA = new vj();
		protected internal vj TZ = new vj();
		protected internal vj GJ = new vj();
		protected internal vj GT = new vj();
		protected internal vj GG = new vj();
		/// <summary>
		/// TB() seeds GL with eight zeros, and mo() leaves it alone. wm's group 068 treats that
		/// seed as unset and sends N; any other value sends Y.
		/// </summary>
		protected internal vj GL = new vj();
		protected internal vj GI = new vj();
		protected internal vj GB = new vj();
		protected internal vj GX = new vj();
		protected internal vj Gv = new vj();
		protected internal vj Gr = new vj();
		protected internal vj Gf = new vj();
		protected internal vj Gy = new vj();
		protected internal vj Gp = new vj();
		protected internal vj GH = new vj();
		protected internal vj GE = new vj();
		protected internal vj GD = new vj();
		protected internal vj Gn = new vj();
		protected internal vj GM = new vj();
		protected internal vj GS = new vj();
		protected internal vj Go = new vj();
		protected internal vj GU = new vj();
		protected internal vj Gc = new vj();
		/// <summary>
		/// Pending interleaved requests, one SDk each, in the order Lj added them. LK examines them
		/// from the front, and wk removes one by its sequence number; both lock ((vU)this).L while
		/// doing so.
		/// </summary>
		protected internal SPC dhg = new SPC();
		protected internal vj Gk = new vj();
		protected internal vj GW = new vj();
		protected internal vj GQ = new vj();
		protected internal vj GA = new vj();
		protected internal vj GZ = new vj();
		protected internal vj LJ = new vj();
		/// <summary>
		/// Fixed-slot lists. TB() and mo() shape them to 12, 9, 13 and 1 slots, and the index
		/// checks in TB, TX, Tv and Tr match those counts.
		/// </summary>
		private vt posDataCodes = new vt();
		private vt amexCnpFields = new vt();
		private vt amexAirlineFields = new vt();
		private vt amexGoodsSoldFields = new vt();
		/// <summary>
		/// Scratch buffer shared by UH, Uv, UX, Un, wm and XE. Each user runs BX first and takes BI
		/// before any other user runs, so a builder must not call another builder between those two
		/// steps.
		/// </summary>
		private GF workBuffer = new GF();
		private vj purchaseIdentifier = new vj();
		/// <summary>
		/// XE clears both of these. It then writes the non-interleaved aggregate into LG and the
		/// interleaved one into LL.
		/// </summary>
		protected internal vj LG = new vj();
		protected internal vj LL = new vj();
		/// <summary>
		/// Reply fields. Xy fills them from the reply buffer, XI clears them before each request,
		/// and the getters from qn onward expose them.
		/// </summary>
		private vj responseCvv2 = new vj();
		private vj responseAvs = new vj();
		private vj responseAci = new vj();
		private vj responseCode = new vj();
		private vj responseDate = new vj();
		private vj responseTime = new vj();
		private vj responseSequenceNumber = new vj();
		private vj responseStoreNumber = new vj();
		private vj responseTerminalNumber = new vj();
		private vj responseRetrievalNumber = new vj();
		private vj responseApprovalCode = new vj();
		private vj responseText = new vj();
		private vj responseTransactionId = new vj();
		private vj responseValidationCode = new vj();
		private vj responseAuthSource = new vj();
		private vj responseCavv = new vj();
		private vj responseMerchantAdviceCode = new vj();
		private vj responseCardLevelResult = new vj();
		/// <summary>
		/// Amounts from reply group 022: LQ takes type 01, LA type 02 and LW type 10, which Xp()
		/// returns. responseCashOverAmount takes type 80.
		/// </summary>
		protected internal vj LW = new vj();
		protected internal vj LQ = new vj();
		protected internal vj LA = new vj();
		private vj responseCashOverAmount = new vj();
		private vj responseReservedFlag = new vj();
		private vj responseEmvData = new vj();
		/// <summary>
		/// IG and dha come from reply group 053 and IL from 048. Ir, II and IX come from the three
		/// parts of 062, IB from 061, Iv from 072 and If from 074.
		/// </summary>
		protected internal vj IG = new vj();
		protected internal vj IL = new vj();
		protected internal vj II = new vj();
		protected internal vj IB = new vj();
		protected internal vj IX = new vj();
		protected internal vj Iv = new vj();
		protected internal vj Ir = new vj();
		protected internal vj If = new vj();

		/// <summary>
		/// Starts with the busy flag cleared, so the first XD, mB, mE or mr call is not refused.
		/// </summary>
		public SDh(object @as, object ba) : base(@as, ba)
		{
			base.T = false;
		}


        /// <summary>Returns the value of the J variable.</summary>
        public SPy w()
		{
			return J;
		}

		/// <summary>Assigns a given SPy object value to the J object variable.</summary>
		public void P(SPy card)
		{
			J = card;
		}

		/// <summary>
		/// Copies the current reply values into a new SDx, together with commercialCardResult, the
		/// card-level result and IB, one setter after another.
		/// </summary>
		protected internal SDx Y()
		{
			SDx result = new SDx();
			result.XM(qd());
			result.XS(Xp());
			result.Xo(qA());
			result.XU(qP());
			result.Xc(qG());
			result.Xk(this.mL());
			result.XW(qo());
			result.XQ(qB());
			result.XA(qn());
			result.XZ(qf());
			result.vJ(qZ());
			result.vT(mw());
			result.vG(mc());
			result.vL(this.mU());
			result.vI(mY());
			result.vB(this.mm());
			result.vX(this.mn());
			return result;
		}

		public int q()
		{
			return prestigiousPropertyIndicator;
		}

		public int m()
		{
			return rentalDuration;
		}

		/// <summary>
		/// These getters return whatever the paired field's K() gives, with no checks or defaults.
		/// </summary>
		public string j()
		{
			return dgf.K();
		}

		public string K()
		{
			return dgg.K();
		}

		public string i()
		{
			return G.K();
		}

		public string d()
		{
			return this.L.K();
		}

		public string P()
		{
			return I.K();
		}

		public string cw()
		{
			return B.K();
		}

		public string cc()
		{
			return X.K();
		}

		public string cU()
		{
			return this.v.K();
		}

		public string cY()
		{
			return r.K();
		}

		public string cq()
		{
			return f.K();
		}

        /// <summary>
        /// Runs the base handling first. Value 1 also sets J.dof to false, and mo() sets it back to
        /// true. Always returns 0.
        /// </summary>
        protected internal override int Xp(int value)
        {
			base.Xp(value);
			if (value == 1)
            {
				J.dof = false;
			}
			return 0;

		}

		/// <summary>
		/// Accepts 1 to 99 only. For example, 0 or 100 throws vC 502 and keeps the old value.
		/// </summary>
		public int s(int value)
		{
			if (value < 1 || value > 99)
			{
                throw new vC(502, "RentalDuration must be between 1 and 99 days.");
			}
			rentalDuration = value;
			return 0;

		}

        /// <summary>
        /// Accepts 0 to 3. A value of 4 or a negative value throws vC 502 before anything is
        /// stored.
        /// </summary>
        public int C(int value)
		{
			if (value < 0 || !(value < 4))
			{
                throw new vC(502, "Invalid Prestigious Property Indicator.");
			}
			prestigiousPropertyIndicator = value;
			return 0;

		}

        /// <summary>
        /// The setters from here through j pass each value to W or Q with that field's limit: 15
        /// for the two transaction ids, 6 for date, time and approval code, 12 for the retrieval
        /// number and amounts, and 2 for the account type.
        /// </summary>
        public int w(string value)
		{
			return this.W(dgf, value, 15);
		}

        public int m(string value)
		{
			return this.W(dgg, value, 15);
		}

        public int Y(string value)
		{
			return this.W(G, value, 6);
		}

        public int b(string value)
		{
			return this.W(this.L, value, 6);
		}

        public int t(string value)
		{
			return this.W(I, value, 6);
		}

        public int N(string value)
		{
			return this.W(B, value, 12);
		}

        public int d(string value)
		{
			return this.W(X, value, 12);
		}

        public int V(string value)
		{
			return this.W(this.v, value, 12);
		}

        public int q(string value)
		{
			return this.W(r, value, 2);
		}

		/// <summary>
		/// Q gets limit 10 and mode 1 here. Group 021 later writes this field through dhn.d with
		/// width 10 and '0'.
		/// </summary>
		public int j(string value)
		{
			return Q(f, value, 10, 1);
		}

		public int F(string value)
		{
			return this.W(this.y, value, 19);
		}

		/// <summary>
		/// Runs the value through SPv.AA with the characters space and hyphen into a temporary vj,
		/// then lets Q store it with limit 9. wm and group 029 write it with width 9.
		/// </summary>
		public int R(string value)
		{
			vj zip = new vj();
			SPv.AA(zip, value, " -");
			return Q(p, zip.K(), 9, 1);
		}

		/// <summary>
		/// Request amount, stored by Q with 12 and mode 2. TB() and mo() reset it to "0", and wm
		/// writes it in its own field after the address block.
		/// </summary>
		public int e(string value)
		{
			return Q(H, value, 12, 2);
		}

		/// <summary>
		/// Empty input passes, which is how the CAVV is cleared. Any other TL than 28 throws vC
		/// 501.
		/// </summary>
		public int PL(string value)
		{
			if (TL(value) == 0 || TL(value) == 28)
			{
				return this.n.TI(value);
			}
            throw new vC(501, "CAVV must be a 28-byte Base-64 encoded value.");

		}

        /// <summary>
        /// Three outcomes: TL 0 clears S, TL 28 stores the value and then runs S.e(), and any other
        /// length goes through W with 20.
        /// </summary>
        public int PP(string value)
		{
			if (TL(value) == 0)
			{
				S.A();
				return 0;
			}

			if (TL(value) == 28)
			{
				S.TI(value);
				S.e();
				return 0;
			}
			return this.W(S, value, 20);

		}

        /// <summary>
        /// Accepts empty input or TL 1. Reply group 072 may later overwrite GW with the reply's
        /// value.
        /// </summary>
        public int Ps(string value)
		{
			if (TL(value) == 0 || TL(value) == 1)
			{
				return this.GW.TI(value);
			}
            throw new vC(501, "Invalid length for UCAFIndicator. It must be 1 byte long.");
		}

		/// <summary>
		/// Accepts TL up to 32, including empty. Group 072 writes it through dhn.P with 32.
		/// </summary>
		public int PC(string value)
		{
			if (TL(value) == 0 || !(TL(value) > 32))
			{
				return this.GQ.TI(value);
			}
            throw new vC(501, "UCAFData must be up to 32 bytes long.");
		}

		/// <summary>
		/// Accepts empty input or TL 2. Group 072 sends "21" when this is empty, and Xy can
		/// overwrite it from the reply.
		/// </summary>
		public int Pw(string value)
		{
			if (TL(value) == 0 || TL(value) == 2)
			{
				return this.Gk.TI(value);
			}
            throw new vC(501, "Invalid length for UCAFSecurityIndicator. It must be 2 bytes long.");
		}

		public int PG(string value)
		{
			if (TL(value) == 0 || TL(value) == 28)
			{
				return this.GA.TI(value);
			}
            throw new vC(501, "Invalid length for DigitalPaymentCryptogram. It must be 28 bytes long.");
		}

		/// <summary>
		/// Accepts empty input, or a value for which vr holds and base.j gives 1 to 9. Anything
		/// else throws vC 511.
		/// </summary>
		public int PI(string value)
		{
			if (TL(value) == 0 || vr(value) && base.j(value) >= 1 && !(base.j(value) > 9))
			{
				return GZ.TI(value);
			}
            throw new vC(511, "Invalid ProgramProtocol. Must be between 0 and 9, inclusive.");

		}

	    public int Pm(string value)
		{
		    if (TL(value) == 0 || TL(value) == 36)
		    {
		        return LJ.TI(value);
		    }
            throw new vC(501, "Invalid length for DirectoryServerTxnID. It must be 36 bytes long.");
		}

		public int PY(string value)
		{
			return this.W(o, value, 4);
		}

		public int PX(string value)
		{
			return this.W(dgh, value, 1);
		}

		public int Pb(string value)
		{
			return this.W(E, value, 1);
		}

		/// <summary>
		/// Stores nothing and returns 0. It is virtual, and mo calls it with an empty string on its
		/// non-D branch.
		/// </summary>
		public virtual int XH(string value)
		{
			return 0;
		}

		public int Pk(string value)
		{
			return this.W(this.D, value, 1);
		}

		public int Pt(string value)
		{
			return this.W(M, value, 1);
		}

		/// <summary>
		/// Throws vC 503 when Y(value, 12) is false. XM throws again later for values outside 0 to
		/// 9.
		/// </summary>
		public int PN(int value)
		{
			if (!Y(value, 12))
			{
				throw new vC(503, "Invalid value for this property.");
			}
			dgi = value;
			return 0;

		}

        /// <summary>
        /// Only 0, 1 and 2 pass; anything else throws vC 503.
        /// </summary>
        public int Pd(int value)
		{
			if (value < 0 || !(value < 3))
			{
                throw new vC(503, "Invalid value for DetailGoodsIndicator.");
			}
			dgj = value;
			return 0;

		}

		/// <summary>
		/// Purchase identifier, limit 25. XE passes it to ym.
		/// </summary>
		public int PV(string value)
		{
			return Q(purchaseIdentifier, value, 25, 1);
		}

		public int Pq(bool value)
		{
			allowPartialAuths = value;
			return 0;
		}

		public int Pj(bool value)
		{
			isEstimatedAmount = value;
			return 0;
		}

		public int PF(bool value)
		{
			isMerchantInitiated = value;
			return 0;
		}

		/// <summary>
		/// One-character account data source. When it is empty, Tf fills it from J.e() through
		/// SPv.Pw before writing the header.
		/// </summary>
		public int PR(string value)
		{
			return Q(accountDataSource, value, 1, 0);
		}

		/// <summary>
		/// Cash-over amount. wm sends it as amount type 80 only for card type 4 with
		/// allowPartialAuths and a permitted industry, and throws when another card type carries
		/// it.
		/// </summary>
		public int PA(string value)
		{
            return Q(cashOverAmount, value, 12, 2);
        }

		public int Pe(string value)
		{
			return Q(msdi, value, 1, 0);
		}

		/// <summary>
		/// Chip condition code, one character. wm sends it in group 011 when fv() is 0.
		/// </summary>
		public int PH(string value)
		{
			return Q(chipConditionCode, value, 1, 2);
		}

		public int Po(string value)
		{
			return Q(cvv2Option, value, 2, 2);
		}

		/// <summary>
		/// Keeps only the tags in this fixed list. The value goes to parser.XS, then parser.s with
		/// the list and true yields the text that Q stores with limit 510. Supporting another tag
		/// means adding one more tags.t call here.
		/// </summary>
		public int PU(string value)
		{
			Sbt parser = new Sbt();
			vt tags = new vt();
			tags.t("DF79");
			tags.t("DF78");
			tags.t("9F40");
			tags.t("9F02");
			tags.t("9F03");
			tags.t("9F26");
			tags.t("4F");
			tags.t("9F06");
			tags.t("82");
			tags.t("9F36");
			tags.t("9F34");
			tags.t("9F27");
			tags.t("9F39");
			tags.t("9F33");
			tags.t("9F1A");
			tags.t("9F35");
			tags.t("95");
			tags.t("5F2A");
			tags.t("9A");
			tags.t("9B");
			tags.t("9F21");
			tags.t("9C");
			tags.t("9F37");
			tags.t("5F2D");
			tags.t("91");
			tags.t("5F34");
			tags.t("84");
			tags.t("9F10");
			tags.t("9F5B");
			tags.t("9F0D");
			tags.t("9F0E");
			tags.t("9F0F");
			tags.t("9F4C");
			tags.t("9F6B");
			tags.t("9F6E");
			tags.t("9F7C");
			parser.XS(value);
			return Q(emvData, parser.s(tags, true), 510, 0);
		}

		/// <summary>
		/// Two alternate data fields, limit 16 each. When either is set, wm writes both in place of
		/// the address and zip block.
		/// </summary>
		public int PZ(string value)
		{
			return this.W(alternateData1, value, 16);
		}

		public int sL(string value)
		{
			return this.W(alternateData2, value, 16);
		}

		/// <summary>
		/// The index must be 0 to 11, one per posDataCodes slot; other indexes throw vC 508.
		/// </summary>
		public int TB(int index, string value)
		{
			if (index < 0 || index > 11)
			{
				throw new vC(508, "Invalid POSDataCode index specified.");
			}
			return posDataCodes.y(index, value);
		}

        /// <summary>
        /// Stores the raw name=value spec without checking it. mZ parses it into the slots when TT
        /// writes it and again before group 027.
        /// </summary>
        public int sP(string value)
		{
			return posDataCodeSpec.TI(value);
		}

		/// <summary>
		/// Indexes 0 to 8 match the nine CNP slots that Uv writes.
		/// </summary>
		public int TX(int index, string value)
		{
            if (index < 0 || index > 8)
			{
				throw new vC(508, "Invalid AmexCNPInternetPhoneData index specified.");
			}
			return amexCnpFields.y(index, value);

		}

		/// <summary>
		/// Raw CNP spec, split on | by Lw when wm builds group 028.
		/// </summary>
		public int ss(string value)
		{
			return amexCnpData.TI(value);
		}

		/// <summary>
		/// Indexes 0 to 12 match the thirteen airline slots that UX writes.
		/// </summary>
		public int Tv(int index, string value)
		{
			if (index < 0 || index > 12)
			{
				throw new vC(508, "Invalid AmexPassengerAirlineTransport index specified.");
			}
			return amexAirlineFields.y(index, value);
		}

        /// <summary>
        /// Raw airline spec, parsed by LY when wm builds group 028 for fx() 7.
        /// </summary>
        public int sC(string value)
		{
			return amexAirlineData.TI(value);
		}

		/// <summary>
		/// The goods-sold list has one slot, so only index 0 passes.
		/// </summary>
		public int Tr(int index, string value)
		{
			if (index < 0 || index > 0)
			{
				throw new vC(508, "Invalid AmexCPGoodsSoldData index specified.");
			}
			return amexGoodsSoldFields.y(index, value);
		}

        public int sw(string value)
		{
			return amexGoodsSoldData.TI(value);
		}

        /// <summary>
        /// Sent in group 062 when fv() is 1; wm throws if its TL exceeds 4.
        /// </summary>
        public int sG(string value)
		{
			return heartlandDeviceId.TI(value);
		}

		public int sI(bool value)
		{
			useConfirmationRequest = value;
			return 0;
		}

		public int sm(bool value)
		{
			isBillPayment = value;
			return 0;
		}

        /// <summary>
        /// Also switches the mode passed to XU: 7 when turned on, 4 when turned off.
        /// </summary>
        public int sY(bool value)
		{
			this.alternateMode = value;
			if (this.alternateMode)
			{
				XU(7);
			}
			else
			{
				XU(4);
			}
			return 0;

		}

        public int sX(bool value)
		{
			reservedFlag = value;
			return 0;
		}

		public int sb(bool value)
		{
			suppressCvvRequest = value;
			return 0;
		}

		public int sk(bool value)
		{
			sendTokenRequestorId = value;
			return 0;
		}

		public int st(bool value)
		{
			sendG3v072 = value;
			return 0;
		}

		public int sN(bool value)
		{
			sendExtendedAvs = value;
			return 0;
		}

        /// <summary>
        /// TL up to 10 passes, and 11 or more throws vC 593. mB sends this value first in the
        /// activation message.
        /// </summary>
        public int sd(string value)
		{
			if (TL(value) > 10)
			{
				throw new vC(593, "AuthenticationCode must be less than 10 characters long.");
			}
			return authenticationCode.TI(value);
		}

		/// <summary>
		/// The value that Yc() returns. When it is set and fv() is 0, Tf picks header letter W or
		/// X, and wm sends group 052 and replaces the CVV with three spaces.
		/// </summary>
		public int sV(string value)
		{
			return tsysEtb.TI(value);
		}

		public int sq(bool value)
		{
			dgz = value;
			return 0;
		}

		public int sj(string value)
		{
			return dha.TI(value);
		}

		/// <summary>
		/// Ty checks and normalizes the value into dhb. Invalid forms throw vC 502.
		/// </summary>
		public int sF(string value)
		{
			return Ty(dhb, value);
		}

		/// <summary>
		/// Empty input clears Tp. Otherwise the value must compare equal to 7, 8 or 9 through
		/// base.D, or vC 511 is thrown.
		/// </summary>
		public int sR(string value)
		{
			if (TL(value) == 0)
			{
				return Tp.A();
			}

			if (!(base.D(value, "7") != 0 && base.D(value, "8") != 0) || base.D(value, "9") == 0)
			{
				return Tp.TI(value);
			}
            throw new vC(511, "SpecialConditionIndicator must be 7, 8, or 9. No other values are allowed");
		}

		/// <summary>
		/// Limit 3. wm sends it as group 036 for card types 2 and 8, and XE adds it as PTI unless
		/// it is P70 or P71.
		/// </summary>
		public int sA(string value)
		{
			return Q(TH, value, 3, 1);
		}

		/// <summary>
		/// TL up to 11. wm writes it through dhn.d with 11 and '0' in group 065, and XE writes it
		/// the same way as ISO.
		/// </summary>
		public int se(string value)
		{
			if (TL(value) > 11)
			{
                throw new vC(593, "Maximum length of ISOIdentifier is 11 characters.");
			}
			return TU.TI(value);
		}

		/// <summary>
		/// TL up to 11. Group 066 and XE's PFI entry write it padded with '0' to 11.
		/// </summary>
		public int sH(string value)
		{
			if (TL(value) > 11)
			{
                throw new vC(593, "Maximum length of PFIdentifier is 11 characters.");
			}
			return Tc.TI(value);
		}

		public int so(string value)
		{
			return TD.TI(value);
		}

		public int sU(string value)
		{
			return TE.TI(value);
		}

		/// <summary>
		/// Requires TL 3 to 25, so an empty value throws here; only TB() clears Tk. A non-empty Tk
		/// is what makes wm send group 066.
		/// </summary>
		public int sZ(string value)
		{
			if (TL(value) < 3 || TL(value) > 25)
			{
                throw new vC(593, "The allowed length of PFNameSubMerchantName is 3-25 characters.");
			}
			return Tk.TI(value);
		}

		/// <summary>
		/// TL up to 15. In group 066 it is written through dhn.d with 15 and a space, and in XE
		/// with 15 and '0'.
		/// </summary>
		public int CL(string value)
		{
			if (TL(value) > 15)
			{
                throw new vC(593, "Maximum length of PFSubMerchantIdentifier is 15 characters.");
			}
			return TW.TI(value);
		}

		public int CP(string value)
		{
			if (TL(value) > 13)
			{
                throw new vC(593, "Maximum length of PFSubMerchantCity is 13 characters.");
			}
			return TQ.TI(value);
		}

		/// <summary>
		/// Exactly TL 2; an empty value is rejected too.
		/// </summary>
		public int Cs(string value)
		{
			if (!(TL(value) == 2))
			{
                throw new vC(593, "The allowed length of PFSubMerchantState is 2 characters.");
			}
			return TA.TI(value);
		}

		/// <summary>
		/// Exactly TL 3; an empty value is rejected too.
		/// </summary>
		public int CC(string value)
		{
			if (!(TL(value) == 3))
			{
                throw new vC(593, "The allowed length of PFSubMerchantCountry is 3 characters.");
			}
			return TZ.TI(value);
		}

		/// <summary>
		/// TL 5 to 9 only.
		/// </summary>
		public int Cw(string value)
		{
			if (TL(value) < 5 || TL(value) > 9)
			{
                throw new vC(593, "The allowed length of PFSubMerchantPostalCode is 5-9 characters.");
			}
			return GJ.TI(value);
		}

		/// <summary>
		/// TL up to 3. wm and XE write it through dhn.d with width 3 and a space.
		/// </summary>
		public int CG(string value)
		{
			if (TL(value) > 3)
			{
                throw new vC(593, "Maximum length of PFForeignRetailerIndicator is 3 characters.");
			}
			return GT.TI(value);
		}

		/// <summary>
		/// AuthorizationIndicator. wm sends it in group 067 for card types 2 and 8 outside dgi 4
		/// and 5.
		/// </summary>
		public int CI(string value)
		{
			return this.GG.TI(value);
		}

        /// <summary>
        /// Only TL 8 passes, and an empty value throws too. TB() seeds eight zeros directly and so
        /// bypasses this check.
        /// </summary>
        public int Cm(string value)
		{
			if (TL(value) > 0 && TL(value) == 8)
			{
				return this.GL.TI(value);
			}
            throw new vC(501, "RegisteredUserLastProfileDateChange must be 8 bytes long.");

		}

		public int CY(string value)
		{
			return GI.TI(value);
		}

		public int CX(string value)
		{
			return GB.TI(value);
		}

		/// <summary>
		/// TL 1 to 20; an empty value throws. When it is set for card type 3, wm builds group 063
		/// and requires every location detail field.
		/// </summary>
		public int Cb(string value)
		{
			if (TL(value) > 0 && !(TL(value) > 20))
			{
				return Tn.TI(value);
			}
            throw new vC(501, "MerchantSellerID must be up to 20 bytes long.");

		}

		/// <summary>
		/// TL 1 to 20. Group 063 requires it, and XE uses it as ut for card type 3.
		/// </summary>
		public int Ck(string value)
		{
			if (TL(value) > 0 && !(TL(value) > 20))
			{
				return To.TI(value);
			}
            throw new vC(501, "AmexAggregatorName must be up to 20 bytes long.");
		}

		/// <summary>
		/// Empty input or TL 11. sk(true) runs in either case, so the next wm call sends group 062
		/// with whatever GX holds.
		/// </summary>
		public int Ct(string value)
		{
			if (TL(value) == 0 || TL(value) == 11)
			{
				sk(true);
				return GX.TI(value);
			}

			throw new vC(593, "The allowed length of TokenRequestorID is 11 characters.");
		}

        /// <summary>
        /// Limit 3. wm sends it in group 064, and XE as WID, both for card types 2 and 8.
        /// </summary>
        public int CN(string value)
		{
            return this.W(this.Gv, value, 3);
        }

		/// <summary>
		/// Limit 2. It is sent with bill payments for card types 1 and 7, as BAI in XE and as group
		/// 073 in wm.
		/// </summary>
		public int Cd(string value)
		{
			return Q(Gr, value, 2, 1);
		}

		/// <summary>
		/// CanadaDomesticIndicator, limit 1. wm sends it in group 075 when fv() is 0.
		/// </summary>
		public int CV(string value)
		{
			return this.W(Gf, value, 1);
		}

		/// <summary>
		/// TransactionStatus, limit 1. wm sends it in group 077, and XE sends it as TSI unless the
		/// reason code forces I.
		/// </summary>
		public int Cq(string value)
		{
			return this.W(this.Gy, value, 1);
		}

		public int Cj(string value)
		{
			return this.W(Gp, value, 1);
		}

		/// <summary>
		/// Accepts empty input, a number from 2 to 99, or ND or UC. Group 082 writes it through
		/// dhn.U with 2 and '0'.
		/// </summary>
		public int CF(string value)
		{
			if (TL(value) == 0 || vr(value) && base.j(value) >= 2 && base.j(value) <= 99 || base.n(value, "ND") == 0 || base.n(value, "UC") == 0)
			{
				return GH.TI(value);
			}
			throw new vC(501, "Invalid InstallmentCount. Must be either a number between 2 and 99, or value ND (for Not Defined) or UC (for Until Canceled).");
		}

		/// <summary>
		/// Accepts empty input or a number from 1 to 99.
		/// </summary>
		public int CR(string value)
		{
			if (TL(value) == 0 || vr(value) && base.j(value) >= 1 && !(base.j(value) > 99))
			{
				return this.GE.TI(value);
			}
            throw new vC(501, "Invalid InstallmentNumber. Must be a number between 1 and 99.");
		}

        /// <summary>
        /// Accepts empty input or one of twelve fixed codes; anything else throws vC 593. XE sends
        /// it as CMI and wm as group 083, both only for card types 2 and 8.
        /// </summary>
        public int CA(string value)
		{
		    if (TL(value) == 0 || base.D(value, "C101") == 0 || base.D(value, "C102") == 0 || base.D(value, "C103") == 0 || base.D(value, "C104") == 0 || base.D(value, "M101") == 0 || base.D(value, "M102") == 0 || base.D(value, "M103") == 0 || base.D(value, "M104") == 0 || base.D(value, "M205") == 0 || base.D(value, "M206") == 0 || base.D(value, "M207") == 0 || base.D(value, "M208") == 0)
		    {
		        return this.GD.TI(value);
		    }
            throw new vC(593, "Invalid CITMITIndicator value.");
		}

		public int Ce(string value)
		{
			return this.Gn.TI(value);
		}

		public int CH(string value)
		{
			return GM.TI(value);
		}

		/// <summary>
		/// Exactly TL 10; an empty value is rejected too.
		/// </summary>
		public int Co(string value)
		{
			if (TL(value) > 0 && TL(value) == 10)
			{
				return TM.TI(value);
			}
            throw new vC(501, "LocationDetailPhone must be 10 bytes long.");
		}

		/// <summary>
		/// TL 1 to 20; an empty value is rejected too.
		/// </summary>
		public int CU(string value)
		{
            if (TL(value) > 0 && !(TL(value) > 20))
            {
				return TS.TI(value);
			}
            throw new vC(501, "LocationDetailEmail must be up to 20 bytes long.");
		}

		public int CZ(string value)
		{
			return this.GS.TI(value);
		}

		public int wL(string value)
		{
			return Go.TI(value);
		}

		public int wP(string value)
		{
			return this.GU.TI(value);
		}

		public int ws(string value)
		{
			return Gc.TI(value);
		}
        /// <summary>
        /// Runs the base handling, then passes J.XA whether value is positive: 3 gives true, 0
        /// gives false. Always returns 0.
        /// </summary>
        protected internal override int XE(int value)
        {
            base.XE(value);
			if (value > 0)
			{
                J.XA(true);
			}
            else
            {
				J.XA(false);
			}
			return 0;
		}

		/// <summary>
		/// Checks an eight-digit DepartureDate in parts and stores it in airline slot 0. The first
		/// two digits must be at least 20, the next two 00 to 99, then a month of 01 to 12 and a
		/// day of 01 to 31. The day is not checked against the month.
		/// </summary>
		public int wC(string value)
		{
		    if (TL(value) != 8)
            {
                throw new vC(593, "DepartureDate must be formatted YYYYMMDD.");
		    }
		    if (!vr(value))
            {
                throw new vC(593, "Invalid DepartureDate.");
		    }
		    int part = base.j(vk.N(value, 0, 2));
		    if (part < 20)
		    {
                throw new vC(593, "Invalid DepartureDate.");
		    }
		    part = base.j(vk.N(value, 2, 4));
		    if (part < 0 || part > 99)
		    {
                throw new vC(593, "Invalid DepartureDate.");
		    }
		    part = base.j(vk.N(value, 4, 6));
		    if (part < 1 || part > 12)
		    {
                throw new vC(593, "Invalid DepartureDate.");
		    }
		    part = base.j(vk.N(value, 6, 8));
		    if (part < 1 || part > 31)
		    {
                throw new vC(593, "Invalid DepartureDate.");
		    }
		    return Tv(0, value);

		}

        /// <summary>
        /// Fills airline name slot index. Text whose TL is below minLength goes through padder.d
        /// with minLength and a space; other text goes through padder.P with maxLength. LY calls
        /// this with 23 and 40 for slots 1 and 2.
        /// </summary>
        public int Y(int minLength, int maxLength, int index, string text)
		{
			SPv padder = new SPv();
			GF buffer = new GF();
			if (TL(text) < minLength)
			{
				padder.d(buffer, text, minLength, ' ', 1);
			}
			else
			{
				padder.P(buffer, text, maxLength);
			}
			return Tv(index, buffer.BI());
		}

        /// <summary>
        /// Maps the ETicket value onto slot 11. After lowercasing and trimming, 1, yes or true
        /// store E, and 0, no or false store a space; anything else throws vC 593. A null value
        /// throws NullReferenceException from ToLower.
        /// </summary>
        public int ww(string value)
		{
			string normalized = value.ToLower(CultureInfo.InvariantCulture).Trim();
			if (!(!normalized.Equals("1") && !normalized.Equals("yes")) || normalized.Equals("true"))
			{
				return Tv(11, "E");
			}
			if (!(!normalized.Equals("0") && !normalized.Equals("no")) || normalized.Equals("false"))
			{
				return Tv(11, " ");
			}
            throw new vC(593, "Invalid value of \"ETicket\"");
		}

        /// <summary>
        /// Rebuilds a slash-separated list in slot index. The token count must equal count and not
        /// exceed maxCount. Each token may have TL up to 5, routing cities (index 6) need at least
        /// 3, and every token goes through padder.d with 5 and a space. Example: count 2 with list
        /// AAA/BBB gives two padded tokens and one slash between them.
        /// </summary>
        public int d(int index, string list, int count, int maxCount)
		{
			int added = 0;
			vj item = new vj();
			GF buffer = new GF();
			SPv padder = new SPv();
			Gx tokenizer = new Gx();
			tokenizer.R(list, "/");
			tokenizer.b(true);
			// A non-empty list paired with a zero count fails here, with its own message, before
			// the general count check.
			if (TL(list) > 0 && count == 0)
			{
                throw new vC(593, "You must set the NumberOfCities or NumberOfAirlineCarriers to match the RoutingCities and AirlineCarriers respectively");
			}
			if (tokenizer.Y() > maxCount || !(tokenizer.Y() == count))
			{
                throw new vC(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
			}
			while (tokenizer.w())
			{
				// Stops a token beyond the announced count inside the loop as well.
				if (added == maxCount || added == count)
				{
                    throw new vC(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
				}
				item.TI(tokenizer.s());
				if (TL(item.K()) > 5)
				{
                    throw new vC(593, "RoutingCities or AirlineCarriers is not valid.");
				}
				if (index == 6 && TL(item.K()) < 3)
				{
                    throw new vC(593, "RoutingCities is not valid.");
				}
				padder.d(buffer, item.K(), 5, ' ', 1);
				added++;
				// A slash follows every token except the last, so count 3 gives exactly two
				// slashes.
				if (added < count)
				{
					buffer.Y('/');
				}
			}
			// An empty list with a positive count reaches this point with added at 0 and throws.
			if (!(added == count))
			{
                throw new vC(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
			}
			return Tv(index, buffer.BI());
		}

		public string cm()
		{
			return this.y.K();
		}

		public string cL()
		{
			return p.K();
		}

		public string cj()
		{
			return E.K();
		}

		public string cK()
		{
			return this.D.K();
		}

		public int cH()
		{
			return dgi;
		}

		public string cS()
		{
			return H.K();
		}

		public string cv()
		{
			return this.n.K();
		}

		public string ci()
		{
			return M.K();
		}

		public string cX()
		{
			return S.K();
		}

		public string cT()
		{
			return this.GW.K();
		}

		public string cn()
		{
			return this.GQ.K();
		}

		public string cd()
		{
			return this.Gk.K();
		}

		public string cA()
		{
			return this.GA.K();
		}

		public string cP()
		{
			return GZ.K();
		}

		public string cG()
		{
			return LJ.K();
		}

		public string co()
		{
			return o.K();
		}

		public string cB()
		{
			return dgh.K();
		}

		public int cE()
		{
			return dgj;
		}

		public string cr()
		{
			return purchaseIdentifier.K();
		}

		public bool cf()
		{
			return allowPartialAuths;
		}

		public bool cZ()
		{
			return isEstimatedAmount;
		}

		public bool Uw()
		{
			return isMerchantInitiated;
		}

		public string Uc()
		{
			return accountDataSource.K();
		}

		public string UU()
		{
			return cashOverAmount.K();
		}

		public string UY()
		{
			return msdi.K();
		}

		public string Uq()
		{
			return chipConditionCode.K();
		}

		public string Um()
		{
			return cvv2Option.K();
		}

		public string UL()
		{
			return emvData.K();
		}

		public string Uj()
		{
			return alternateData1.K();
		}

		public string UK()
		{
			return alternateData2.K();
		}

        public string wG(int index)
		{
            if (index < 0 || index > 11)
			{
				throw new vC(508, "Invalid POSDataCode index specified.");
			}
			return posDataCodes.s(index);
		}

		/// <summary>
		/// Joins the twelve POS data slots in order and throws vC 508 unless posDataCodes has
		/// exactly 12 slots. wm runs mZ first, so empty slots carry defaults.
		/// </summary>
		public string UH()
		{
			workBuffer.BX();
			if (!(posDataCodes.P() == 12))
			{
				throw new vC(508, "Invalid POSDataCode length.");
			}
			for (int i = 0; i < posDataCodes.P(); i++)
			{
				workBuffer.P(posDataCodes.s(i));
			}
			return workBuffer.BI();
		}

		public string US()
		{
			return posDataCodeSpec.K();
		}

		/// <summary>
		/// Builds the CNP payload for group 028: the AX and ITD prefix, then slots 0 to 5, each as
		/// a three-character tag, dhn.A with the value's TL and 2, and the value. Slots 6, 7 and 8
		/// go through dhn.d with widths 15, 10 and 2 and '0'. Exactly nine slots are required.
		/// </summary>
		public string Uv()
		{
			workBuffer.BX();
			if (!(amexCnpFields.P() == 9))
			{
				throw new vC(508, "Invalid AmexCNPITD length.");
			}
			workBuffer.P("AX");
			workBuffer.P("ITD");
			for (int i = 0; i < amexCnpFields.P(); i++)
			{
                switch (i)
                {
                    case 6:
                        dhn.d(workBuffer, amexCnpFields.s(i), 15, '0', 2);
                        break;
                    case 7:
                        dhn.d(workBuffer, amexCnpFields.s(i), 10, '0', 2);
                        break;
                    case 8:
                        dhn.d(workBuffer, amexCnpFields.s(i), 2, '0', 2);
                        break;
                    default:
                        {
                            switch (i)
                            {
                                case 0:
                                    workBuffer.P("CE ");
                                    break;
                                case 1:
                                    workBuffer.P("CH ");
                                    break;
                                case 2:
                                    workBuffer.P("HBT");
                                    break;
                                case 3:
                                    workBuffer.P("STC");
                                    break;
                                case 4:
                                    workBuffer.P("SM ");
                                    break;
                                case 5:
                                    workBuffer.P("MPS");
                                    break;
                            }
                            dhn.A(workBuffer, TL(amexCnpFields.s(i)), 2);
                            workBuffer.P(amexCnpFields.s(i));
                            break;
                        }
                }

			}
			return workBuffer.BI();

		}

		public string Ui()
		{
			return amexCnpData.K();
		}

		public string UX()
		{
			workBuffer.BX();
			if (!(amexAirlineFields.P() == 13))
			{
				throw new vC(508, "Invalid AmexAirlinePassengerData length.");
			}
			// Read before the loop because slots 5 and 7 need the lengths of slots 6 and 8. RTG
			// and ALC are followed by dhn.A with 2 + that TL and then the count, and the list
			// itself is written when the loop reaches slot 6 or 8.
			int routingLength = TL(amexAirlineFields.s(6));
			int carrierLength = TL(amexAirlineFields.s(8));
			workBuffer.P("AX");
			workBuffer.P("APD");
			for (int i = 0; i < amexAirlineFields.P(); i++)
			{
                switch (i)
                {
                    case 5:
                        workBuffer.P("RTG");
                        dhn.A(workBuffer, 2 + routingLength, 2);
                        dhn.W(workBuffer, amexAirlineFields.s(i), 2);
                        break;
                    case 6:
                        workBuffer.P(amexAirlineFields.s(i));
                        break;
                    case 7:
                        workBuffer.P("ALC");
                        dhn.A(workBuffer, 2 + carrierLength, 2);
                        dhn.W(workBuffer, amexAirlineFields.s(i), 2);
                        break;
                    case 8:
                        workBuffer.P(amexAirlineFields.s(i));
                        break;
                    // Slot 0 holds the checked DepartureDate. Slots 3 and 4 go through dhn.d with
                    // 5 and a space, slot 9 through dhn.P with 24, and slot 11 with 1.
                    case 0:
                        dhn.TB(workBuffer, amexAirlineFields.s(i));
                        break;
                    case 3:
                        dhn.d(workBuffer, amexAirlineFields.s(i), 5, ' ', 1);
                        break;
                    case 4:
                        dhn.d(workBuffer, amexAirlineFields.s(i), 5, ' ', 1);
                        break;
                    case 9:
                        dhn.P(workBuffer, amexAirlineFields.s(i), 24);
                        break;
                    case 10:
                        // An empty passenger count is set to 001 through Tv before dhn.W writes
                        // the slot with width 3.
                        if (TL(amexAirlineFields.s(i)) == 0) Tv(10, "001");
                        dhn.W(workBuffer, amexAirlineFields.s(i), 3);
                        break;
                    case 11:
                        dhn.P(workBuffer, amexAirlineFields.s(i), 1);
                        break;
                    default:
                        {
                            switch (i)
                            {
                                case 1:
                                    workBuffer.P("APN");
                                    break;
                                case 2:
                                    workBuffer.P("CN ");
                                    break;
                                case 12:
                                    workBuffer.P("RES");
                                    break;
                            }
                            dhn.A(workBuffer, TL(amexAirlineFields.s(i)), 2);
                            workBuffer.P(amexAirlineFields.s(i));
                            break;
                        }
                }

			}
			return workBuffer.BI();

		}

		public string UT()
		{
			return amexAirlineData.K();
		}

		/// <summary>
		/// Goods-sold payload: AX, CPD and 01, then GS, dhn.A with the product code's TL and 2, and
		/// the code itself.
		/// </summary>
		public string Un()
		{
			workBuffer.BX();
			if (!(amexGoodsSoldFields.P() == 1))
			{
				throw new vC(508, "Invalid AmexCPGoodsSoldData length.");
			}
			workBuffer.P("AX");
			workBuffer.P("CPD");
			workBuffer.P("01");
			for (int i = 0; i < amexGoodsSoldFields.P(); i++)
			{
				if (i == 0)
				{
					workBuffer.P("GS ");
					dhn.A(workBuffer, TL(amexGoodsSoldFields.s(i)), 2);
					workBuffer.P(amexGoodsSoldFields.s(i));
				}
			}
			return workBuffer.BI();

		}

		public string Ud()
		{
			return amexGoodsSoldData.K();
		}

		public string UA()
		{
			return heartlandDeviceId.K();
		}

		public bool UP()
		{
			return useConfirmationRequest;
		}

		public bool UG()
		{
			return isBillPayment;
		}

		public bool Uo()
		{
			return this.alternateMode;
		}

		public bool UB()
		{
			return reservedFlag;
		}

		public bool UE()
		{
			return suppressCvvRequest;
		}

		public bool Ur()
		{
			return sendTokenRequestorId;
		}

		public bool Uf()
		{
			return sendG3v072;
		}

		public bool UZ()
		{
			return sendExtendedAvs;
		}

		public string Yw()
		{
			return authenticationCode.K();
		}

		public string Yc()
		{
			return tsysEtb.K();
		}

		public bool YU()
		{
			return dgz;
		}

		public string YY()
		{
			return dha.K();
		}

		public string Yq()
		{
			return dhb.K();
		}

		public string Ym()
		{
			return Tp.K();
		}

		public string YL()
		{
			return TH.K();
		}

		public string Yj()
		{
			return Tc.K();
		}

		public string YK()
		{
			return TU.K();
		}

		public string YH()
		{
			return TE.K();
		}

		public string YS()
		{
			return TD.K();
		}

		public string Yv()
		{
			return Tk.K();
		}

		public string Yi()
		{
			return TW.K();
		}

		public string YX()
		{
			return TQ.K();
		}

		public string YT()
		{
			return TA.K();
		}

		public string Yn()
		{
			return TZ.K();
		}

		public string Yd()
		{
			return GJ.K();
		}

		public string YA()
		{
			return GT.K();
		}

		public string YP()
		{
			return this.GG.K();
		}

		public string YG()
		{
			return this.GL.K();
		}

		public string Yo()
		{
			return GI.K();
		}

		public string YB()
		{
			return GB.K();
		}

		public string YE()
		{
			return Tn.K();
		}

		public string Yr()
		{
			return To.K();
		}

		public string Yf()
		{
			return this.Gn.K();
		}

		public string YZ()
		{
			return GM.K();
		}

		public string qw()
		{
			return TM.K();
		}

		public string qc()
		{
			return TS.K();
		}

		public string qU()
		{
			return this.GS.K();
		}

		public string qY()
		{
			return Go.K();
		}

		public string qq()
		{
			return this.GU.K();
		}

		public string qm()
		{
			return Gc.K();
		}

		public string qL()
		{
			return GX.K();
		}

		public string qj()
		{
			return this.Gv.K();
		}

		public string qK()
		{
			return Gr.K();
		}

		public string qH()
		{
			return Gf.K();
		}

		public string qS()
		{
			return this.Gy.K();
		}

		public string qv()
		{
			return Gp.K();
		}

		public string qi()
		{
			return GH.K();
		}

		public string qX()
		{
			return this.GE.K();
		}

		public string qT()
		{
			return this.GD.K();
		}

        /// <summary>
        /// Builds a detail aggregate through SDm and returns its text. extraData collects
        /// KEY=value; entries chosen by card type and by which fields are set. With dhc set and a
        /// reply sequence number present, the aggregate starts from the text stored for that
        /// sequence number in dhg, only reply values are laid over it, and the result goes to LL.
        /// Otherwise a full aggregate from request, card and reply values goes to LG. Card type 0
        /// from wX skips every card-specific entry.
        /// </summary>
        public virtual string XE()
        {
            int cardType = wX(J);
            this.LG.A();
            this.LL.A();
            SDm aggregate = new SDm();
            vj extraData = new vj();
            if (TL(qv()) > 0)
            {
                extraData.A("ADT=");
                extraData.A(qv());
                extraData.A(";");
            }
            // Entries are appended in this fixed order, so the keys always appear in extraData in
            // this order.
            if ((cardType == 1 || cardType == 7) && this.UG() && TL(qK()) > 0)
            {
                extraData.A("BAI=");
                extraData.A(qK());
                extraData.A(";");
            }
            if ((cardType == 2 || cardType == 8) && TL(qT()) > 0)
            {
                extraData.A("CMI=");
                extraData.A(qT());
                extraData.A(";");
            }
            if (TL(this.x()) > 0)
            {
                extraData.A("MCC=");
                extraData.A(this.x());
                extraData.A(";");
            }
            if (TL(YH()) > 0)
            {
                extraData.A("MDE=");
                extraData.A(YH());
                extraData.A(";");
            }
            if (TL(YS()) > 0)
            {
                extraData.A("MDO=");
                extraData.A(YS());
                extraData.A(";");
            }
            if (TL(this.mn()) > 0)
            {
                extraData.A("SQI=");
                extraData.A(this.mn());
                extraData.A(";");
            }
            if (TL(md()) > 0)
            {
                extraData.A("ARS=");
                extraData.A(md());
                extraData.A(";");
            }
            if (TL(this.mA()) > 0)
            {
                extraData.A("ESI=");
                extraData.A(this.mA());
                extraData.A(";");
            }
            // FRI needs both a foreign retailer indicator and a sub-merchant name, and is written
            // padded to 3 with a space.
            if (TL(YA()) > 0 && TL(Yv()) > 0 && (cardType == 1 || cardType == 7))
            {
                extraData.A("FRI=");
                workBuffer.BX();
                dhn.d(workBuffer, YA(), 3, ' ', 1);
                extraData.A(workBuffer.BI());
                extraData.A(";");
            }
            // ISO is written padded to 11 with '0', for card types 2 and 8 only.
            if (TL(YK()) > 0 && (cardType == 2 || cardType == 8))
            {
                extraData.A("ISO=");
                workBuffer.BX();
                dhn.d(workBuffer, YK(), 11, '0', 2);
                extraData.A(workBuffer.BI());
                extraData.A(";");
            }
            if (TL(this.mP()) > 0)
            {
                extraData.A("TAL=");
                extraData.A(this.mP());
                extraData.A(";");
            }
            if (TL(cn()) > 0)
            {
                extraData.A("AAV=");
                extraData.A(cn());
                extraData.A(";");
            }
            if ((cardType == 1 || cardType == 7) && TL(cB()) > 0)
            {
                extraData.A("PEI=");
                extraData.A(cB());
                extraData.A(";");
            }
            // PTI goes out for card types 2 and 8 unless TH compares equal to P70 or P71.
            if ((cardType == 2 || cardType == 8) && TL(YL()) > 0 && base.D(YL(), "P70") != 0 && base.D(YL(), "P71") != 0)
            {
                extraData.A("PTI=");
                extraData.A(YL());
                extraData.A(";");
            }
            if ((cardType == 1 || cardType == 7) && base.D(co(), "3900") == 0)
            {
                extraData.A("TSI=I;");
            }
            else if (TL(qS()) > 0)
            {
                extraData.A("TSI=");
                extraData.A(qS());
                extraData.A(";");
            }
            if (cardType == 3 && TL(YE()) > 0)
            {
                extraData.A("SID=");
                extraData.A(YE());
                extraData.A(";");
            }
            if (TL(this.mG()) > 0)
            {
                extraData.A("TIC=");
                extraData.A(this.mG());
                extraData.A(";");
            }
            // PFI and SMI require each other. Either one without the other throws vC 593 after its
            // own entry has been appended. Card types 4, 5, 6 and 9 skip both entries.
            if (TL(Yj()) > 0 && cardType != 4 && cardType != 5 && cardType != 6 && cardType != 9)
            {
                extraData.A("PFI=");
                workBuffer.BX();
                dhn.d(workBuffer, Yj(), 11, '0', 2);
                extraData.A(workBuffer.BI());
                extraData.A(";");
                if (TL(Yi()) == 0) throw new vC(593, "Missing required PFSubMerchantIdentifier field.");
            }
            if (TL(Yi()) > 0 && cardType != 4 && cardType != 5 && cardType != 6 && cardType != 9)
            {
                extraData.A("SMI=");
                workBuffer.BX();
                dhn.d(workBuffer, Yi(), 15, '0', 2);
                extraData.A(workBuffer.BI());
                extraData.A(";");
                if (TL(Yj()) == 0) throw new vC(593, "Missing required PFIdentifier field.");
            }
            if (TL(cP()) > 0)
            {
                extraData.A("PGP=");
                extraData.A(cP());
                extraData.A(";");
            }
            if (TL(cG()) > 0)
            {
                extraData.A("DTI=");
                extraData.A(cG());
                extraData.A(";");
            }
            if (TL(qL()) > 0)
            {
                extraData.A("TRI=");
                extraData.A(qL());
                extraData.A(";");
            }
            if (TL(Yq()) > 0)
            {
                extraData.A("TFA=");
                extraData.A(Yq());
                extraData.A(";");
            }
            if ((cardType == 2 || cardType == 8) && TL(qj()) > 0)
            {
                extraData.A("WID=");
                extraData.A(qj());
                extraData.A(";");
            }
            // This branch needs a parsed reply. Li runs Xy, then base.y, then wk, so the matching
            // dhg entry can be found only before wk removes it.
            if (dhc && TL(this.responseSequenceNumber.K()) > 0)
            {
                for (int i = 0; i < dhg.Count; i++)
                {
                    SDk pending = (SDk) dhg[i];
                    // The stored text of the first pending entry whose Xn equals the reply's
                    // sequence number goes into LL. With no match, LL stays empty and only reply
                    // values are set.
                    if (this.responseSequenceNumber.h() == pending.Xn())
                    {
                        this.LL.TI(pending.XD());
                        break;
                    }
                }
                aggregate.ci(this.LL.K());
                if (TL(Xp()) > 0)
                {
                    aggregate.yi(Xp());
                    aggregate.yo(Xp());
                    aggregate.Kr(Xp());
                }
                if (TL(this.mS()) > 0 && base.D(this.mS(), " ") != 0)
                {
                    aggregate.Ko(this.mS());
                }
                aggregate.Kf(mH());
                aggregate.yt(qn());
                aggregate.yD(qd());
                aggregate.yQ(qA());
                aggregate.yz(qP());
                aggregate.Kn(qG());
                aggregate.Ky(qZ());
                aggregate.Ku(this.mU());
                // An empty transaction id is sent as fifteen zeros.
                aggregate.KK(TL(mw()) > 0 ? mw() : "000000000000000");
                aggregate.KA(mY());
                aggregate.u(this.mm());
                aggregate.yg(qB());
                aggregate.cL(YY());
                aggregate.P(this.UL(), this.mv());
                aggregate.Ac(extraData.K());
                if (cardType == 2 && TL(cT()) > 0)
                {
                    aggregate.KS(cT());
                }
                if (cardType == 2 && TL(cd()) > 0)
                {
                    aggregate.Kw(cd());
                }
                aggregate.ch(this.LL);
                return this.LL.K();
            }
            else
            {
                // dgi 1 and 3 give code 1, 0 and 2 give 0, and 6 and 7 give 29; any other dgi
                // throws vC 604. Lj stores an empty aggregate for 4, 5, 8 and 9 instead of calling
                // this.
                switch (dgi)
                {
                    case 1:
                    case 3:
                        aggregate.ye(1);
                        break;
                    case 0:
                    case 2:
                        aggregate.ye(0);
                        break;
                    case 6:
                    case 7:
                        aggregate.ye(29);
                        break;
                    default:
                        throw new vC(604, "Cannot generate a detail aggregate for this transaction type.");
                }
                // The amount is the reply's type-10 amount from Xp(). When amount.g() is 0 after
                // loading it, the request amount cS() is used instead.
                vj amount = new vj();
                amount.TI(Xp());
                if (amount.g() == 0)
                {
                    amount.TI(cS());
                }
                if (TL(this.mS()) > 0 && base.D(this.mS(), " ") != 0)
                {
                    aggregate.Ko(this.mS());
                }
                aggregate.Kz(fv());
                aggregate.Ke(J.e());
                aggregate.Kx(Uc());
                aggregate.yi(amount.K());
                aggregate.KB(cK());
                aggregate.Kf(mH());
                aggregate.Kg(ci());
                aggregate.Kv(cE());
                aggregate.KL("");
                aggregate.yv(fx());
                aggregate.Kc(cj());
                aggregate.yt(qn());
                aggregate.yD(qd());
                aggregate.yQ(qA());
                aggregate.yz(qP());
                aggregate.Kn(qG());
                aggregate.yo(amount.K());
                aggregate.Kr(amount.K());
                aggregate.Ky(qZ());
                aggregate.Ku(this.mU());
                aggregate.KK(TL(mw()) > 0 ? mw() : "000000000000000");
                aggregate.yP(fr());
                aggregate.Ku(this.mU());
                aggregate.KA(mY());
                aggregate.yj(false);
                aggregate.ym(cr());
                aggregate.u(this.mm());
                aggregate.yg(qB());
                aggregate.un(fm());
                aggregate.yr(q());
                aggregate.yf(this.m());
                aggregate.uh(qi());
                aggregate.ue(qX());
                aggregate.KP(cq());
                aggregate.uK(this.UG());
                aggregate.uu(this.UE());
                aggregate.uA(qK());
                aggregate.uc(YL());
                aggregate.uB(UH());
                aggregate.g(cf());
                aggregate.w(cZ());
                aggregate.P(this.UL(), this.mv());
                aggregate.cx(Yc());
                aggregate.cL(YY());
                aggregate.Kj(Yq());
                aggregate.uo(Ym());
                aggregate.um(YB());
                aggregate.Ac(extraData.K());
                // Sub-merchant values go to the aggregate for card types 1, 2, 7 and 8 only when
                // both PFIdentifier and the sub-merchant identifier are set, and for 4, 5, 6 and 9
                // when a sub-merchant name is set. In every other case the location detail fields
                // fill the same setters.
                bool sendPfData;
                if ((cardType == 2 || cardType == 8 || cardType == 1 || cardType == 7) && TL(Yj()) > 0 && TL(Yi()) > 0)
                {
                    sendPfData = true;
                }
                else if (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9)
                {
                    sendPfData = TL(Yv()) > 0;
                }
                else
                {
                    sendPfData = false;
                }
                if (sendPfData)
                {
                    if (TL(Yv()) > 0)
                    {
                        aggregate.ut(Yv());
                    }
                    if (TL(YX()) > 0)
                    {
                        aggregate.uz(YX());
                    }
                    if (TL(YT()) > 0)
                    {
                        aggregate.An(YT());
                    }
                    if (TL(Yn()) > 0)
                    {
                        aggregate.Ay(Yn());
                    }
                    if (TL(Yd()) > 0)
                    {
                        aggregate.AK(Yd());
                    }
                }
                else
                {
                    // For card type 3 with a merchant seller id, ut gets the aggregator name
                    // instead of the location name.
                    if (cardType == 3 && TL(YE()) > 0)
                    {
                        aggregate.ut(Yr());
                    }
                    else
                    {
                        aggregate.ut(Yf());
                    }
                    aggregate.uD(YZ());
                    aggregate.uQ(qc());
                    aggregate.uz(qU());
                    aggregate.An(qY());
                    aggregate.Ay(qq());
                    aggregate.AK(qm());
                }
                if (TL(YP()) > 0)
                {
                    aggregate.j(YP());
                }
                if (cardType == 2 && TL(cT()) > 0)
                {
                    aggregate.KS(cT());
                }
                if (cardType == 2 && TL(cd()) > 0)
                {
                    aggregate.Kw(cd());
                }
                // Card number and expiry are left out only when fv() is 1 and fm() is positive.
                if (fv() != 1 || fm() <= 0)
                {
                    vj cardNumber = new vj();
                    vj track = new vj();
                    vj expYear = new vj();
                    vj expMonth = new vj();
                    track.TI(J.F());
                    int entrySource = J.e();
                    // A track source with no track text falls back to source 2, which reads the
                    // number and expiry from J.N, J.u and J.q.
                    if ((entrySource == 0 || entrySource == 1 || entrySource == 6) && TL(track.K()) == 0)
                    {
                        entrySource = 2;
                    }
                    switch (entrySource)
                    {
                        case 0:
                            dhn.Tf(cardNumber, J.F());
                            // Source 0: expiry follows the second caret, two characters for the
                            // year and then two for the month. If either caret is missing, or g()
                            // is below that caret's index plus 4, the expiry stays empty.
                            int caret = track.TD('^');
                            if (caret == -1)
                            {
                                break;
                            }

                            caret = track.S('^', caret + 1);
                            if (-1 == caret)
                            {
                                break;
                            }

                            if (track.g() < caret + 4)
                            {
                                break;
                            }

                            expYear.Y(track.TW(caret + 1), 2);
                            expMonth.Y(track.TW(caret + 3), 2);
                            break;
                        case 1:
                        case 6:
                            dhn.Ty(cardNumber, J.F());
                            // Sources 1 and 6 do the same, counted from the first '=' instead of
                            // the second caret.
                            int separator = track.TD('=');
                            if (separator == -1)
                            {
                                break;
                            }

                            if (track.g() < separator + 4)
                            {
                                break;
                            }

                            expYear.Y(track.TW(separator + 1), 2);
                            expMonth.Y(track.TW(separator + 3), 2);
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 7:
                            cardNumber.TI(J.N());
                            expMonth.TJ(J.u());
                            expYear.TJ(J.q());
                            break;
                    }
                    aggregate.yh(cardNumber.K());
                    aggregate.KD(expMonth.h());
                    aggregate.KQ(expYear.h());
                }
                // ch writes the aggregate into LG, and the same text is returned so the caller
                // need not read LG.
                aggregate.ch(this.LG);
                return this.LG.K();
            }
        }

		public string qn()
		{
			return responseAci.K();
		}

		public string qd()
		{
			return this.responseApprovalCode.K();
		}

		public string qA()
		{
			return responseAuthSource.K();
		}

		public string qP()
		{
			return responseAvs.K();
		}

		public string qG()
		{
			return this.responseCode.K();
		}

		public string qo()
		{
			return responseCvv2.K();
		}

		public string qB()
		{
			return this.responseRetrievalNumber.K();
		}

		public string qE()
		{
			return responseStoreNumber.K();
		}

		public string qr()
		{
			return responseTerminalNumber.K();
		}

		public string qf()
		{
			return this.responseText.K();
		}

		public string qZ()
		{
			return responseDate.K();
		}

		public string mw()
		{
			return responseTransactionId.K();
		}

		public string mc()
		{
			return this.responseSequenceNumber.K();
		}

		public string mU()
		{
			return responseTime.K();
		}

		public string mY()
		{
			return this.responseValidationCode.K();
		}

		public string mq()
		{
			return responseMerchantAdviceCode.K();
		}

		public string mm()
		{
			return this.responseCardLevelResult.K();
		}

		public int mL()
		{
			return commercialCardResult;
		}

		public virtual string Xp()
		{
			return this.LW.K();
		}

		public string mj()
		{
			return this.LQ.K();
		}

		public string mK()
		{
			return this.LA.K();
		}

		public string mH()
		{
			return responseCashOverAmount.K();
		}

		public string mS()
		{
			return responseReservedFlag.K();
		}

		public string mv()
		{
			return responseEmvData.K();
		}

		public string mi()
		{
			return IG.K();
		}

		public string mX()
		{
			return IL.K();
		}

		public string mT()
		{
			return II.K();
		}

		public string mn()
		{
			return IB.K();
		}

		public string md()
		{
			return IX.K();
		}

		public string mA()
		{
			return Iv.K();
		}

		public string mP()
		{
			return Ir.K();
		}

		public string mG()
		{
			return If.K();
		}

		/// <summary>
		/// Restores every default: industry code D, amount 0, ECI 7, ACI Y, cardholder id N, rental
		/// duration 1, eight zeros for the last profile change, 60 seconds and 10 entries for
		/// interleaved mode, and slot lists of 12, 9, 13 and 1. It also empties dhg and turns
		/// interleaved mode off, so queued requests are dropped without their replies.
		/// </summary>
		public override void TB()
		{
			base.TB();
			TB(30);
			Xo("Q");
			// TT's IndustryCode reads and writes this same base.R. mo() compares base.R.TA(0) with
			// 'D' to choose its defaults.
			base.R.TI("D");
			e("0");
			sendExtendedAvs = false;
			this.PL("");
			this.Pt("7");
			this.PP("");
			Ps("");
			this.PC("");
			this.Gk.A();
			this.GA.A();
			GZ.A();
			LJ.A();
			PX("");
			PY("");
			w("");
			J.Bw();
			this.Pb("Y");
			this.Pk("N");
			// dgi goes straight to 0 here rather than through PN.
			dgi = 0;
			suppressCvvRequest = false;
			sendTokenRequestorId = false;
			sendG3v072 = true;
			base.T = false;
			J.Bw();
			this.F("");
			R("");
			dgd.BX();
			XI();
			Pd(0);
			sendCommCardInd = true;
			C(0);
			s(1);
			allowPartialAuths = false;
			isEstimatedAmount = false;
			isMerchantInitiated = false;
			accountDataSource.A();
			cashOverAmount.A();
			msdi.A();
			chipConditionCode.A();
			emvData.A();
			alternateData1.A();
			alternateData2.A();
			sI(false);
			isBillPayment = false;
			this.alternateMode = false;
			dhq = false;
			reservedFlag = false;
			tsysEtb.A();
			dhb.A();
			Tp.A();
			TH.A();
			TE.A();
			TD.A();
			Tn.A();
			To.A();
			TU.A();
			Tc.A();
			Tk.A();
			TW.A();
			TQ.A();
			TA.A();
			TZ.A();
			GJ.A();
			GT.A();
			this.GG.A();
			// This seed is the value that group 068 treats as unset.
			this.GL.TI("00000000");
			GI.A();
			GB.A();
			this.Gn.A();
			GM.A();
			TM.A();
			TS.A();
			this.GS.A();
			Go.A();
			this.GU.A();
			Gc.A();
			GX.A();
			this.Gv.A();
			Gr.A();
			Gf.A();
			this.Gy.A();
			Gp.A();
			GH.A();
			this.GE.A();
			this.GD.A();
			// Y() followed by m with the slot count reshapes each list. The index checks and UH,
			// Uv, UX and Un rely on these counts.
			posDataCodes.Y();
			posDataCodes.m(12);
			amexCnpData.A();
			amexCnpFields.Y();
			amexCnpFields.m(9);
			amexAirlineData.A();
			amexAirlineFields.Y();
			amexAirlineFields.m(13);
			amexGoodsSoldData.A();
			amexGoodsSoldFields.Y();
			amexGoodsSoldFields.m(1);
			dhc = false;
			u = false;
			dhd = 60;
			dhe = 10;
			dhf = 0;
			// Pending entries are dropped together with dhf going to 0, so LK sees nothing to wait
			// for.
			dhg.Clear();
		}

        /// <summary>
        /// Clears per-transaction values after Lj has queued a request, so the next request in the
        /// same interleaved session starts fresh. Merchant-level values such as the payment
        /// facilitator and location detail fields are kept. dhc is set back to true at the end.
        /// </summary>
        public void mo()
		{
			// When base.R.TA(0) is 'D', the TB() defaults return. Any other code gets PN(1),
			// CardholderId @, an empty ECI and suppressCvvRequest true.
			if (base.R.TA(0) == 'D')
			{
				XU(4);
				J.XU(4);
				this.Pb("Y");
				this.Pk("N");
				this.Pt("7");
				PN(0);
				suppressCvvRequest = false;
			}
			else
			{
				XU(1);
				PN(1);
				suppressCvvRequest = true;
				J.XU(0);
				this.Pb("Y");
				XH("");
				this.Pk("@");
				this.Pt("");
			}
			this.PP("");
			this.PL("");
			this.PC("");
			Ps("");
			this.Gk.A();
			this.GA.A();
			GZ.A();
			LJ.A();
			PX("");
			PY("");
			e("0");
			XS(0);
			sendExtendedAvs = false;
			isEstimatedAmount = false;
			isMerchantInitiated = false;
			J.Xc(0);
			J.Xk(1);
			J.XQ("");
			J.XS("");
			J.Xo(0);
			J.XW("");
			J.XA(false);
			// Both J flags go back to true, undoing what Xp(1) does to J.dof.
			J.doe = true;
			J.dof = true;
			this.F("");
			R("");
			Pd(0);
			dgf.A();
			dgg.A();
			G.A();
			this.L.A();
			I.A();
			B.A();
			X.A();
			this.v.A();
			r.A();
			f.A();
			sendCommCardInd = true;
			C(0);
			s(1);
			accountDataSource.A();
			cashOverAmount.A();
			msdi.A();
			chipConditionCode.A();
			emvData.A();
			alternateData1.A();
			alternateData2.A();
			dgz = false;
			dhq = false;
			reservedFlag = false;
			dha.A();
			dhb.A();
			TE.A();
			this.GG.A();
			purchaseIdentifier.A();
			posDataCodeSpec.A();
			posDataCodes.Y();
			posDataCodes.m(12);
			amexCnpData.A();
			amexCnpFields.Y();
			amexCnpFields.m(9);
			amexAirlineData.A();
			amexAirlineFields.Y();
			amexAirlineFields.m(13);
			amexGoodsSoldData.A();
			amexGoodsSoldFields.Y();
			amexGoodsSoldFields.m(1);
			dhc = true;
		}

        /// <summary>
        /// In interleaved mode, each call first parses buffered replies with Li, skipped while Lj
        /// reconnects. LK then gives the milliseconds until the earliest pending deadline: a
        /// positive wait, for example 1500, goes to TX(1500), while -1 for nothing pending falls
        /// through to base.TL(). Outside interleaved mode only base.TL() runs.
        /// </summary>
        public override void TL()
		{
            if (dhc)
			{
				if (!u)
				{
				    this.Li();
				}

			    int wait = LK();
				if (wait > 0)
				{
                    TX(wait);
				}
				else
				{
					base.TL();
				}
			}
			else
			{
				base.TL();
			}
		}

        /// <summary>
        /// Sends the configured transaction. A call while base.T is set throws vC 143. In
        /// interleaved mode it only queues through Lj and returns at once; otherwise XM builds dgd,
        /// vT sends it and Xy fills the reply fields from dho. It returns 0, failures arrive as
        /// exceptions, and the finally block clears the busy flag either way.
        /// </summary>
        public virtual int XD()
        {
            int result = 0;
            if (base.T)
            {
                throw new vC(143, "Busy performing current action.");
            }
            base.T = true;
            XI();
            try
            {
                if (dhc)
                {
                    this.Lj();
                }
                else
                {
                    XM();
                    vT(dgd);
                    Xy(dho);
                }
            }
            finally
            {
                base.T = false;
            }
            return result;
        }

		/// <summary>
		/// Builds and sends an activation message: header code TA, then the authentication code,
		/// fB() and base.d(), each followed by a 28 separator, and group 049 with no value. Pk("N")
		/// runs before wI, so the header's cardholder id character is N.
		/// </summary>
		public int mB()
		{
            int result = 0;
			if (base.T)
			{
				throw new vC(143, "Busy performing current action.");
			}
            base.T = true;
			XI();
			Xk("");
			this.Pk("N");
			try
			{
				// For TA, Tf writes a single X where the card data would go and appends nothing
				// else.
				wI("TA");
				dhn.TB(dgd, Yw());
				dhn.Tr(dgd, 28);
				dhn.TB(dgd, fB());
				dhn.Tr(dgd, 28);
				dhn.TB(dgd, base.d());
				dhn.Tr(dgd, 28);
				dgd.P("049");
				dhn.Tr(dgd, 28);
				dhn.Tr(dgd, 3);
				dhn.m(dgd);
				vT(dgd);
				Xy(dho);
			}
			finally
			{
				base.T = false;
			}
			return result;
		}

		/// <summary>
		/// Deactivation message TD: three empty fields, then 049 followed directly by the fJ()
		/// value, a 28 separator and the closing 3.
		/// </summary>
		public int mE()
		{
            int result = 0;
			if (base.T)
			{
				throw new vC(143, "Busy performing current action.");
			}
            base.T = true;
			XI();
			try
			{
				wI("TD");
				dhn.Tr(dgd, 28);
				dhn.Tr(dgd, 28);
				dhn.Tr(dgd, 28);
				dgd.P("049");
				dgd.P(fJ());
				dhn.Tr(dgd, 28);
				dhn.Tr(dgd, 3);
				dhn.m(dgd);
				vT(dgd);
				Xy(dho);
			}
			finally
			{
				base.T = false;
			}
			return result;
		}

		/// <summary>
		/// Retrieve-token request. It needs a GenKey value from fJ() and a manually entered card,
		/// both checked before the busy flag is taken. It goes straight to wm with code 5T and so
		/// skips XM's code selection.
		/// </summary>
		public int mr()
		{
            int result = 0;
			if (base.T)
			{
				throw new vC(143, "Busy performing current action.");
			}
			if (TL(fJ()) == 0)
			{
				throw new vC(593, "A GenKey value must be set to retrieve a token.");
			}
			if (!J.O())
			{
				throw new vC(593, "The specified card must be manually entered to perform a RetrieveToken request.");
			}
            base.T = true;
			XI();
			try
			{
				wm("5T\0");
				vT(dgd);
				Xy(dho);
			}
			finally
			{
				base.T = false;
			}
			return result;
		}

		/// <summary>
		/// Clears dho and every reply field, including the group 022 amounts and group results, so
		/// values from an earlier reply never carry over into the next. Returns 0.
		/// </summary>
		public virtual int XI()
		{
			dho.BX();
			responseCvv2.A();
			responseAvs.A();
			responseAci.A();
			responseAvs.A();
			responseDate.A();
			responseTime.A();
			this.responseSequenceNumber.A();
			responseStoreNumber.A();
			responseTerminalNumber.A();
			this.responseRetrievalNumber.A();
			this.responseApprovalCode.A();
			this.responseText.A();
			responseTransactionId.A();
			this.responseValidationCode.A();
			responseAuthSource.A();
			this.responseCode.A();
			this.responseCavv.A();
			responseMerchantAdviceCode.A();
			commercialCardResult = 0;
			this.responseCardLevelResult.A();
			this.LW.A();
			this.LQ.A();
			this.LA.A();
			responseCashOverAmount.A();
			responseReservedFlag.A();
			responseEmvData.A();
			IG.A();
			IL.A();
			II.A();
			IB.A();
			IX.A();
			Iv.A();
			Ir.A();
			If.A();
			return 0;
		}

        /// <summary>
        /// Checks a received reply in dho at fixed offsets: at least 72 bytes, '.' at offset 3, an
        /// ACI at 4, an authorization source at 13, sequence characters at 14 to 17, response code
        /// at 18 and 19, approval code at 20 to 25, a twelve-character timestamp at 26 to 37,
        /// response text at 38 to 53, AVS at 54 and retrieval number at 55 to 66. Structural errors
        /// throw vC 519; undocumented codes go to base.B instead. Every path that does not throw
        /// returns 0.
        /// </summary>
        public override int Xn()
        {
            GF groupId = new GF();
			int length = dho.Bv();
			this.P(dho.BB(), length);
			if (length < 72)
			{
                throw new vC(512, "Response truncated.");
			}
			GF header = new GF();
			// header receives dho's text through TX with 15 and then PC(1) before the error
			// strings are searched for. An error reply uses other offsets, so sequence, store and
			// terminal numbers come from 78, 43 and 47, response code 96 is set, and vC 527 is
			// thrown.
			header.TX(dho.BI(), 15);
			header.PC(1);
			if (header.d("FORMAT ERROR") || header.d("SYSTEM ERROR"))
			{
				this.responseCode.TI("96");
				this.responseSequenceNumber.Y(dho.PL(78), 4);
				responseStoreNumber.Y(dho.PL(43), 4);
				responseTerminalNumber.Y(dho.PL(47), 4);
                throw new vC(527, "Server returned a Format or System Error.");
			}
			if (!(dho.PP(3) == '.'))
			{
                throw new vC(519, "Response contains an invalid Message Delimiter.");
			}
			switch (dho.PP(4))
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
				base.B(519, "Response contains an undocumented Returned ACI.");
				break;
			}
			switch (dho.PP(13))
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
				base.B(519, "Response contains an undocumented Authorization Source Code.");
				break;
			}

			var pos = 14;
			// Each of offsets 14 to 17 must pass vv or be a space.
			while (pos < 18)
			{
				if (!this.vv(dho.PP(pos)) && dho.PP(pos) != ' ')
				{
					throw new vC(519, "Response contains an invalid Transaction Sequence Number.");
				}
				pos++;
			}
			if (!vX(dho.PP(18)))
			{
                throw new vC(519, "Response contains an invalid Response Code.");
			}
			if (!vX(dho.PP(19)))
			{
                throw new vC(519, "Response contains an invalid Response Code.");
			}
			pos = 20;
			while (pos < 26)
			{
				if (!vX(dho.PP(pos)) && dho.PP(pos) != ' ')
				{
					throw new vC(519, "Response contains an invalid Approval Code.");
				}
				pos++;
			}
			// Offsets 26 to 37 must all pass vv; spaces are not allowed here.
			pos = 26;
			while (pos < 38)
			{
				if (!this.vv(dho.PP(pos)))
				{
					throw new vC(519, "Response contains an invalid timestamp.");
				}
				pos++;
			}
			pos = 38;
			while (pos < 54)
			{
				// Response text allows vX characters plus space, hyphen, period, caret and slash.
				if (!vX(dho.PP(pos)) && dho.PP(pos) != ' ' && dho.PP(pos) != '-' && dho.PP(pos) != '.' && dho.PP(pos) != '^' && dho.PP(pos) != '/')
				{
                    throw new vC(519, "Response contains an invalid Response Text.");
				}
				pos++;
			}
			if (!vX(dho.PP(54)) && dho.PP(54) != ' ')
			{
                base.B(519, "Response contains an undocumented AVS Result Code.");
			}
			pos = 55;
			while (pos < 67)
			{
				if (!vX(dho.PP(pos)) && dho.PP(pos) != ' ')
				{
					throw new vC(519, "Response contains an invalid Retrieval Reference Number.");
				}
				pos++;
			}
			// The transaction id starts at 68, after the one-character field at 67. Up to 15
			// characters may come before its 28; a 16th throws the too-long error.
			pos = 68;
			int count = 0;
			while (dho.PP(pos + count) != 28)
			{
				if (count >= 15)
				{
					throw new vC(519, "Response contains an invalid Transaction Id (too long).");
				}
				if (!vX(dho.PP(pos + count)) && dho.PP(pos + count) != ' ')
				{
					throw new vC(519, "Response contains an invalid Transaction Id.");
				}
				count++;
			}
			pos = pos + count + 1;
			// The validation code allows up to 4 characters before its 28.
			count = 0;
			while (dho.PP(pos + count) != 28)
			{
				if (count >= 4)
				{
					throw new vC(519, "Response contains an invalid Validation code (too long).");
				}
				if (!vX(dho.PP(pos + count)) && dho.PP(pos + count) != ' ')
				{
					throw new vC(519, "Response contains an invalid Validation code.");
				}
				count++;
			}
			pos = pos + count + 1;
			// A 3 right after the two ids means no groups follow.
			if (dho.PP(pos) == 3)
			{
				return 0;
			}
			groupId.TX(dho.PL(pos), 3);
			pos += 3;
			// Only group 007 is checked here, by its one-letter CVV2 result. A 29 right after the
			// group number steps back, so the group counts as empty.
			if (groupId.N("007"))
			{
				switch (dho.PP(pos++))
				{
				case 'M':
                case 'N':
                case 'P':
                case 'S':
                case 'U':
					break;
                case '\u001D':
                    pos--;
                    break;
                case '\u0003':
                    break;
                default:
                    base.B(519, "Response contains an undocumented CVV2 Response Code.");
                    break;
				}
				if (dho.PP(pos) == 3)
				{
					return 0;
				}
			}
			return 0;
		}
        /// <summary>
        /// Copies a reply into the reply fields. The fixed part uses the offsets that Xn checks,
        /// through P with exact lengths. The two 28-terminated ids are then read one character at a
        /// time, and the loop walks the optional groups: at each 28 or 29 it reads a
        /// three-character group number and fills that group's fields. Other bytes are stepped over
        /// one at a time, so a group branch need not move pos past its whole value.
        /// </summary>
        public virtual int Xy(GF response)
        {
            this.P(responseAci, response.PL(4), 1);
			this.P(responseStoreNumber, response.PL(5), 4);
			this.P(responseTerminalNumber, response.PL(9), 4);
			this.P(responseAuthSource, response.PL(13), 1);
			this.P(this.responseSequenceNumber, response.PL(14), 4);
			this.P(this.responseCode, response.PL(18), 2);
			this.P(this.responseApprovalCode, response.PL(20), 6);
			this.P(responseDate, response.PL(26), 6);
			this.P(responseTime, response.PL(32), 6);
			this.P(this.responseText, response.PL(38), 16);
			this.P(responseAvs, response.PL(54), 1);
			this.P(this.responseRetrievalNumber, response.PL(55), 12);
			this.P(responseReservedFlag, response.PL(67), 1);
			var pos = 68;
			while (response.PP(pos) != 28)
			{
				// A 0 byte before the 28 separator throws vC 519.
				if (response.PP(pos) == 0)
				{
					throw new vC(519, "Missing field separator.");
				}
				responseTransactionId.TX(response.PP(pos++));
			}
			pos++;
			// pos is left on the validation code's 28, so the group loop begins by treating it as
			// the separator before the first group.
			while (response.PP(pos) != 28)
			{
				if (response.PP(pos) == 0)
				{
					throw new vC(519, "Missing field separator.");
				}
				this.responseValidationCode.TX(response.PP(pos++));
			}
			while (response.PP(pos) != 0 && response.PP(pos) != 3)
			{
				if (response.PP(pos) == 28 || response.PP(pos) == 29)
				{
					pos++;
					if (response.PP(pos) == 3)
					{
						return 0;
					}
					// After a second 29 in a row, continue skips the pos++ at the bottom, so the
					// next pass starts on that 29.
					if (response.PP(pos) == 29)
					{
						continue;
					}
					if (this.W(response.PL(pos), "001", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29)
						{
                            // Only the first character after the group number counts.
                            switch (response.PP(pos))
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
						else
						{
							commercialCardResult = 0;
						}
					}
					else if (this.W(response.PL(pos), "007", 3) == 0)
					{
						pos += 3;
						// For an empty CVV2 group, pos steps back so that the pos++ at the bottom
						// lands on the separator.
						if (response.PP(pos) == 29 || response.PP(pos) == 3)
						{
							pos--;
						}
						else
						{
                            responseCvv2.TX(response.PP(pos));
						}
					}
					else if (this.W(response.PL(pos), "017", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) == 28)
						{
							this.responseCavv.A();
						}
						else
						{
							this.responseCavv.TX(response.PP(pos));
						}
					}
					else if (this.W(response.PL(pos), "022", 3) == 0)
					{
						pos += 3;
						// Group 022 holds 25-byte amount entries. For a recognized amount type,
						// pos moves 3 to the type, then 7 and 2 more to the twelve-character
						// amount, then 13 past it. An unrecognized type skips 3 plus 22, which is
						// also 25. Types 01, 02, 10 and 80 go to LQ, LA, LW and
						// responseCashOverAmount.
						var more = true;
					    do
					    {
					        // ETX or end of data ends the group; pos steps back so the outer loop
					        // sees it.
					        if (response.PP(pos) == 3 || response.PP(pos) == 0)
					        {
					            pos--;
					            break;
					        }
					        // A separator ends the group the same way.
					        if (response.PP(pos) == 28 || response.PP(pos) == 29)
					        {
					            more = false;
					            pos--;
					            break;
					        }

					        pos += 3;
					        vj amountType = new vj();
					        amountType.TI(response.PL(pos));
					        amountType.K(0, 2);
					        if (base.D(amountType.K(), "01") == 0 || base.D(amountType.K(), "02") == 0 || base.D(amountType.K(), "10") == 0 || base.D(amountType.K(), "80") == 0)
					        {
					            pos += 7;
					            vj amountValue = new vj();
					            amountValue.TI("");
					            var amountLength = 22 - 10;
					            pos += 2;
					            amountValue.A(response.PL(pos));
					            amountValue.K(0, amountLength);
					            if (base.D(amountType.K(), "01") == 0)
					            {
					                this.LQ.TI(amountValue.K());
					            }
					            else if (base.D(amountType.K(), "02") == 0)
					            {
					                this.LA.TI(amountValue.K());
					            }
					            else if (base.D(amountType.K(), "10") == 0)
					            {
					                this.LW.TI(amountValue.K());
					            }
					            else if (base.D(amountType.K(), "80") == 0)
					            {
					                responseCashOverAmount.TI(amountValue.K());
					                // When fx() is 2, a cash-over amount whose h() is 0 is cleared
					                // instead of kept.
					                if (fx() == 2 && responseCashOverAmount.h() == 0)
					                {
					                    responseCashOverAmount.A();
					                }
					            }
					            pos += 13;
					        }
					        else
					        {
						        if (more)
						        {
							        pos += 22;
						        }
					        }
					    } while (more);
					}
					else if (this.W(response.PL(pos), "024", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							responseMerchantAdviceCode.Y(response.PL(pos), 2);
						}
						else
						{
							responseMerchantAdviceCode.A();
						}
					}
					else if (this.W(response.PL(pos), "034", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							this.responseCardLevelResult.Y(response.PL(pos), 2);
						}
						else
						{
							this.responseCardLevelResult.A();
						}
					}
					else if (this.W(response.PL(pos), "048", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							IL.Y(response.PL(pos), 5);
						}
						else
						{
							IL.A();
						}
					}
					else if (this.W(response.PL(pos), "049", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							// end becomes the smallest of the Tf results for 28, 29 and 3; a 29 or
							// 3 counts only when its result is positive. A negative end means the
							// value runs from pos to Bv().
							var end = response.Tf(28, pos);
							if (end < 0 || response.Tf(29, pos) > 0 && response.Tf(29, pos) < end)
							{
								end = response.Tf(29, pos);
							}
							if (response.Tf(3, pos) > 0 && (end < 0 || response.Tf(3, pos) < end))
							{
								end = response.Tf(3, pos);
							}
							var len = 0;
							if (end < 0)
							{
								len = response.Bv() - pos;
							}
							else
							{
								len = end - pos;
							}
							base.I.Y(response.PL(pos), len);
						}
						else
						{
							base.I.A();
						}
					}
					else if (this.W(response.PL(pos), "053", 3) == 0)
					{
						// Group 053 has two parts split by a 28. IG gets the first part, then pos
						// skips past it and that 28, and dha gets the second part, which ends at
						// the nearest 28, 29 or 3.
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							var end = response.Tf(28, pos);
							var len = 0;
							if (end < 0)
							{
								len = response.Bv() - pos;
							}
							else
							{
								len = end - pos;
							}
							IG.Y(response.PL(pos), len);
							pos += len;
							end = response.Tf(28, pos);
							if (end == pos)
							{
								pos++;
								end = response.Tf(28, pos);
							}
							if (end < 0 || response.Tf(29, pos) > 0 && response.Tf(29, pos) < end)
							{
								end = response.Tf(29, pos);
							}
							if (response.Tf(3, pos) > 0 && (end < 0 || response.Tf(3, pos) < end))
							{
								end = response.Tf(3, pos);
							}
							len = 0;
							if (end < 0)
							{
								len = response.Bv() - pos;
							}
							else
							{
								len = end - pos;
							}
							dha.Y(response.PL(pos), len);
						}
						else
						{
							IG.A();
							dha.A();
						}
					}
					else if (this.W(response.PL(pos), "055", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							var end = response.Tf(28, pos);
							if (end < 0 || response.Tf(29, pos) > 0 && response.Tf(29, pos) < end)
							{
								end = response.Tf(29, pos);
							}
							if (response.Tf(3, pos) > 0 && (end < 0 || response.Tf(3, pos) < end))
							{
								end = response.Tf(3, pos);
							}
							var len = 0;
							if (end < 0)
							{
								len = response.Bv() - pos;
							}
							else
							{
								len = end - pos;
							}
							responseEmvData.Y(response.PL(pos), len);
						}
						else
						{
							responseEmvData.A();
						}
					}
					else if (this.W(response.PL(pos), "061", 3) == 0)
					{
						pos += 3;
						// One character, or nothing when the group is empty.
						var indicator = response.PP(pos);
						IB.A();
						if (indicator != 28 && indicator != 29 && indicator != 3)
						{
							IB.TX(indicator);
						}
					}
					else if (this.W(response.PL(pos), "062", 3) == 0)
					{
						// Up to three parts separated by 28: two characters for Ir, four for II
						// and one for IX. An empty part is a bare 28 and leaves its field cleared,
						// and a 29 or 3 stops the reading. Example: 28, four characters, 28, one
						// character fills II and IX and leaves Ir empty.
						pos += 3;
						var current = response.PP(pos);
						Ir.A();
						II.A();
						IX.A();
						if (current != 29 && current != 3)
						{
							if (current != 28)
							{
								Ir.Y(response.PL(pos), 2);
								pos += 2;
							}
							pos++;
							current = response.PP(pos);
							if (current != 29 && current != 3)
							{
								if (current != 28)
								{
									II.Y(response.PL(pos), 4);
									pos += 4;
								}
								pos++;
								current = response.PP(pos);
								if (current != 29 && current != 3)
								{
									if (current != 28)
									{
										IX.Y(response.PL(pos), 1);
										pos++;
									}
								}
							}
						}
					}
					else if (this.W(response.PL(pos), "072", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							// Fills the request fields Gk and GW from the reply, replacing any
							// values set before the request. Iv gets the same first three
							// characters.
							this.Gk.Y(response.PL(pos), 2);
							this.GW.Y(response.PL(pos + 2), 1);
							Iv.Y(response.PL(pos), 3);
						}
						else
						{
							this.Gk.A();
							this.GW.A();
							Iv.A();
						}
					}
					else if (this.W(response.PL(pos), "074", 3) == 0)
					{
						pos += 3;
						if (response.PP(pos) != 28 && response.PP(pos) != 29 && response.PP(pos) != 3)
						{
							If.Y(response.PL(pos), 2);
						}
						else
						{
							If.A();
						}
					}
				}
				pos++;
			}
			return 0;
		}
        /// <summary>
        /// Clears target and copies leading characters of source into it one at a time. length is
        /// first lowered to TL(source), so asking for 4 when TL is 2 copies 2. Always returns 0.
        /// </summary>
        public int P(vj target, string source, int length)
		{
			const int result = 0;
			target.A();
			var sourceLength = TL(source);
			if (length > sourceLength)
			{
				length = sourceLength;
			}
			for (var i = 0; i < length; i++)
			{
				target.TX(source[i]);
			}
			return result;
		}

		/// <summary>
		/// Every standard request uses the plain header; Tf's useAltHeader path is reached only
		/// through direct calls.
		/// </summary>
		public int wI(string code)
		{
			return Tf(code, false);
		}

		/// <summary>
		/// Writes the message header into a cleared dgd: a header letter, a second character, '.',
		/// the values of h(), l(), fp() and ff() at widths 6, 12, 4 and 4, the device code, more
		/// fixed-width fields, the two-character code, the cardholder id, and then the card part.
		/// Only entry sources 0 to 4, 6 and 7 are accepted.
		/// </summary>
		public int Tf(string code, bool useAltHeader)
		{
			int entrySource = J.e();
			switch (entrySource)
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
			    throw new vC(593, "Invalid EntryDataSource value specified. Please see help file for valid values for TSYS.");
			}
			dgd.BX();
			dhn.Tr(dgd, 2);
			// Header letter: Y with a token; X or W with a Yc() value, X when useAltHeader is set;
			// T for a plain alternate header; D otherwise. The token and Yc() cases apply only
			// when fv() is 0.
			if (fv() == 0 && TL(YY()) > 0)
			{
				dhn.TX(dgd, 'Y');
			}
			else if (fv() == 0 & useAltHeader && TL(Yc()) > 0)
			{
				dhn.TX(dgd, 'X');
			}
			else if (fv() == 0 && TL(Yc()) > 0)
			{
				dhn.TX(dgd, 'W');
			}
			else if (useAltHeader)
			{
				dhn.TX(dgd, 'T');
			}
			else
			{
				dhn.TX(dgd, 'D');
			}
			// Interleaved mode always writes 4. Otherwise 0 is written unless useAltHeader is set
			// and UP() is false.
			dgd.Y(dhc ? '4' : !useAltHeader || UP() ? '0' : '4');
			dhn.TX(dgd, '.');
			dhn.W(dgd, h(), 6);
			dhn.W(dgd, l(), 12);
			dhn.W(dgd, fp(), 4);
			dhn.W(dgd, ff(), 4);
			// X replaces the device code whenever emvData is set.
			dhn.P(dgd, TL(UL()) > 0 ? "X" : fh(), 1);
			dhn.P(dgd, fn(), 1);
			dhn.W(dgd, base.q(), 3);
			dhn.W(dgd, base.K(), 3);
			dhn.P(dgd, fB(), 9);
			dhn.W(dgd, base.w(), 2);
			dhn.W(dgd, fO(), 3);
			dhn.W(dgd, x(), 4);
			dhn.P(dgd, cj(), 1);
			// fr() goes into this four-wide field. Lj stores the same fr() in each pending entry,
			// and Li later matches it against the reply's sequence number.
			dhn.A(dgd, fr(), 4);
			dhn.P(dgd, code, 2);
			dhn.P(dgd, cK(), 1);
			// TA and TD messages carry a single X here instead of account data and card data.
			if (base.n(code, "TA") == 0 || base.n(code, "TD") == 0)
			{
				dhn.P(dgd, "X", 1);
			}
			else
			{
				// An empty account data source is derived from J.e() through SPv.Pw and stored in
				// the request field, where it stays until TB() or mo() clears it.
				if (TL(Uc()) == 0)
				{
					PR(SPv.Pw(J.e()));
				}
				// With fv() 1 and a positive fm(), an @ source becomes + and any other source runs
				// accountDataSource.i().
				if (fv() == 1 && fm() > 0)
				{
					if (accountDataSource.Tf("@"))
					{
						accountDataSource.TI("+");
					}
					else
					{
						accountDataSource.i();
					}
				}
				// A token request sends @. A chip request without its own source sends G.
				if (fv() == 0 && TL(YY()) > 0)
				{
					dhn.P(dgd, "@", 1);
				}
				else if (fv() == 0 && emvData.g() > 0)
				{
					dhn.P(dgd, TL(Uc()) > 0 ? Uc() : "G", 1);
				}
				else
				{
					dhn.P(dgd, Uc(), 1);
				}
				// The v block writes fm() two wide with '0', then fc() and a separator.
				if (fv() == 1 && fm() > 0)
				{
					dhn.P(dgd, "v", 1);
					dhn.A(dgd, fm(), 2, '0', 2);
					dhn.TB(dgd, fc());
					dhn.Tr(dgd, 28);
				}
				// A token with a card that is not manual calls J.XU(4) before J.e() is read again
				// below.
				if (fv() == 0 && TL(YY()) > 0 && !J.O())
				{
					J.XU(4);
				}
				int currentSource = J.e();
				if (currentSource == 0 || currentSource == 1 || currentSource == 6)
				{
					// Track data is allowed only for dgi 1 and 3 to 11; 0 and 2 throw vC 544.
					if (dgi != 1 && dgi != 3 && dgi != 4 && dgi != 5 && dgi != 6 && dgi != 7 && dgi != 8 && dgi != 9 && dgi != 10 && dgi != 11)
					{
						throw new vC(544, "Track1 or Track2 MagneticStripe data can only be sent for card present (retail) transactions.");
					}
					if (TL(J.F()) == 0)
					{
						throw new vC(544, "EntryDataSource indicates track data present, but MagneticStripe is empty.");
					}
					dhn.TB(dgd, J.F());
				}
				else
				{
					if (TL(J.N()) == 0 && TL(YY()) == 0)
					{
						throw new vC(544, "EntryDataSource indicates a manually entry, but the card Number is empty.");
					}
					if (fv() == 0 && TL(YY()) > 0)
					{
						dhn.TB(dgd, YY());
					}
					else
					{
                        // The card number goes through dhn.d with width 22, and is followed by
                        // expiry month and year, two wide each, between 28 separators.
                        dhn.d(dgd, J.N(), 22, '\0', 0);
					}
					dhn.Tr(dgd, 28);
					dhn.A(dgd, J.u(), 2);
					dhn.A(dgd, J.q(), 2);
					dhn.Tr(dgd, 28);
					if (fv() == 0 && TL(Yc()) > 0 && TL(YY()) == 0)
					{
						dhn.TB(dgd, J.P());
					}
				}
			}
			return 0;
		}

		/// <summary>
		/// Chooses the message code from dgi and passes it to wm. Bill payment replaces it, except
		/// for dgi 6 and 7: with 6B or 5B for card types 1 and 7 when base.K() is 840, otherwise
		/// with 66 or 56, using the 6x form for dgi 2 and 3. A special condition indicator accepted
		/// by LP() or jw() then overrides everything with 67 or 57. Example: dgi 3 with bill
		/// payment, card type 1 and 840 gives 6B.
		/// </summary>
		public virtual int XM()
		{
			var code = "";
			var cardType = wX(J);
            switch (dgi)
			{
			case 1:
				code = "54\0";
				break;
			case 0:
				code = "56\0";
				break;
			case 3:
				code = "64\0";
				break;
			case 2:
				code = "66\0";
				break;
			case 4:
				code = "58\0";
				break;
			case 5:
				code = "68\0";
				break;
			case 6:
				code = "CR\0";
				break;
			case 7:
				code = "CS\0";
				break;
			case 8:
				code = "5L\0";
				break;
			case 9:
				code = "6L\0";
				break;
            default:
				throw new vC(508, "Invalid transaction type.");
			}
			if (isBillPayment && dgi != 6 && dgi != 7)
			{
				if (base.D(base.K(), "840") == 0 && (cardType == 1 || cardType == 7))
				{
					code = dgi == 2 || dgi == 3 ? "6B\0" : "5B\0";
				}
				else
				{
					code = dgi == 2 || dgi == 3 ? "66\0" : "56\0";
				}
			}
			if (LP() || jw())
			{
				if (dgi == 3 || dgi == 2)
				{
					code = "67\0";
				}
				else
				{
					code = "57\0";
				}
			}
			return wm(code);
		}
        /// <summary>
        /// Appends the request body after the header: address block, amount, industry block,
        /// customer fields, incremental or merchant-initiated ids, and then the numbered groups in
        /// a fixed order, closing with 3. firstGroup decides whether a 29 precedes the next group;
        /// 022 is always written and sets it false, so every later group is preceded by a 29. Some
        /// groups also change stored request fields.
        /// </summary>
        protected internal int wm(string code)
        {
            var cardType = wX(J);
            var incremental = base.D(cj(), "I") == 0 && dgg.g() > 0 && G.g() > 0 && L.g() > 0 && I.g() > 0 && B.g() > 0;
            wI(code);
            if (TL(Uj()) > 0 || TL(UK()) > 0)
            {
                dhn.Tr(dgd, 28);
                dhn.P(dgd, Uj(), 16);
                dhn.P(dgd, UK(), 16);
            }
            else
            {
                // With extended AVS on a card that is not manual, the address block stays empty;
                // for card types 3 and 4, group 029 carries zip and address instead.
                if (!J.O() && UZ())
                {
                    dhn.Tr(dgd, 28);
                }
                else
                {
                    dhn.Tr(dgd, 28);
                    dhn.d(dgd, cm(), 19, '\0', 0);
                    // A single space separates address and zip only when both are present.
                    if (TL(cm()) != 0 && TL(cL()) != 0)
                    {
                        dhn.TX(dgd, ' ');
                    }
                    dhn.d(dgd, cL(), 9, '\0', 0);
                }
            }
            dhn.Tr(dgd, 28);
            dhn.Tr(dgd, 28);
            dhn.TB(dgd, cS());
            dhn.Tr(dgd, 28);
            dhn.Tr(dgd, 28);
            if (!incremental && (cardType == 1 || cardType == 7))
            {
                // Industry block for card types 1 and 7. fx() 6 writes space, A and the rental
                // duration. fx() 5 writes the prestigious property letter, H and the duration.
                // Otherwise bill payment writes space B00, and fx() 1 or 7 with an MSDI writes
                // space, the MSDI and 00. Example: fx() 5, indicator 2 and duration 3 give B, H,
                // then dhn.A with 3 and 2.
                if (fx() == 6)
                {
                    dgd.P(" A");
                    dhn.A(dgd, m(), 2);
                }
                else if (fx() == 5)
                {
                    switch (q())
                    {
                        case 1:
                            dgd.Y('D');
                            break;
                        case 2:
                            dgd.Y('B');
                            break;
                        case 3:
                            dgd.Y('S');
                            break;
                        default:
                            dgd.Y(' ');
                            break;
                    }

                    dgd.Y('H');
                    dhn.A(dgd, m(), 2);
                }
                else if (UG())
                {
                    dgd.P(" B00");
                }
                else if ((fx() == 1 || fx() == 7) && TL(UY()) > 0)
                {
                    dhn.TB(dgd, " ");
                    dhn.TB(dgd, UY());
                    dhn.TB(dgd, "00");
                }
            }

            dhn.Tr(dgd, 28);
            // s(), either base.d() or base.m(), and z() go out at widths 25, 13 and 2 when any of
            // them is set. base.d() is chosen for fx() 4 or 7 and for codes 56 and 66.
            if (fx() == 4 || fx() == 7 || this.W(code, "56", 2) == 0 || this.W(code, "66", 2) == 0)
            {
                if (TL(s()) > 0 || TL(base.d()) > 0 || TL(z()) > 0)
                {
                    dhn.P(dgd, s(), 25);
                    dhn.P(dgd, base.d(), 13);
                    dhn.P(dgd, z(), 2);
                }
            }
            else
            {
                if (TL(s()) > 0 || TL(base.m()) > 0 || TL(z()) > 0)
                {
                    dhn.P(dgd, s(), 25);
                    dhn.P(dgd, base.m(), 13);
                    dhn.P(dgd, z(), 2);
                }
            }

            dhn.Tr(dgd, 28);
            if (incremental)
            {
                dhn.U(dgd, dgg, 15, ' ', 1);
                dhn.Tr(dgd, 28);
                dhn.R(dgd, I, 6);
                dhn.R(dgd, G, 6);
                dhn.R(dgd, L, 6);
                dhn.R(dgd, B, 12);
            }
            else
            {
                bool sendMitId;
                // The MIT id is written through dhn.U with 15 and a space only when the
                // merchant-initiated flag is set, dgf holds text and the card type is 1, 7, 4, 5,
                // 6 or 9.
                if (Uw() && TL(j()) > 0)
                {
                    switch (cardType)
                    {
                        case 1:
                        case 7:
                        case 4:
                        case 5:
                        case 6:
                        case 9:
                            sendMitId = true;
                            break;
                        default:
                            sendMitId = false;
                            break;
                    }
                }
                else sendMitId = false;
                if (sendMitId)
                {
                    dhn.U(dgd, dgf, 15, ' ', 1);
                    dhn.Tr(dgd, 28);
                }
                else
                {
                    dhn.Tr(dgd, 28);
                }
            }

            dhn.Tr(dgd, 28);
            var firstGroup = true;
            bool sendCommCard;
            if (sendCommCardInd)
            {
                switch (cardType)
                {
                    case 1:
                    case 7:
                    case 2:
                        sendCommCard = true;
                        break;
                    default:
                        sendCommCard = false;
                        break;
                }
            }
            else sendCommCard = false;
            if (sendCommCard)
            {
                dhn.TB(dgd, "001");
                dhn.TB(dgd, "!010");
                firstGroup = false;
            }

            int amountCount;
            if (J.O())
            {
                // Group 007 is skipped when fx() is 4, CardholderId is N and ECI is 2 or 3. It is
                // also skipped for card types 1 and 7 with suppressCvvRequest set and no Yc()
                // value.
                bool skipCvv = !(fx() != 4 || base.D(cK(), "N") != 0 || (base.D(ci(), "2") != 0 && base.D(ci(), "3") != 0)) || ((cardType == 1 || cardType == 7) && suppressCvvRequest &&
                                                                                                               !(TL(Yc()) > 0));
                if (!skipCvv)
                {
                    vj cvv = new vj();
                    // With a Yc() value, three spaces are sent instead of J.P(), and an empty
                    // value also becomes three spaces. cvv.TZ then runs with 4 when g() exceeds 4,
                    // and with 3 when g() is below 3.
                    if (fv() == 0 && TL(Yc()) > 0)
                        cvv.TI("   ");
                    else
                        cvv.TI(J.P());
                    if (cvv.g() == 0)
                        cvv.A("   ");
                    if (cvv.g() > 4)
                        cvv.TZ(4);
                    if (cvv.g() < 3)
                        cvv.TZ(3);
                    if (!firstGroup)
                    {
                        dhn.Tr(dgd, 29);
                    }

                    dhn.TB(dgd, "007");
                    // A CVV2Option value replaces the computed part. Otherwise SPv.PG(J.h()) is
                    // written, followed by 1 when it equals 1 and 0 otherwise. In both cases a
                    // three-character CVV gets a trailing space.
                    if (TL(Um()) > 0)
                    {
                        dhn.P(dgd, Um(), 2);
                        if (cvv.g() == 3)
                        {
                            dgd.Y(' ');
                        }
                    }
                    else
                    {
                        workBuffer.BX();
                        workBuffer.w(SPv.PG(J.h()));
                        dhn.TB(dgd, workBuffer.BI());
                        if (base.D(workBuffer.BI(), "1") == 0)
                        {
                            dhn.TX(dgd, '1');
                        }
                        else
                        {
                            dhn.TX(dgd, '0');
                        }

                        if (cvv.g() == 3)
                        {
                            dhn.TX(dgd, ' ');
                        }
                    }

                    dhn.Tv(dgd, cvv);
                    firstGroup = false;
                }
            }

            if (TL(Uq()) > 0 && fv() == 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dhn.TB(dgd, "011");
                dhn.P(dgd, Uq(), 1);
                firstGroup = false;
            }

            // Group 014 needs M set, and is left out for dgi 4 and 5 when fv() is 0.
            if (M.g() > 0 && ((dgi != 4 && dgi != 5) || fv() != 0))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dhn.TB(dgd, "014");
                dhn.P(dgd, ci(), 1);
                firstGroup = false;
            }

            // CAVV and XID share group 017. Each is loaded into a GF and run through BH (the CAVV
            // also through Bp). The XID is written at width 40, or 0 when empty, and the CAVV at
            // 40.
            if (n.g() > 0 || S.g() > 0)
            {
                GF cavv = new GF();
                GF xid = new GF();
                cavv.F(n);
                cavv.Bp();
                cavv.BH();
                xid.F(S);
                xid.BH();
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dhn.TB(dgd, "017");
                dhn.P(dgd, xid.BI(), TL(xid.BI()) == 0 ? 0 : 40);
                dhn.P(dgd, cavv.BI(), 40);
                firstGroup = false;
            }

            if (TL(Ym()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("018");
                dgd.P(Ym());
                firstGroup = false;
            }

            // Group 020 is attempted when either dhu or g is set; wY throws unless both are.
            if (dhu.g() > 0 || g.g() > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                wY(dgd);
                firstGroup = false;
            }

            // Group 021 carries f for card types 1 and 7, written through dhn.d with 10 and '0'.
            if (TL(cq()) > 0 && (cardType == 1 || cardType == 7))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("021");
                dhn.d(dgd, cq(), 10, '0', 1);
            }

            if (!firstGroup)
            {
                dhn.Tr(dgd, 29);
            }

            // Group 022 is always present. Its amount entries come from U, at most three from this
            // method.
            dhn.TB(dgd, "022");
            amountCount = 0;
            // Cash over goes out only for card type 4 with allowPartialAuths and either fx() 1 or
            // 3, or fv() 1 with fx() 2; other fx() values throw. Card type 4 without
            // allowPartialAuths neither sends it nor throws, while any other card type with a
            // cash-over amount throws vC 544.
            if (allowPartialAuths && cardType == 4 && TL(UU()) > 0)
            {
                if (fx() == 1 || fx() == 3 || (fv() == 1 && fx() == 2))
                {
                    U(dgd, "00", "80", UU());
                    amountCount++;
                }
                else
                {
                    if (fv() == 1)
                        throw new vC(544,
                            "CashOverAmount is only available for the Retail, Grocery Store, and Restaurant industry types.");
                    throw new vC(544, "CashOverAmount is only available for the Retail and Grocery Store industry types.");
                }
            }
            else if (cardType != 4 && TL(UU()) > 0)
            {
                throw new vC(544, "CashOverAmount is only valid for Discover cards.");
            }

            // Cumulative amount, type 43, when fv() is 0, E.Tf("I") holds and the card type is 1,
            // 7, 4, 5, 6 or 9.
            if (fv() == 0 && E.Tf("I") && TL(cc()) > 0 && (cardType == 1 || cardType == 7 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9))
            {
                U(dgd, "00", "43", cc());
                amountCount++;
            }

            // Original amount, type 57, uses the stored account type in place of 00, for card
            // types 4, 5, 6 and 9.
            if (fv() == 0 && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && TL(cU()) > 0 && TL(cY()) > 0)
            {
                U(dgd, cY(), "57", cU());
                amountCount++;
            }

            // With at least one entry, dgd.Tp(5, 28) runs once for each position left up to four,
            // so one entry gives three calls. With no entry the group stays bare.
            if (amountCount > 0)
            {
                for (var i = amountCount; i < 4; i++)
                {
                    dgd.Tp(5, 28);
                }
            }

            firstGroup = false;
            // Group 024 has no value and goes out for card types 2 and 8; the reply fills the
            // merchant advice code.
            if (cardType == 2 || cardType == 8)
            {
                dhn.Tr(dgd, 29);
                dhn.TB(dgd, "024");
            }

            // Group 026 carries the letter from wb and is skipped when wb returns an empty string.
            if (TL(wb(cardType)) > 0)
            {
                dhn.Tr(dgd, 29);
                dhn.TB(dgd, "026");
                dhn.TB(dgd, wb(cardType));
                dhn.Tr(dgd, 28);
            }

            if (TL(Yq()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("025");
                dgd.P(Yq());
                dhn.Tr(dgd, 28);
                firstGroup = false;
            }

            // Group 027 appears when a POS data spec or emvData is set. mZ runs first, so UH finds
            // twelve filled slots.
            if (TL(US()) > 0 || TL(UL()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                mZ();
                dgd.P("027");
                dhn.P(dgd, UH(), 12);
            }

            // Group 028 for card type 3: CNP data from Lw and Uv, then either airline data (only
            // when fx() is 7) or goods-sold data. Two 028 groups can therefore follow each other.
            if (TL(Ui()) > 0 && cardType == 3)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                Lw();
                dgd.P("028");
                dgd.P(Uv());
                dhn.Tr(dgd, 28);
            }

            if (TL(UT()) > 0 && cardType == 3 && fx() == 7)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                LY();
                dgd.P("028");
                dgd.P(UX());
                dhn.Tr(dgd, 28);
            }
            else if (TL(Ud()) > 0 && cardType == 3)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                Lq();
                dgd.P("028");
                dgd.P(Un());
                dhn.Tr(dgd, 28);
            }

            // Group 029 writes zip and address followed by a fixed run of sixteen 28 separators,
            // then begins 048 right after a 29.
            if (UZ() && (cardType == 3 || cardType == 4))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("029");
                dhn.P(dgd, cL(), 9);
                dhn.Tr(dgd, 28);
                dhn.P(dgd, cm(), 19);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 28);
                dhn.Tr(dgd, 29);
                dgd.P("048");
            }

            if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(YL()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("036");
                dhn.TB(dgd, YL());
            }

            // With fv() 1, group 062 carries the device id, limited to TL 4. Otherwise it carries
            // the token requestor id when Ur() is set, and the flag is cleared afterwards.
            if (fv() == 1 && TL(UA()) > 0)
            {
                if (TL(UA()) > 4)
                    throw new vC(593, "HeartlandDeviceId must be 4 characters or less.");
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("062");
                dgd.P("002");
                dhn.P(dgd, UA(), 4);
            }
            else if (Ur())
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("062");
                dhn.TB(dgd, qL());
                dhn.Tr(dgd, 28);
                sk(false);
            }

            if (TL(fJ()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("049");
                dhn.TB(dgd, fJ());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && TL(Yc()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("052");
                dhn.TB(dgd, "V");
                dhn.TB(dgd, Yc());
                dhn.Tr(dgd, 28);
            }

            // Group 053 requests a token. It goes out only when fv() is 0, RequestToken is set and
            // no token is held.
            if (fv() == 0 && YU() && TL(YY()) == 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("053");
            }

            if (TL(UL()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("055");
                dhn.TB(dgd, UL());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && (cardType == 1 || cardType == 7) && TL(co()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("056");
                dhn.TB(dgd, co());
            }

            // Group 034 has no value and goes out on every request for card types 1 and 7; Xy
            // reads the card-level result from the reply.
            if (cardType == 1 || cardType == 7)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("034");
            }

            // Group 060: domain server first through dhn.W with 1, then device type, each followed
            // by a 28. Either part may be empty.
            if ((TL(YH()) > 0 || TL(YS()) > 0) && (cardType == 2 || cardType == 8))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("060");
                if (TL(YS()) > 0)
                {
                    dhn.W(dgd, YS(), 1);
                }

                dhn.Tr(dgd, 28);
                if (TL(YH()) > 0)
                {
                    dhn.TB(dgd, YH());
                }

                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && cardType == 1)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("061");
            }

            // Group 063 requires every location detail field and the aggregator name, with postal
            // 5 to 10, name up to 30, address up to 20, region up to 3 and country exactly 3. All
            // checks run before the 063 text is written.
            if (cardType == 3 && TL(YE()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                if (TL(Yf()) == 0)
                    throw new vC(593, "Required LocationDetailName is missing.");
                if (TL(YZ()) == 0)
                    throw new vC(593, "Required LocationDetailAddress is missing.");
                if (TL(qw()) == 0)
                    throw new vC(593, "Required LocationDetailPhone is missing.");
                if (TL(qc()) == 0)
                    throw new vC(593, "Required LocationDetailEmail is missing.");
                if (TL(qm()) == 0)
                    throw new vC(593, "Required LocationDetailPostal is missing.");
                if (TL(qU()) == 0)
                    throw new vC(593, "Required LocationDetailCity is missing.");
                if (TL(qY()) == 0)
                    throw new vC(593, "Required LocationDetailRegion is missing.");
                if (TL(qq()) == 0)
                    throw new vC(593, "Required LocationDetailCountry is missing.");
                if (TL(Yr()) == 0)
                    throw new vC(593, "Required AmexAggregatorName is missing.");
                if (TL(qm()) < 5 || TL(qm()) > 10)
                    throw new vC(593, "LocationDetailPostal should be 5-10 bytes long.");
                if (TL(Yf()) > 30)
                    throw new vC(593, "LocationDetailName must be up to 30 bytes long.");
                if (TL(YZ()) > 20)
                    throw new vC(593, "LocationDetailAddress must be up to 20 bytes long.");
                if (TL(qY()) > 3)
                    throw new vC(593, "LocationDetailRegion cannot be greater than 3 bytes long.");
                if (TL(qq()) != 3)
                    throw new vC(593, "LocationDetailCountry must be 3 bytes long.");
                dgd.P("063");
                dhn.TB(dgd, YE());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, Yf());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, YZ());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, qw());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, qc());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, qm());
                dhn.Tr(dgd, 28);
                dhn.P(dgd, qU(), 13);
                dhn.Tr(dgd, 28);
                dhn.P(dgd, qY(), 3);
                dhn.Tr(dgd, 28);
                dhn.P(dgd, qq(), 3);
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, Yr());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(qj()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("064");
                dhn.TB(dgd, qj());
            }

            if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(YK()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("065");
                dhn.d(dgd, YK(), 11, '0', 2);
            }

            // Group 066 needs a sub-merchant name. For card types 4, 5, 6 and 9 it first clears
            // the stored PFIdentifier and sub-merchant identifier, so those go out empty and stay
            // cleared afterwards.
            if (cardType == 2 || cardType == 8 || cardType == 1 || cardType == 7 || cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9)
            {
                if (TL(Yv()) > 0)
                {
                    if (!firstGroup)
                    {
                        dhn.Tr(dgd, 29);
                    }

                    if (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9)
                    {
                        sH("");
                        CL("");
                    }

                    dgd.P("066");
                    dhn.d(dgd, Yj(), 11, '0', 2);
                    dhn.Tr(dgd, 28);
                    dhn.TB(dgd, Yv());
                    dhn.Tr(dgd, 28);
                    dhn.d(dgd, Yi(), 15, ' ', 1);
                    dhn.Tr(dgd, 28);
                    dhn.TB(dgd, YX());
                    dhn.Tr(dgd, 28);
                    dhn.TB(dgd, YT());
                    dhn.Tr(dgd, 28);
                    dhn.TB(dgd, Yn());
                    dhn.Tr(dgd, 28);
                    dhn.TB(dgd, Yd());
                    dhn.Tr(dgd, 28);
                    if (TL(YA()) > 0 && cardType == 1 || cardType == 7)
                    {
                        dhn.d(dgd, YA(), 3, ' ', 1);
                    }

                    dhn.Tr(dgd, 28);
                }
            }

            if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(YP()) > 0 && dgi != 4 && dgi != 5)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("067");
                dhn.TB(dgd, YP());
            }

            // Group 068 for card types 4, 5, 6 and 9 when mf() holds or the date differs from the
            // eight-zero seed. N marks the seed and Y any other date.
            if (fv() == 0 && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9) && (mf() || base.D(YG(), "00000000") != 0))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("068");
                dhn.TB(dgd, base.D(YG(), "00000000") == 0 ? "N" : "Y");
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, YG());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && TL(Yo()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("069");
                dhn.TB(dgd, Yo());
            }

            if (fv() == 0 && (cardType == 1 || cardType == 7) && TL(cB()) > 0 && !incremental)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("071");
                dhn.TB(dgd, cB());
            }

            // Group 072 for card type 2 with fx() 4, mf() and sendG3v072 set. The security
            // indicator defaults to 21 and the UCAF indicator to 0; then come the UCAF data at 32,
            // the cryptogram, the program protocol and the directory server id.
            if (cardType == 2 && fx() == 4 && mf() && Uf())
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("072");
                dhn.TB(dgd, TL(cd()) > 0 ? cd() : "21");
                dhn.TB(dgd, TL(cT()) > 0 ? cT() : "0");
                dhn.Tr(dgd, 28);
                if (TL(cn()) > 0)
                {
                    dhn.P(dgd, cn(), 32);
                }

                dhn.Tr(dgd, 28);
                dhn.TB(dgd, cA());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, cP());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, cG());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && (cardType == 1 || cardType == 7) && UG() && TL(qK()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("073");
                dhn.TB(dgd, qK());
            }

            // Group 074 has no value and depends on H.h() being nonzero.
            if (fv() == 0 && cardType == 2 && H.h() != 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("074");
            }

            if (fv() == 0 && TL(qH()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("075");
                dhn.TB(dgd, qH());
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && (TL(qS()) > 0 || TL(qv()) > 0) && H.h() != 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("077");
                dhn.TB(dgd, qS());
                dhn.Tr(dgd, 28);
                dhn.TB(dgd, qv());
                dhn.Tr(dgd, 28);
            }

            // Group 082 writes installment count and number for card types 4, 5, 6 and 9, each
            // through dhn.U with 2 and '0'.
            if (fv() == 0 && (TL(qi()) > 0 || TL(qX()) > 0) && (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9))
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("082");
                dhn.U(dgd, GH, 2, '0', 2);
                dhn.Tr(dgd, 28);
                dhn.U(dgd, GE, 2, '0', 2);
                dhn.Tr(dgd, 28);
            }

            if (fv() == 0 && (cardType == 2 || cardType == 8) && TL(qT()) > 0)
            {
                if (!firstGroup)
                {
                    dhn.Tr(dgd, 29);
                }

                dgd.P("083");
                dhn.TB(dgd, qT());
                dhn.Tr(dgd, 28);
            }

            // The closing 3 ends the message, and wm returns whatever dhn.m(dgd) returns.
            dhn.Tr(dgd, 3);
            return dhn.m(dgd);
        }
        /// <summary>
        /// Requires g() above zero for both dhu and g, or throws vC 544. Then writes 020, fK() at
        /// width 6 and fT() at 4, followed by two 28 separators. Returns 0.
        /// </summary>
        protected internal int wY(GF buffer)
        {
            if (dhu.g() <= 0 || g.g() <= 0)
                throw new vC(544, "Both a DeveloperId and a VersionId must be specified to build Group 020.");
            dhn.TB(buffer, "020");
            dhn.P(buffer, fK(), 6);
            dhn.P(buffer, fT(), 4);
            dhn.Tr(buffer, 28);
            dhn.Tr(buffer, 28);
            return 0;
        }

        /// <summary>
        /// Writes one amount entry: account type, amount type, base.q(), C and the amount at width
        /// 12, each followed by buffer.b(28). An empty amount writes nothing. Returns 0.
        /// </summary>
        protected internal int U(GF buffer, string accountType, string amountType, string amount)
        {
            var result = 0;
            if (TL(amount) == 0)
                return 0;

            buffer.P(accountType);
            buffer.b(28);
            buffer.P(amountType);
            buffer.b(28);
            buffer.P(base.q());
            buffer.b(28);
            buffer.P("C");
            buffer.b(28);
            dhn.W(buffer, amount, 12);
            buffer.b(28);
            return result;
        }
        /// <summary>
        /// Returns the card type from SPW: parsed from the track text for a card that is not
        /// manual, or from the number for a manual one. Any vC during parsing yields 0, which
        /// matches none of the card-type branches in wm and XE.
        /// </summary>
        protected internal int wX(SPy card)
        {
            int cardType = 0;
            try
            {
                if (!card.O())
                {
                    var parser = new SPW();
                    parser.a(card.F());
                    parser.ee();
                    cardType = parser.h();
                }
                else
                {
                    cardType = SPW.i(card.N());
                }
            }
            catch (vC)
            {
                cardType = 0;
            }

            return cardType;
        }

		/// <summary>
		/// True when the ECI compares equal to 5, 6, 7, 8 or A through base.D.
		/// </summary>
		protected internal bool mf()
		{
			if (!(base.D(ci(), "5") != 0 && base.D(ci(), "6") != 0 && base.D(ci(), "7") != 0 && base.D(ci(), "8") != 0) || base.D(ci(), "A") == 0)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Letter for group 026. With allowPartialAuths, fv() 1 gives C when a cash-over amount is
        /// set and A otherwise; any other fv() gives F for an estimated amount on card types 1 and
        /// 7, and A otherwise. Without partial auths, only fv() 0 with an estimated amount on card
        /// types 1 or 7 gives E. Everything else gives an empty string.
        /// </summary>
        protected internal string wb(int cardType)
        {
            if (allowPartialAuths)
            {
                if (fv() == 1)
                {
                    if (TL(UU()) > 0)
                    {
                        return "C";
                    }
                    else
                    {
                        return "A";
                    }
                }
                else if (cZ() && (cardType == 1 || cardType == 7))
                {
                    return "F";
                }
                else
                {
                    return "A";
                }
            }
            else if (fv() == 0 && cZ() && (cardType == 1 || cardType == 7))
            {
                return "E";
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Fills empty POS data slots with defaults, then applies each Name=Value pair of the spec,
        /// split on ; and =. Defaults: slot 0 gets 0, slots 1 to 5 get 9, slot 6 gets 0, slots 7
        /// and 8 get 9, slots 9 and 10 get 0, and slot 11 gets 1. Example:
        /// CardInputCap=5;PINCaptureCap=4 then overrides slots 0 and 11.
        /// </summary>
        protected internal int mZ()
		{
			int result = 0;
			vj message = new vj();
			// Y() and m(12) run first, the same reshaping that TB() does, so every call starts
			// from the twelve-slot shape.
			posDataCodes.Y();
			posDataCodes.m(12);
			if (TL(wG(0)) == 0)
				TB(0, "0");
			if (TL(wG(1)) == 0)
				TB(1, "9");
			if (TL(wG(2)) == 0)
				TB(2, "9");
			if (TL(wG(3)) == 0)
				TB(3, "9");
			if (TL(wG(4)) == 0)
				TB(4, "9");
			if (TL(wG(5)) == 0)
				TB(5, "9");
			if (TL(wG(6)) == 0)
				TB(6, "0");
			if (TL(wG(7)) == 0)
				TB(7, "9");
			if (TL(wG(8)) == 0)
				TB(8, "9");
			if (TL(wG(9)) == 0)
				TB(9, "0");
			if (TL(wG(10)) == 0)
				TB(10, "0");
			if (TL(wG(11)) == 0)
				TB(11, "1");
			Gx pairs = new Gx();
			pairs.R(posDataCodeSpec.K(), ";");
			pairs.b(true);
			while (pairs.w())
			{
				Gx pair = new Gx();
				pair.R(pairs.s(), "=");
				vj name = new vj();
				vj code = new vj();
				name.TI(pair.s());
				name.w();
				code.TI(pair.s());
				code.w();
				// Each value must have g() exactly 1, or vC 511 names the pair. A third part after
				// = throws vC 502.
				if (code.g() != 1)
				{
					message.A();
					message.TI("An invalid value was specified for the '");
					message.A(name.K());
					message.A("' POSDataCode. Please see the help file.");
					throw new vC(511, message.K());
				}
				if (pair.w())
				{
					throw new vC(502, "Invalid POSDataCode name-value pair format specified.");
				}
				if (name.Ty("CardInputCap"))
				{
					TB(0, code.K());
				}
				else if (name.Ty("CardholderAuthCap"))
				{
					TB(1, code.K());
				}
				else if (name.Ty("CardCaptureCap"))
				{
					TB(2, code.K());
				}
				else if (name.Ty("TerminalOpEnv"))
				{
					TB(3, code.K());
				}
				else if (name.Ty("CardholderPresent"))
				{
					TB(4, code.K());
				}
				else if (name.Ty("CardPresent"))
				{
					TB(5, code.K());
				}
				else if (name.Ty("CardInputMode"))
				{
					TB(6, code.K());
				}
				else if (name.Ty("CardholderAuthMethod"))
				{
					TB(7, code.K());
				}
				else if (name.Ty("CardholderAuthEntity"))
				{
					TB(8, code.K());
				}
				else if (name.Ty("CardOutputCap"))
				{
					TB(9, code.K());
				}
				else if (name.Ty("TerminalOutputCap"))
				{
					TB(10, code.K());
				}
				else if (name.Ty("PINCaptureCap"))
				{
					TB(11, code.K());
				}
				else
				{
					message.A();
					message.TI("Invalid POSDataCode name specified: '");
					message.A(name.K());
					message.A("'");
					throw new vC(511, message.K());
				}
			}
			return result;
		}

        /// <summary>
        /// Splits the CNP spec on | and =, and stores each named value in its slot 0 to 8 through
        /// TX. Names are matched with Ty, and an unknown name throws vC 511.
        /// </summary>
        protected internal int Lw()
		{
			int result = 0;
			vj message = new vj();
			Gx pairs = new Gx();
			pairs.R(amexCnpData.K(), "|");
			pairs.b(true);
			while (pairs.w())
			{
				Gx pair = new Gx();
				pair.R(pairs.s(), "=");
				vj name = new vj();
				vj value = new vj();
				name.TI(pair.s());
				name.w();
				value.TI(pair.s());
				value.w();
				if (name.Ty("CustomerEmail"))
				{
					TX(0, value.K());
				}
				else if (name.Ty("CustomerHostName"))
				{
					TX(1, value.K());
				}
				else if (name.Ty("BrowserType"))
				{
					TX(2, value.K());
				}
				else if (name.Ty("ShipToCountry"))
				{
					TX(3, value.K());
				}
				else if (name.Ty("ShippingMethod"))
				{
					TX(4, value.K());
				}
				else if (name.Ty("ProductSKU"))
				{
					TX(5, value.K());
				}
				else if (name.Ty("CustomerIP"))
				{
					TX(6, value.K());
				}
				else if (name.Ty("CustomerANI"))
				{
					TX(7, value.K());
				}
				else if (name.Ty("CustomerIIDigits"))
				{
					TX(8, value.K());
				}
				else
				{
					message.A();
					message.TI("Invalid AmexCNPInternetPhoneData name specified: '");
					message.A(name.K());
					message.A("'");
					throw new vC(511, message.K());
				}
			}
			return result;
		}

        /// <summary>
        /// Parses the airline spec pairs, split on | and =, into slots and checks each: origin and
        /// destination TL 3 to 5, NumberOfCities 2 to 10, carriers 1 to 9, passengers 1 to 999.
        /// Afterwards the carrier count must be one less than the city count, and d rebuilds the
        /// routing cities (up to 10) and carriers (up to 9) against those counts. Example: 3 cities
        /// AAA/BBB/CCC with 2 carriers passes.
        /// </summary>
        protected internal int LY()
        {
            int result = 0;
            vj message = new vj();
            Gx pairs = new Gx();
            pairs.R(amexAirlineData.K(), "|");
            pairs.b(true);
            int cityCount;
            int carrierCount;
            while (pairs.w())
            {
                Gx pair = new Gx();
                pair.R(pairs.s(), "=");
                vj name = new vj();
                vj value = new vj();
                name.TI(pair.s());
                name.w();
                value.TI(pair.s());
                value.w();
                if (name.Ty("DepartureDate"))
                {
                    wC(value.K());
                }
                else if (name.Ty("PassengerName"))
                {
                    Y(23, 40, 1, value.K());
                }
                else if (name.Ty("CardMemberName"))
                {
                    Y(23, 40, 2, value.K());
                }
                else if (name.Ty("Origin"))
                {
                    if (TL(value.K()) > 5)
                        throw new vC(593, "Origin is not valid.");
                    if (TL(value.K()) < 3)
                        throw new vC(593, "Origin is not valid.");
                    Tv(3, value.K());
                }
                else if (name.Ty("Destination"))
                {
                    if (TL(value.K()) > 5)
                        throw new vC(593, "Destination is not valid.");
                    if (TL(value.K()) < 3)
                        throw new vC(593, "Destination is not valid.");
                    Tv(4, value.K());
                }
                else if (name.Ty("NumberOfCities"))
                {
                    if (!vr(value.K()))
                        throw new vC(593, "Invalid NumberOfCities.");
                    if (base.j(value.K()) < 2 || base.j(value.K()) > 10)
                        throw new vC(593, "Invalid NumberOfCities.");
                    Tv(5, value.K());
                }
                else if (name.Ty("RoutingCities"))
                {
                    // A value for which Tp("/") holds loses its last character through K before it
                    // is stored.
                    if (value.Tp("/"))
                        value.K(0, value.g() - 1);
                    Tv(6, value.K());
                }
                else if (name.Ty("NumberOfAirlineCarriers"))
                {
                    if (!vr(value.K()))
                        throw new vC(593, "Invalid NumberOfAirlineCarriers.");
                    if (base.j(value.K()) < 1 || base.j(value.K()) > 9)
                        throw new vC(593, "Invalid NumberOfAirlineCarriers.");
                    Tv(7, value.K());
                }
                else if (name.Ty("AirlineCarriers"))
                {
                    if (value.Tp("/"))
                        value.K(0, value.g() - 1);
                    Tv(8, value.K());
                }
                else if (name.Ty("FareBasis"))
                {
                    Tv(9, value.K());
                }
                else if (name.Ty("NumberOfPassengers"))
                {
                    if (!vr(value.K()))
                        throw new vC(593, "Invalid NumberOfPassengers.");
                    if (base.j(value.K()) < 1 || base.j(value.K()) > 999)
                        throw new vC(593, "Invalid NumberOfPassengers.");
                    Tv(10, value.K());
                }
                else if (name.Ty("ETicket"))
                {
                    ww(value.K());
                }
                else if (name.Ty("ReservationCode"))
                {
                    Tv(12, value.K());
                }
                else
                {
                    message.A();
                    message.TI("Invalid AmexAirlinePassengerData name specified: '");
                    message.A(name.K());
                    message.A("'");
                    throw new vC(511, message.K());
                }
            }

            // The counts are read back from slots 5 and 7 only after all pairs, so the pairs may
            // come in any order.
            cityCount = amexAirlineFields.g(5);
            carrierCount = amexAirlineFields.g(7);
            if (carrierCount != cityCount - 1)
                throw new vC(593,
                    "Invalid NumberOfCities or NumberOfAirlineCarriers. Check the help file for more information");
            d(6, amexAirlineFields.s(6), cityCount, 10);
            d(8, amexAirlineFields.s(8), carrierCount, 9);
            return result;

        }
        /// <summary>
        /// Only ProductCode is accepted, into the single goods-sold slot; any other name throws vC
        /// 511.
        /// </summary>
        protected internal int Lq()
        {
            int result = 0;
            vj message = new vj();
            Gx pairs = new Gx();
            pairs.R(amexGoodsSoldData.K(), "|");
            pairs.b(true);
            while (pairs.w())
            {
                Gx pair = new Gx();
                pair.R(pairs.s(), "=");
                vj name = new vj();
                vj value = new vj();
                name.TI(pair.s());
                name.w();
                value.TI(pair.s());
                value.w();
                if (name.Ty("ProductCode"))
                {
                    Tr(0, value.K());
                }
                else
                {
                    message.A();
                    message.TI("Invalid AmexCPGoodsSoldData name specified: '");
                    message.A(name.K());
                    message.A("'");
                    throw new vC(511, message.K());
                }
            }
            return result;
        }
        /// <summary>
        /// Normalizes a surcharge. Empty input leaves target cleared. TL 9 is kept only when
        /// W(amount, "D", 1) or W(amount, "C", 1) gives 0; otherwise target stays cleared without
        /// an error. Shorter values become D, zeros up to eight places and the value, once dhn.b
        /// accepts it; longer ones throw vC 502. Example: 125 with TL 3 becomes D, five zeros, 125.
        /// </summary>
        protected internal int Ty(vj target, string amount)
		{
			var result = 0;
			target.A();
			if (TL(amount) > 0)
			{
				if (TL(amount) == 9)
				{
					if (this.W(amount, "D", 1) == 0 || this.W(amount, "C", 1) == 0)
					{
						if (TL(amount) != 9)
						{
							throw new vC(502, "SurchargeAmount must be 9 characters in length. See help for format information.");
						}
						target.TI(amount);
					}
				}
				else if (TL(amount) < 9)
				{
					target.A("D");
					for (var i = 0; i < 8 - TL(amount); i++)
					{
						target.A("0");
					}
					if (!dhn.b(amount))
					{
						throw new vC(502, "Invalid SurchargeAmount format. See help for format information.");
					}
					target.A(amount);
				}
				else
				{
					throw new vC(502, "Invalid SurchargeAmount format. See help for format information.");
				}
			}
			return result;
		}

        /// <summary>
        /// Milliseconds since the Unix epoch, in UTC. The pending deadlines in Lj and LK use this
        /// scale.
        /// </summary>
        private long CurrentTimeMillis()
        {
            return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
        }
        
        /// <summary>
        /// Queues the current request in interleaved mode. It checks capacity against dhe,
        /// reconnects under the lock if base.Tv() is false, builds with XM, hands dgd to s, counts
        /// the request in dhf, records an SDk with fr(), a deadline dhd seconds ahead and the
        /// aggregate, and then clears the request fields with mo().
        /// </summary>
        public int Lj()
        {
            if (dhg.Count >= dhe)
                throw new vC(596, "The maximum number of pending responses has been exceeded. Retry after one or more response has been received.");

            if (!base.Tv())
            {
                // u stays true during the reconnect, so TL() does not run Li meanwhile.
                // base.M.BX() runs after XZ(5) and before u is reset.
                lock (((vU)this).L)
                {
                    u = true;
                    base.H(fA(), fU());
                    XZ(5);
                    base.M.BX();
                    u = false;
                }
            }
            XM();
            s(dgd, false);
            dhf++;
            var pending = new SDk();
            var now = CurrentTimeMillis();
            pending.Y(fr());
            pending.P(now + dhd * 1000);
            // The detail aggregate is built before mo() because mo() clears the fields it reads.
            // Types 4, 5, 8 and 9 store no aggregate.
            if (dgi == 4 || dgi == 5 || dgi == 8 || dgi == 9)
                pending.d("");
            else
            {
                pending.d(XE());
            }
            dhg.Add(pending);
            mo();
            return 0;
        }

        /// <summary>
        /// Returns the milliseconds until the front pending entry's deadline, or -1 when nothing is
        /// pending. Entries at or past their deadline are removed from the front under the lock,
        /// each reported through base.B with 597 and its number, and the scan stops at the first
        /// entry still in time. Throws vC 595 when entries are pending and base.Tv() is false.
        /// Example: a front deadline 1500 ms ahead returns 1500.
        /// </summary>
        protected internal int LK()
        {
            if (dhg.Count > 0)
            {
                if (!Tv())
                    throw new vC(595, "Host Disconnect.");
                long now = CurrentTimeMillis();
                lock (((vU)this).L)
                {
                    while (dhg.Count > 0)
                    {
                        SDk pending = (SDk) dhg[0];
                        if (pending.XM() <= now)
                        {
                            base.B(597, "Pending response timed out.  Transaction number: " +
                                   pending.Xn().ToString());
                            wk(pending.Xn());
                        }
                        else
                            break;
                    }
                }

                // If every entry has just expired, the result is -1, as it is with nothing
                // pending.
                if (dhg.Count == 0)
                    return -1;
                SDk next = (SDk) dhg[0];
                return (int) (next.XM() - CurrentTimeMillis());
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Removes the first pending entry whose Xn equals transactionNumber. An unknown number
        /// changes nothing, and the method always returns 0.
        /// </summary>
        protected internal int wk(int transactionNumber)
        {
            lock (((vU)this).L)
            {
                int index = -1;
                for (int i = 0; i < dhg.Count; i++)
                {
                    SDk pending = (SDk) dhg[i];
                    if (transactionNumber == pending.Xn())
                    {
                        index = i;
                        break;
                    }
                }

                if (index >= 0)
                {
                    dhg.RemoveAt(index);
                }
            }

            return 0;
        }

        /// <summary>
        /// Parses every complete reply buffered in base.M. A frame starts at a 130 byte and ends
        /// one byte after the next 3. dho takes base.M through j and is cut to the frame with Tr,
        /// and base.M drops the frame through t or PC. Xy then parses it, base.y reports it and wk
        /// removes its pending entry. An incomplete frame stays in base.M until more bytes arrive.
        /// </summary>
        protected internal void Li()
        {

            while (base.M.Bv() > 0)
            {
                // A lone 149 throws vC 595 as a negative acknowledge; a lone 5 is cleared.
                if (base.M.Bv() == 1 && base.M.PP(0) == 149)
                    throw new vC(595, "Negative Acknowledge received from host.");

                if (base.M.Bv() == 1 && base.M.PP(0) == 5)
                {
                    base.M.BX();
                }
                lock (((vU)this).L)
                {
                    int start = base.M.V(130);
                    // Without a start byte none of the buffered data can begin a response.
                    if (start < 0)
                    {
                        base.M.BX();
                        return;
                    }
                    int next = -1;
                    if (start >= 0)
                    {
                        next = base.M.Tf(130, start + 1);
                        int end = base.M.Tf(3, start + 1);
                        if (next >= 0)
                        {
                            // A frame keeps one byte after its 3 (up to end + 2), so a 130 in that
                            // position is not taken as the next start.
                            if (next == end + 1)
                            {
                                next = base.M.Tf(130, next + 1);
                            }
                        }

                        // When no 3 follows the start, end is at or before start, and the method
                        // returns with base.M untouched.
                        if (end <= start) return;
                        XI();
                        dho.j(base.M);
                        // When another start follows, the frame runs up to it; otherwise end + 2
                        // bytes must already be buffered, or dho is cleared and the method
                        // returns.
                        if (next > 0)
                        {
                            dho.Tr(start, next);
                            base.M.t(next);
                        }
                        else if (end + 2 <= base.M.Bv())
                        {
                            dho.Tr(start, end + 2);
                            base.M.PC(end + 2);
                        }
                        else
                        {
                            dho.BX();
                            return;
                        }

                        fI();
                        Xy(dho);

                        // dhf is decremented before wk, even when no pending entry matches the
                        // reply.
                        dhf--;
                        base.y(responseSequenceNumber.K(), responseCode.K(), responseText.K(), responseApprovalCode.K());
                        wk(responseSequenceNumber.h());
                    }
                }
            }
        }

        /// <summary>
        /// Only when base.Tv() is true: sends a message built from SDC.J through vJ, then calls
        /// base.Tv(false).
        /// </summary>
        public void Ld()
        {
            if (base.Tv())
            {
                GF message = new GF();
                message.TB(SDC.J, 2);
                vJ(message);
                base.Tv(false);
            }
        }

        /// <summary>
        /// LP, jw and jc test the special condition indicator Tp through SDm. XM uses LP and jw to
        /// choose 57 or 67.
        /// </summary>
        protected internal bool LP()
        {
            return SDm.Bw(Tp);
        }

        protected internal bool jw()
        {
            return SDm.Bj(Tp);
        }

        protected internal bool jc()
        {
            return SDm.Bx(Tp);
        }

		/// <summary>
		/// Property dispatcher. Each block tests property.h with a name. When property.d() is true
		/// the call is a read that returns the stored value; otherwise it is a write through the
		/// matching validating setter that returns an empty string. Unhandled names, and writes to
		/// read-only names, fall through to base.TT. Reading ActivateTerminal, DeactivateTerminal,
		/// DisconnectInterleaved or DoEvents runs an action.
		/// </summary>
		protected internal override string TT(vE property)
		{
			if (property.h("AccountDataSource"))
			{
				if (property.d())
				{
					return Uc();
				}
				// Writes go through the same setters that callers use directly, so a TT write gets
				// the same checks and exceptions.
				PR(property.Q());
				return "";
			}
            if (property.h("DeviceCode"))
			{
				if (property.d())
				{
					return fh();
				}
                Xo(property.Q());
				return "";
			}
            if (property.h("ACI"))
            {
				if (property.d())
				{
					return cj();
				}
				Pb(property.Q());
				return "";
			}
            if (property.h("ECI"))
            {
				if (property.d())
				{
					return ci();
				}
				Pt(property.Q());
				return "";
			}
            if (property.h("MessageReasonCode"))
            {
				if (property.d())
				{
					return co();
				}
				PY(property.Q());
				return "";
			}
            if (property.h("POSEnvironmentIndicator"))
            {
				if (property.d())
				{
					return cB();
				}
				PX(property.Q());
				return "";
			}
            if (property.h("XID"))
            {
				if (property.d())
				{
					return cX();
				}
				PP(property.Q());
				return "";
			}
            if (property.h("CAVV"))
            {
				if (property.d())
				{
					return cv();
				}
				PL(property.Q());
				return "";
			}
            if (property.h("UCAFIndicator"))
            {
				if (property.d())
				{
					return cT();
				}
                Ps(property.Q());
				return "";
			}
            if (property.h("UCAFData"))
            {
				if (property.d())
				{
					return cn();
				}
                PC(property.Q());
				return "";
			}
            if (property.h("UCAFSecurityIndicator"))
            {
				if (property.d())
				{
					return cd();
				}
				Pw(property.Q());
				return "";
			}
            if (property.h("DigitalPaymentCryptogram"))
            {
				if (property.d())
				{
					return cA();
				}
				PG(property.Q());
				return "";
			}
            if (property.h("ResponseUCAF"))
            {
				if (property.d())
				{
					return this.Iv.K();
				}
			}
            else if (property.h("IndustryCode"))
            {
				if (property.d())
				{
					// IndustryCode reads and writes base.R directly, with no check; mo() depends
					// on its first character through TA(0).
					return base.R.K();
				}
				base.R.TI(property.Q());
				return "";
			}
            else if (property.h("CustomerZip"))
			{
				if (property.d())
				{
					return cL();
				}
				R(property.Q());
				return "";
			}
			else if (property.h("CardholderId"))
			{
				if (property.d())
				{
					return cK();
				}
				Pk(property.Q());
				return "";
			}
			else if (property.h("CustomerAddress"))
			{
				if (property.d())
				{
					return cm();
				}
				F(property.Q());
				return "";
			}
			else if (property.h("ResponseCAVV"))
			{
				if (property.d())
				{
					return this.responseCavv.K();
				}
			}
			else if (property.h("ResponseMerchantAdviceCode"))
			{
				if (property.d())
				{
					return mq();
				}
			}
			else if (property.h("PurchaseIdentifier"))
			{
				if (property.d())
				{
					return cr();
				}
				PV(property.Q());
				return "";
			}
			else if (property.h("SendCommCardInd"))
			{
				if (property.d())
				{
					if (!sendCommCardInd)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					// Boolean writes use property.C(); integer writes further down use
					// property.P().
					sendCommCardInd = property.C();
					return "";
				}
			}
			else if (property.h("MITTransactionId"))
			{
				if (property.d())
				{
					return j();
				}
				w(property.Q());
				return "";
			}
			else if (property.h("IncrementalTransId"))
			{
				if (property.d())
				{
					return K();
				}
				m(property.Q());
				return "";
			}
			else if (property.h("IncrementalTransDate"))
			{
				if (property.d())
				{
					return this.i();
				}
				Y(property.Q());
				return "";
			}
			else if (property.h("IncrementalTransTime"))
			{
				if (property.d())
				{
					return d();
				}
				b(property.Q());
				return "";
			}
			else if (property.h("IncrementalApprovalCode"))
			{
				if (property.d())
				{
					return this.P();
				}
				t(property.Q());
				return "";
			}
			else if (property.h("IncrementalRetrievalNumber"))
			{
				if (property.d())
				{
					return cw();
				}
				N(property.Q());
				return "";
			}
			else if (property.h("CumulativeAmount"))
			{
				if (property.d())
				{
					return cc();
				}
				d(property.Q());
				return "";
			}
			else if (property.h("OriginalAmount"))
			{
				if (property.d())
				{
					return cU();
				}
				V(property.Q());
				return "";
			}
			else if (property.h("OriginalAmountAccountType"))
			{
				if (property.d())
				{
					return cY();
				}
				q(property.Q());
				return "";
			}
			else if (property.h("ResponseStoreNumber"))
			{
				if (property.d())
				{
					return qE();
				}
			}
			else if (property.h("ResponseTerminalNumber"))
			{
				if (property.d())
				{
					return qr();
				}
			}
			else if (property.h("ResponseTransactionIntegrityClass"))
			{
				if (property.d())
				{
					return If.K();
				}
			}
			else if (property.h("AllowPartialAuths"))
			{
				if (property.d())
				{
					if (!allowPartialAuths)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					Pq(property.C());
					return "";
				}
			}
			else if (property.h("IsEstimatedAmount"))
			{
				if (property.d())
				{
					if (!isEstimatedAmount)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					Pj(property.C());
					return "";
				}
			}
			else if (property.h("IsMerchantInitiatedTransaction"))
			{
				if (property.d())
				{
					if (!isMerchantInitiated)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					PF(property.C());
					return "";
				}
			}
			else if (property.h("SendG3v072"))
			{
				if (property.d())
				{
					if (!sendG3v072)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					st(property.C());
					return "";
				}
			}
			else if (property.h("CashOverAmount"))
			{
				if (property.d())
				{
					return this.UU();
				}
				PA(property.Q());
				return "";
			}
			else if (property.h("ResponseCashOverAmount"))
			{
				if (property.d())
				{
					return mH();
				}
			}
			else if (property.h("MSDI"))
			{
				if (property.d())
				{
					return UY();
				}
				Pe(property.Q());
				return "";
			}
			else if (property.h("UseConfirmationRequest"))
			{
				if (property.d())
				{
					if (!UP())
					{
						return "False";
					}
					return "True";
				}
				else
				{
					sI(property.C());
					return "";
				}
			}
			else if (property.h("POSDataCode"))
			{
				if (property.d())
				{
					return US();
				}
				// A POSDataCode write parses the new spec at once through mZ, so a bad name or
				// value throws at write time.
				sP(property.Q());
				mZ();
				return "";
			}
			else if (property.h("AmexCNPInternetPhoneData"))
			{
				if (property.d())
				{
					return this.Ui();
				}
				ss(property.Q());
				return "";
			}
			else if (property.h("AmexAirlinePassengerData"))
			{
				if (property.d())
				{
					return UT();
				}
				sC(property.Q());
				return "";
			}
			else if (property.h("AmexCPGoodsSoldData"))
			{
				if (property.d())
				{
					return Ud();
				}
				sw(property.Q());
				return "";
			}
			else if (property.h("SendExtendedAVS"))
			{
				if (property.d())
				{
					if (!UZ())
					{
						return "False";
					}
					return "True";
				}
				else
				{
					sN(property.C());
					return "";
				}
			}
			else if (property.h("ResponseCardholderVerification"))
			{
				if (property.d())
				{
					return mX();
				}
			}
			else if (property.h("ResponseTokenPAN"))
			{
				if (property.d())
				{
					return mT();
				}
			}
			else if (property.h("HeartlandDeviceId"))
			{
				if (property.d())
				{
					return this.UA();
				}
				sG(property.Q());
				return "";
			}
			else if (property.h("ActivateTerminal"))
			{
				if (property.d())
				{
					// Reading ActivateTerminal sends the activation message through mB and returns
					// its result as text.
					return mB().ToString();
				}
			}
			else if (property.h("DeactivateTerminal"))
			{
				if (property.d())
				{
					return this.mE().ToString();
				}
			}
			else if (property.h("AuthenticationCode"))
			{
				if (property.d())
				{
					return Yw();
				}
				sd(property.Q());
				return "";
			}
			else if (property.h("ChipConditionCode"))
			{
				if (property.d())
				{
					return Uq();
				}
				PH(property.Q());
				return "";
			}
			else if (property.h("ParseEMVData"))
			{
				// ParseEMVData passes the value to a new Sbt through XS on both reads and writes,
				// keeps nothing, and returns an empty string.
				Sbt parser = new Sbt();
				parser.XS(property.Q());
				return "";
			}
			else if (property.h("TsysETB"))
			{
				if (property.d())
				{
					return Yc() ?? "";
				}
				// This write uses property.g() where the other string writes use Q().
				sV(property.g());
				return "";
			}
			else if (property.h("RequestToken"))
			{
				if (property.d())
				{
					if (!YU())
					{
						return "False";
					}
					return "True";
				}
				else
				{
					sq(property.C());
					return "";
				}
			}
			else if (property.h("ResponseTokenStatus"))
			{
				if (property.d())
				{
					return this.mi();
				}
				return "";
			}
			else if (property.h("Token"))
			{
				if (property.d())
				{
					return YY();
				}
				sj(property.Q());
				return "";
			}
			else if (property.h("RetrieveToken"))
			{
				// RetrieveToken sends through mr on both reads and writes.
				mr();
				return "";
			}
			else if (property.h("SurchargeAmount"))
			{
				if (property.d())
				{
					return Yq();
				}
				sF(property.Q());
				return "";
			}
			else if (property.h("SpecialConditionIndicator"))
			{
				if (property.d())
				{
					return Ym();
				}
				sR(property.Q());
				return "";
			}
			else if (property.h("ISOIdentifier"))
			{
				if (property.d())
				{
					return YK();
				}
				se(property.Q());
				return "";
			}
			else if (property.h("PFIdentifier"))
			{
				if (property.d())
				{
					return Yj();
				}
				sH(property.Q());
				return "";
			}
			else if (property.h("PFNameSubMerchantName"))
			{
				if (property.d())
				{
					return Yv();
				}
				sZ(property.Q());
				return "";
			}
			else if (property.h("PFSubMerchantIdentifier"))
			{
				if (property.d())
				{
					return Yi();
				}
				this.CL(property.Q());
				return "";
			}
			else if (property.h("PFSubMerchantCity"))
			{
				if (property.d())
				{
					return YX();
				}
				this.CP(property.Q());
				return "";
			}
			else if (property.h("PFSubMerchantState"))
			{
				if (property.d())
				{
					return YT();
				}
				Cs(property.Q());
				return "";
			}
			else if (property.h("PFSubMerchantCountry"))
			{
				if (property.d())
				{
					return Yn();
				}
				this.CC(property.Q());
				return "";
			}
			else if (property.h("PFSubMerchantPostalCode"))
			{
				if (property.d())
				{
					return Yd();
				}
				Cw(property.Q());
				return "";
			}
			else if (property.h("PFForeignRetailerIndicator"))
			{
				if (property.d())
				{
					return YA();
				}
				this.CG(property.Q());
				return "";
			}
			else if (property.h("AuthorizationIndicator"))
			{
				if (property.d())
				{
					return YP();
				}
				CI(property.Q());
				return "";
			}
			else if (property.h("RegisteredUserLastProfileDateChange"))
			{
				if (property.d())
				{
					return YG();
				}
				this.Cm(property.Q());
				return "";
			}
			else if (property.h("LaneId"))
			{
				if (property.d())
				{
					return Yo();
				}
				CY(property.Q());
				return "";
			}
			else if (property.h("DomainServer"))
			{
				if (property.d())
				{
					return YS();
				}
				so(property.Q());
				return "";
			}
			else if (property.h("MobileDeviceType"))
			{
				if (property.d())
				{
					return YH();
				}
				sU(property.Q());
				return "";
			}
			else if (property.h("CVV2Option"))
			{
				if (property.d())
				{
					return this.Um();
				}
				Po(property.Q());
				return "";
			}
			else if (property.h("InterleavedMode"))
			{
				if (property.d())
				{
					if (!dhc)
					{
						return "False";
					}
					return "True";
				}
				else
				{
					// An InterleavedMode write sets dhc directly; TB() turns it off again.
					dhc = property.C();
					return "";
				}
			}
			else if (property.h("InterleavedTimeout"))
			{
				if (property.d())
				{
					return dhd.ToString();
				}
				dhd = property.P();
				return "";
			}
			else if (property.h("PendingResponseCount") || property.h("MaxPendingResponseCount"))
			{
				if (property.d())
				{
					return dhe.ToString();
				}
				dhe = property.P();
				return "";
			}
			else if (property.h("CurrentPendingResponseCount"))
			{
				// Read-only count of queued requests that are still awaiting replies.
				if (property.d())
				{
					return dhf.ToString();
				}
			}
			else if (property.h("DisconnectInterleaved"))
			{
				if (property.d())
				{
					// Reading DisconnectInterleaved runs Ld.
					Ld();
					return "";
				}
			}
			else if (property.h("RetailDepartmentName"))
			{
				if (property.d())
				{
					return YB();
				}
				CX(property.Q());
				return "";
			}
			else if (property.h("MerchantSellerID"))
			{
				if (property.d())
				{
					return YE();
				}
				this.Cb(property.Q());
				return "";
			}
			else if (property.h("LocationDetailName"))
			{
				if (property.d())
				{
					return Yf();
				}
				Ce(property.Q());
				return "";
			}
			else if (property.h("LocationDetailAddress"))
			{
				if (property.d())
				{
					return YZ();
				}
				CH(property.Q());
				return "";
			}
			else if (property.h("LocationDetailPhone"))
			{
				if (property.d())
				{
					return qw();
				}
				Co(property.Q());
				return "";
			}
			else if (property.h("LocationDetailEmail"))
			{
				if (property.d())
				{
					return qc();
				}
				this.CU(property.Q());
				return "";
			}
			else if (property.h("LocationDetailCity"))
			{
				if (property.d())
				{
					return qU();
				}
				CZ(property.Q());
				return "";
			}
			else if (property.h("LocationDetailRegion"))
			{
				if (property.d())
				{
					return qY();
				}
				wL(property.Q());
				return "";
			}
			else if (property.h("LocationDetailCountry"))
			{
				if (property.d())
				{
					return qq();
				}
				wP(property.Q());
				return "";
			}
			else if (property.h("LocationDetailPostal"))
			{
				if (property.d())
				{
					return qm();
				}
				ws(property.Q());
				return "";
			}
			else if (property.h("AmexAggregatorName"))
			{
				if (property.d())
				{
					return Yr();
				}
				this.Ck(property.Q());
				return "";
			}
			else if (property.h("ProgramProtocol"))
			{
				if (property.d())
				{
					return cP();
				}
				PI(property.Q());
				return "";
			}
			else if (property.h("DirectoryServerTxnID"))
			{
				if (property.d())
				{
					return cG();
				}
				this.Pm(property.Q());
				return "";
			}
			else if (property.h("TokenRequestorID"))
			{
				if (property.d())
				{
					return qL();
				}
				this.Ct(property.Q());
				return "";
			}
			else if (property.h("MastercardWalletId"))
			{
				if (property.d())
				{
					return qj();
				}
				CN(property.Q());
				return "";
			}
			else if (property.h("CanadaDomesticIndicator"))
			{
				if (property.d())
				{
					return qH();
				}
				CV(property.Q());
				return "";
			}
			else if (property.h("TransactionStatus"))
			{
				if (property.d())
				{
					return qS();
				}
				Cq(property.Q());
				return "";
			}
			else if (property.h("AcceptanceDeviceType"))
			{
				if (property.d())
				{
					return qv();
				}
				this.Cj(property.Q());
				return "";
			}
			else if (property.h("CITMITIndicator"))
			{
				if (property.d())
				{
					return qT();
				}
				this.CA(property.Q());
				return "";
			}
			else if (property.h("DoEvents"))
			{
				if (property.d())
				{
					// Reading DoEvents runs TL(), which in interleaved mode parses replies and may
					// wait for the next deadline.
					TL();
					return "";
				}
			}
			// Every name not handled above, including writes to read-only names, goes to the base
			// class.
			return base.TT(property);
		}
	}
}
