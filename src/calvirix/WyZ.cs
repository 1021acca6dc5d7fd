/*
 * Builds a delimited authorization request, posts it and parses the reply into response fields.
 * The setters check and store request values in padded buffers. The transaction entry points
 * choose a transaction type and call Sj, which appends segments to a Message in a fixed order: STX
 * (2) first, byte 28 between fields, ETX (3) last. w then checks the required settings, writes the
 * authentication header lines and posts the message to the stored URL unless DebugNoPost is set.
 * The reply goes to Sm for single transactions or to Qo for batch replies; each slices fixed
 * positions, then passes tagged tokens to SI(string). SI() clears the response fields before each
 * build, z resets the request settings, and j maps configuration names onto the getters and
 * setters.
 */
using System;
using System.Globalization;

namespace calvirix
{
	using Credential=Wyt;
	using PosKey=WKa;
	using ServerResponse=ru;
	
	/// <summary>
	/// Request settings and the last parsed reply live in fields that the builder methods (uV
	/// through Fg) and the parser methods (Sm, Qo, SI) share, so one instance holds one transaction
	/// at a time.
	/// </summary>
	internal class WyZ:OF
	{
		/// <summary>
		/// Range 0 to 3, enforced by p(int); a nonzero value makes SN emit a DU segment.
		/// </summary>
		private int m_nDuplicateIndicator;
		/// <summary>
		/// Only 0 or 1, set by Z(int); Sq writes "P " for 0 and "D " otherwise in the industry-2
		/// segment.
		/// </summary>
		private int m_nGoodsIndicator;
		/// <summary>
		/// Range 0 to 4. Sq and uZ branch on it, and Qk admits debit only for 0, 3 and 4.
		/// </summary>
		private int m_nIndustryType;
		/// <summary>
		/// Restricted by bh to 0, 1, 2, 8 or 9. uV sends it as one ASCII digit by adding 48, so 8
		/// goes out as '8'.
		/// </summary>
		private int r_bProcessPINCapability;
		/// <summary>
		/// 1 makes uV start with "K." and lets an RN reply token fill dpj. 0 makes it "L." and
		/// enables the U2 split-shipment segment.
		/// </summary>
		private int m_nSettlementMode;
		/// <summary>
		/// When set, Sj forces dod.i(1) and PIN capability 2. uZ, Sq, Ft and Fb write nothing, SO
		/// pads with eight separators, and SN adds a DT timestamp.
		/// </summary>
		protected internal bool d;
		/// <summary>
		/// Transaction type 0 to 9, set through bN and read through WC(); Sj, uV, SO, SN and Fi all
		/// switch on it.
		/// </summary>
		protected internal int K;
		public bool dot;
		public bool dpp;
		/// <summary>
		/// DebugNoPost: when true, w stores the request in fRequest and returns 0 without sending
		/// anything.
		/// </summary>
		protected internal bool dpy;
		/// <summary>
		/// FriendlyEvents: when true, request and reply bytes pass through Fr and A, which replace
		/// control bytes with bracketed names.
		/// </summary>
		protected internal bool dqa;
		/// <summary>
		/// IsOfflinePINDebit. Combined with non-empty EMV data in dqz, it routes the transaction
		/// down the same debit paths as a PIN/KSN transaction.
		/// </summary>
		protected internal bool dpz;
		protected internal bool U;
		protected internal bool dqj;
		protected internal bool dqq;
		protected internal bool dqr;
		protected internal bool drq;
		protected internal bool drr;
		protected internal int drs;
		protected internal int drt;
		protected internal int dru;
		protected internal int P;
		protected internal int drv;
		/// <summary>
		/// AllowPartialAuths, true after z; sent as the first flag of the P8 segment.
		/// </summary>
		protected internal bool dry;
		/// <summary>
		/// Holds WC() from the last send made while d was set. z sets it to -1, so Fi case 4
		/// returns "41" until then.
		/// </summary>
		protected internal int drz;
		/// <summary>
		/// Set only when j reads DebitDetailAggregate. It lets QW run for debit transactions while
		/// SettlementMode is 0.
		/// </summary>
		private bool m_bDebitDetailAggregate;
		internal Wby dod = new Wby();
		internal Wyi t = new Wyi();
		private BitPad fMerchantID = new BitPad();
		private BitPad fAVSAddress = new BitPad();
		private BitPad fAVSZip = new BitPad();
		protected internal BitPad dog = new BitPad();
		private BitPad fDebitKSN = new BitPad();
		private BitPad fDebitPIN = new BitPad();
		private BitPad fECI = new BitPad();
		private BitPad fGratuityAmount = new BitPad();
		private BitPad fOrderNumber = new BitPad();
		private BitPad fMerchantNumber = new BitPad();
		private BitPad fPassword = new BitPad();
		protected internal BitPad c = new BitPad();
		public BitPad dom = new BitPad();
		private BitPad fURL = new BitPad();
		private BitPad fServerNumber = new BitPad();
		private BitPad fTerminalNumber = new BitPad();
		private BitPad fAmount = new BitPad();
		private BitPad fUserId = new BitPad();
		protected internal BitPad l = new BitPad();
		protected internal BitPad doq = new BitPad();
		protected internal BitPad dor = new BitPad();
		internal Wys dos = new Wys();
		public BitPad O = new BitPad();
		public BitPad m = new BitPad();
		public BitPad dou = new BitPad();
		public BitPad dov = new BitPad();
		public BitPad dow = new BitPad();
		public BitPad dox = new BitPad();
		public BitPad doy = new BitPad();
		public BitPad doz = new BitPad();
		public BitPad dpa = new BitPad();
		public BitPad dpb = new BitPad();
		public BitPad dpc = new BitPad();
		public BitPad dpd = new BitPad();
		public BitPad dpe = new BitPad();
		public BitPad dpf = new BitPad();
		public BitPad dpg = new BitPad();
		public BitPad dph = new BitPad();
		public BitPad dpi = new BitPad();
		public BitPad dpj = new BitPad();
		public BitPad dpk = new BitPad();
		public BitPad dpl = new BitPad();
		public BitPad dpm = new BitPad();
		public BitPad dpn = new BitPad();
		public BitPad dpo = new BitPad();
		/// <summary>
		/// Holds the raw reply text; w loads it after every post attempt, and the ParseResponse
		/// settings load it directly.
		/// </summary>
		public FieldList dpq = new FieldList();
		private BitPad fResponseBatchOpen = new BitPad();
		private BitPad fResponseBatchClose = new BitPad();
		public BitPad dpt = new BitPad();
		private BitPad fResponseBatchNetAmount = new BitPad();
		private StringList fResponseAllAuthCount = new StringList();
		private StringList fResponseAllAuthAmount = new StringList();
		private StringList fResponseAllAuthCurrencyCode = new StringList();
		/// <summary>
		/// Copy of the last built request, filled in w before the DebugNoPost check, so
		/// RequestPayload shows it even when nothing is posted.
		/// </summary>
		private FieldList fRequest = new FieldList();
		private BitPad fSystemInfo = new BitPad();
		public BitPad dqc = new BitPad();
		protected internal BitPad dqd = new BitPad();
		protected internal BitPad dqe = new BitPad();
		protected internal BitPad dqf = new BitPad();
		protected internal BitPad dqg = new BitPad();
		protected internal BitPad dqh = new BitPad();
		protected internal BitPad dqi = new BitPad();
		protected internal BitPad dqk = new BitPad();
		protected internal BitPad dql = new BitPad();
		protected internal BitPad dqm = new BitPad();
		protected internal BitPad dqn = new BitPad();
		protected internal BitPad dqo = new BitPad();
		protected internal BitPad dqp = new BitPad();
		protected internal BitPad dqs = new BitPad();
		protected internal BitPad dqt = new BitPad();
		protected internal BitPad dqu = new BitPad();
		protected internal BitPad dqv = new BitPad();
		protected internal BitPad dqw = new BitPad();
		protected internal BitPad dqx = new BitPad();
		protected internal BitPad dqy = new BitPad();
		/// <summary>
		/// EMV data. Fg rewrites it with four tags removed before sending, so later reads return
		/// the stripped form.
		/// </summary>
		protected internal BitPad dqz = new BitPad();
		protected internal BitPad dra = new BitPad();
		protected internal BitPad drb = new BitPad();
		protected internal BitPad drc = new BitPad();
		protected internal BitPad drd = new BitPad();
		protected internal BitPad dre = new BitPad();
		protected internal BitPad drf = new BitPad();
		protected internal BitPad drg = new BitPad();
		protected internal BitPad drh = new BitPad();
		protected internal BitPad dri = new BitPad();
		protected internal BitPad drj = new BitPad();
		protected internal BitPad drk = new BitPad();
		protected internal BitPad drl = new BitPad();
		protected internal BitPad drm = new BitPad();
		protected internal BitPad drn = new BitPad();
		protected internal BitPad dro = new BitPad();
		protected internal BitPad drp = new BitPad();
		protected internal CreditCard drw = new CreditCard();
		public Wbn drx = new Wbn();
		private BitPad fApprovalCode = new BitPad();
		public BitPad dsc = new BitPad();
		private BitPad fCtrOverride = new BitPad();
		/// <summary>
		/// Output buffer for QW; it is cleared on each call, filled by the credential object and
		/// returned as a string.
		/// </summary>
		internal BitPad Fc = new BitPad();

		/// <summary>
		/// Settlement mode starts at 0 (host capture); the remaining request defaults are assigned
		/// in z.
		/// </summary>
		public WyZ(object pOwner, object pContext) : base(pOwner, pContext)
		{
			dpy = false;
			m_nSettlementMode = 0;
			qJ("1.0");
		}

		/// <summary>
		/// Empty, so warnings raised through f (ignored Level2 data, ER tokens, unparsable batch
		/// headers) produce no effect unless a subclass overrides it.
		/// </summary>
		public override void f(int nCode, string pMessage)
		{
		}

		public virtual void  Sy(byte[] pData)
		{
		}

		public virtual void  SG(byte[] pData)
		{
		}

		/// <summary>
		/// The length argument is dropped; only the byte array reaches the Sy hook. R below does
		/// the same for SG.
		/// </summary>
		public virtual void  E(byte[] pData, int nLength)
		{
			Sy(pData);
		}

		public virtual void  R(byte[] pData, int nLength)
		{
			SG(pData);
		}

		public string k()
		{
			return fMerchantID.o();
		}

		public string o()
		{
			return fAVSAddress.o();
		}

		public string R()
		{
			return fAVSZip.o();
		}

		public string Q()
		{
			return dog.o();
		}

		public string T()
		{
			return fDebitKSN.o();
		}

		public string L()
		{
			return fDebitPIN.o();
		}

		public int C()
		{
			return m_nDuplicateIndicator;
		}

		public string E()
		{
			return fECI.o();
		}

		public int p()
		{
			return m_nGoodsIndicator;
		}

		public string F()
		{
			return fGratuityAmount.o();
		}

		public int u()
		{
			return m_nIndustryType;
		}

		public string M()
		{
			return fOrderNumber.o();
		}

		public string V()
		{
			return fMerchantNumber.o();
		}

		public string g()
		{
			return fPassword.o();
		}

		public int h()
		{
			return r_bProcessPINCapability;
		}

		public virtual string Sq()
		{
			return c.o();
		}

		public int Z()
		{
			return dom.C();
		}

		public string Wk()
		{
			return fURL.o();
		}

		public string WW()
		{
			return fServerNumber.o();
		}

		public int Wo()
		{
			return m_nSettlementMode;
		}

		public string WR()
		{
			return fTerminalNumber.o();
		}

		public string WQ()
		{
			return fAmount.o();
		}

		public string WX()
		{
			return fUserId.o();
		}

		public string WT()
		{
			return l.o();
		}

		public string WL()
		{
			return doq.o();
		}

		public string Wj()
		{
			return dor.o();
		}

		public int WC()
		{
			return K;
		}

		public string WE()
		{
			return dos.C();
		}

		public int Wp()
		{
			return dos.E();
		}

		public string WF()
		{
			return dos.h();
		}

		public int Wu()
		{
			return dos.i();
		}

		public string WN()
		{
			return dos.u();
		}

		public string WM()
		{
			return dos.L();
		}

		public bool Wy()
		{
			return dos.s();
		}

		public int WV()
		{
			return dos.F();
		}

		public string WI()
		{
			return dqd.o();
		}

		public string WD()
		{
			return dqe.o();
		}

		public string WS()
		{
			return dqf.o();
		}

		public string Wg()
		{
			return dqg.o();
		}

		public string Wa()
		{
			return dqh.o();
		}

		public string Wh()
		{
			return dqi.o();
		}

		public string Wb()
		{
			return dqk.o();
		}

		public string WZ()
		{
			return dql.o();
		}

		public string ok()
		{
			return dqm.o();
		}

		public string oW()
		{
			return fSystemInfo.o();
		}

		public string oo()
		{
			return dqn.o();
		}

		public string oR()
		{
			return dqo.o();
		}

		public string oQ()
		{
			return dqp.o();
		}

		public string oX()
		{
			return dqs.o();
		}

		public string oT()
		{
			return dqt.o();
		}

		public string oL()
		{
			return dqu.o();
		}

		public string oj()
		{
			return dqw.o();
		}

		public string oC()
		{
			return dqv.o();
		}

		public string oE()
		{
			return dqx.o();
		}

		public string op()
		{
			return dqy.o();
		}

		public string oF()
		{
			return dqz.o();
		}

		public string ou()
		{
			return dra.o();
		}

		public string oN()
		{
			return drb.o();
		}

		public string oM()
		{
			return drc.o();
		}

		public int oy()
		{
			return drs;
		}

		public int oV()
		{
			return drt;
		}

		public int oI()
		{
			return P;
		}

		public int oD()
		{
			return dru;
		}

		public int oS()
		{
			return drv;
		}

		public string og()
		{
			return fApprovalCode.o();
		}

		public string oa()
		{
			return fCtrOverride.o();
		}

		public string oh()
		{
			return dsc.o();
		}

		public Wby ob()
		{
			return dod;
		}

		public string oZ()
		{
			return dox.o();
		}

		public string Rk()
		{
			return doz.o();
		}

		public string RW()
		{
			return dpd.o();
		}

		public string Ro()
		{
			return dpe.o();
		}

		public string RR()
		{
			return dpf.o();
		}

		public string RQ()
		{
			return dpj.o();
		}

		public string RX()
		{
			return dpk.o();
		}

		public string RT()
		{
			return dpl.o();
		}

		public string RL()
		{
			return dpi.o();
		}

		public string Rj()
		{
			return doy.o();
		}

		public string RC()
		{
			return dph.o();
		}

		public string RE()
		{
			return dpg.o();
		}

		public string Rp()
		{
			return drj.o();
		}

		public string RF()
		{
			return dpc.o();
		}

		public string Ru()
		{
			return dpb.o();
		}

		public string RN()
		{
			return drk.o();
		}

		public string RM()
		{
			return dpn.o();
		}

		public string Ry()
		{
			return dpo.o();
		}

		public bool RV()
		{
			return dpp;
		}

		public string RI()
		{
			return fResponseBatchClose.o();
		}

		public string RD()
		{
			return fResponseBatchNetAmount.o();
		}

		public string RS()
		{
			return dpa.o();
		}

		public string Rg()
		{
			return fResponseBatchOpen.o();
		}

		public int Ra()
		{
			return fResponseAllAuthCount.j();
		}

		public string u(int i)
		{
			return fResponseAllAuthCount.o(i);
		}

		public string F(int i)
		{
			return fResponseAllAuthAmount.o(i);
		}

		public string h(int i)
		{
			return fResponseAllAuthCurrencyCode.o(i);
		}

		public int i(string pVal)
		{
			return drx.m(fMerchantID, pVal, 4);
		}

		/// <summary>
		/// Wbn.Z stores the value with the character set " .,-#". A stored result whose J() exceeds
		/// 20 is passed to qj(20), and that result is returned; otherwise 0.
		/// </summary>
		public int g(string pVal)
		{
			Wbn.Z(fAVSAddress, pVal, " .,-#");
			if (fAVSAddress.J() > 20)
				return fAVSAddress.qj(20);
			else
				return 0;
		}

		public int w(string pVal)
		{
			return drx.m(fAVSZip, pVal, 9);
		}

		public int s(string pVal)
		{
			return drx.m(dog, pVal, 9);
		}

		/// <summary>
		/// Clears the KSN when q reports 0; any other result but 16 raises 501. Sl() treats a
		/// transaction as PIN debit once either this or the PIN buffer is non-empty.
		/// </summary>
		public int J(string pVal)
		{
			if (q(pVal) == 0)
				return fDebitKSN.k("");
			else
			{
				if (q(pVal) != 16)
					throw new ServerResponse(501, "KSN must be exactly 16 characters in length.");
				return fDebitKSN.k(pVal);
			}
		}

		public int Q(string pVal)
		{
			if (q(pVal) == 0)
				return fDebitPIN.k("");
			else
			{
				if (q(pVal) != 16)
					throw new ServerResponse(501, "PIN must be exactly 16 characters in length.");
				return fDebitPIN.k(pVal);
			}
		}

		/// <summary>
		/// Accepts 0 through 3. SN later sends C() - 1, so 3 goes out as 2.
		/// </summary>
		public int p(int nVal)
		{
			if (nVal < 0 || !(nVal < 4))
				throw new ServerResponse(511, "Invalid Duplicate Indicator value.");
			m_nDuplicateIndicator = nVal;
			return 0;
		}

		/// <summary>
		/// The accepted set matches the 593 message: a space, 1 through 8, or 20. An empty value
		/// goes to fECI.N() instead.
		/// </summary>
		public int V(string pVal)
		{
			if (q(pVal) == 0)
				return fECI.N();
			
			else if (!(B(pVal, " ") != 0 && B(pVal, "1") != 0 && B(pVal, "2") != 0 && B(pVal, "3") != 0 && B(pVal, "4") != 0 && B(pVal, "5") != 0 && B(pVal, "6") != 0 && B(pVal, "7") != 0 && B(pVal, "8") != 0) || B(pVal, "20") == 0)
			{
				return drx.m(fECI, pVal, 2);
			}
			else
				throw new ServerResponse(593, "Invalid ECI - valid values are <space>, a value from 1-8, or 20.");
		}

		public int Z(int nValue)
		{
			if (nValue >= 0 && nValue < 2)
			{
				m_nGoodsIndicator = nValue;
				return 0;
			}
			else
				throw new ServerResponse(511, "Invalid Goods Indicator.");
		}

		public int bt(string pVal)
		{
			return drx.F(fGratuityAmount, pVal, 8, 4);
		}

		/// <summary>
		/// V("7") runs before the range check, so ECI becomes 7 even when nValue is then rejected.
		/// Type 2 also sets PIN capability 2; type 1 sets PIN capability 2 and ECI "1"; types 3 and
		/// 4 keep ECI 7 and leave PIN capability unchanged.
		/// </summary>
		public virtual int Sj(int nValue)
		{
			V("7");
		
			if (nValue >= 0 && nValue < 5)
			{
				m_nIndustryType = nValue;
				switch (m_nIndustryType)
				{
					
					case 2: 
						bh(2);
						break;
					
					case 1: 
						bh(2);
						V("1");
						break;
					
					case 0: 
						break;
					}
				return 0;
			}
			else
				throw new ServerResponse(511, "Invalid Industry Type.");
		}

		public int bb(string pVal)
		{
			return drx.m(fOrderNumber, pVal, 16);
		}

		public int bu(string pVal)
		{
			return drx.m(fMerchantNumber, pVal, 12);
		}

		public void  bF(string pVal)
		{
			fPassword.k(pVal);
		}

		public virtual int bh(int nValue)
		{
			if (nValue == 0 || nValue == 1 || nValue == 2 || nValue == 8 || nValue == 9)
			{
				r_bProcessPINCapability = nValue;
				return 0;
			}
			else
				throw new ServerResponse(511, "Invalid PIN Capability Code. Please see documentation for a list of valid values.");
		}

		public virtual int Sm(string pVal)
		{
			return drx.m(c, pVal, 12);
		}

		public int bX(int nVal)
		{
			return drx.V(dom, nVal, 2400);
		}

		public int bi(string pVal)
		{
			return fURL.k(pVal);
		}

		public int bg(string pVal)
		{
			return drx.m(fServerNumber, pVal, 8);
		}

		/// <summary>
		/// Accepts only 0 or 1; any other value throws 511 and leaves m_nSettlementMode unchanged.
		/// </summary>
		public int bD(int nVal)
		{
			if (nVal == 0 || nVal == 1)
			{
				m_nSettlementMode = nVal;
				return 0;
			}
			else
			{
				if (m_nSettlementMode == 1)
					p(0);
				throw new ServerResponse(511, "Invalid SettlementMode.");
			}
		}

		public int br(string pVal)
		{
			return drx.m(fTerminalNumber, pVal, 3);
		}

		public int bw(string pVal)
		{
			return drx.F(fAmount, pVal, 9, 4);
		}

		public int bc(string pVal)
		{
			return fUserId.k(pVal);
		}

		/// <summary>
		/// Accepts q results of 0, 28 or 32: the first clause passes 0 and 28, and the second adds
		/// 32.
		/// </summary>
		public int bs(string pVal)
		{
			if (!(q(pVal) != 0 && q(pVal) != 28) || q(pVal) == 32)
				return l.k(pVal);
			else
				throw new ServerResponse(511, "CAVV must be a 28 or 32 character Base 64 encoded value.");
		}

		/// <summary>
		/// A 28-character value goes through oBit's k() and l() steps before the result is stored.
		/// A 40-character value is stored as given, and a 0 result clears the buffer.
		/// </summary>
		public int ba(string pVal)
		{
			if (q(pVal) == 0)
			{
				doq.N();
				return 0;
			}
			else if (q(pVal) == 28)
			{
				BitPad oBit = new BitPad();
				oBit.k(pVal);
				oBit.k();
				oBit.l();
				doq.k(oBit.o());
				return 0;
			}
			else if (q(pVal) == 40)
				return doq.k(pVal);
			else
				throw new ServerResponse(511, "XID must be a 40 character plaintext or 28 character Base 64 encoded value.");
		}

		public int by(string pVal)
		{
			if (q(pVal) == 0 || q(pVal) == 28)
				return dor.k(pVal);
			else
				throw new ServerResponse(511, "TAVV must be a 28 Base 64 encoded value.");
		}

		public int bN(int nValue)
		{
			if (nValue >= 0 && nValue < 10)
			{
				K = nValue;
				return 0;
			}
			else
				throw new ServerResponse(511, "Invalid transaction type.");
		}

		/// <summary>
		/// Passes either a 0 result or exactly 4; the check compares q(pVal) against 4 and leaves
		/// zero-filling to the caller.
		/// </summary>
		public int be(string pVal)
		{
			if (q(pVal) != 0 && !(q(pVal) == 4))
				throw new ServerResponse(593, "DeviceID must be 4 characters long (zero-fill if specified value is less than 4 characters)");
			return dqd.k(pVal);
		}

		/// <summary>
		/// oBit.C() supplies the number. Because &amp;&amp; binds tighter than ||, the test rejects
		/// values below 5 and values above 8 other than 20, so 5 to 8 and 20 pass.
		/// </summary>
		public int bJ(string pVal)
		{
			BitPad oBit = new BitPad();
			oBit.k(pVal);
			
			if (oBit.J() > 0 && (oBit.C() < 5 || oBit.C() > 8 && !(oBit.C() == 20)))
				throw new ServerResponse(593, "ECommerceIndicator must be one of those values: 5, 6, 7, 8, or 20.");
			
            // A one-character value gets a leading "0" written first, so "5" is stored as "05",
            // the width SN's EI segment carries.
            dqe.N();
			if (oBit.J() == 1)
				dqe.k("0");
			
			return dqe.p(oBit.o());
		}

		/// <summary>
		/// Only "Y" or "y" is accepted; an empty value clears the buffer so that SN omits the CF
		/// segment.
		/// </summary>
		public int bl(string pVal)
		{
			if (q(pVal) == 0)
				return dqf.N();
			
			if (B(pVal, "Y") != 0 && B(pVal, "y") != 0)
				throw new ServerResponse(593, "POSEntryModeCOF must be set 'Y'");

			return dqf.k(pVal);
		}

		public int bQ(string pVal)
		{
			return drx.m(dqg, pVal, 15);
		}

		public int bp(string pVal)
		{
			return drx.m(dqh, pVal, 4);
		}

		public int bO(string pVal)
		{
			return drx.m(dqi, pVal, 1);
		}

		public int bm(string pVal)
		{
			return drx.m(dqk, pVal, 2);
		}

		public int bK(string pVal)
		{
			return drx.m(dql, pVal, 2);
		}

		/// <summary>
		/// Accepts an empty value or exactly two characters; SN sends any non-empty value as the UT
		/// segment.
		/// </summary>
		public int bV(string pVal)
		{
			if(q(pVal) > 0 && !(q(pVal) == 2))
				throw new ServerResponse(593, "Value of Unattended Indicator is invalid.");
			return dqm.k(pVal);
		}

		public int bZ(string pVal)
		{
			return drx.m(fSystemInfo, pVal, 23);
		}
		public int ut(string pVal)
		{
			return drx.m(dqn, pVal, 4);
		}

		public int ub(string pVal)
		{
			return drx.m(dqo, pVal, 4);
		}

		public int uu(string pVal)
		{
			return drx.m(dqp, pVal, 20);
		}

		public int uF(string pVal)
		{
			return drx.F(dqs, pVal, 8, 4);
		}

		public int uh(string pVal)
		{
			return drx.m(dqt, pVal, 2);
		}

		/// <summary>
		/// Only "F" or "S"; SN prefixes the value with "R" inside the RE segment.
		/// </summary>
		public int uX(string pVal)
		{
			if (q(pVal) == 0)
				return dqu.N();
			
			if (B(pVal, "F") != 0 && B(pVal, "S") != 0)
				throw new ServerResponse(593, "RecurringSubmissionType must be set to either 'F' or 'S'");
			
			return dqu.k(pVal);
		}
		
		public int ui(string pVal)
		{
			if (q(pVal) == 0 || q(pVal) == 1)
				return dqv.k(pVal);
			else
				throw new ServerResponse(501, "Invalid length for UCAFCollectionIndicator. It must be 1 byte long.");
		}

		public int ug(string pVal)
		{
			if (q(pVal) == 0 || q(pVal) == 28)
				return dqw.k(pVal);
			else
				throw new ServerResponse(501, "Invalid length for DigitalPaymentCryptogram. It must be 28 bytes long.");
		}

		public int uD(string pVal)
		{
			if (q(pVal) == 0 || q(pVal) == 36)
				return dqx.k(pVal);
			else
				throw new ServerResponse(501, "Invalid length for DirectoryServerTxnID. It must be 36 bytes long.");
		}

		/// <summary>
		/// No empty case, so z clears dqy with dqy.N() instead of calling this method.
		/// </summary>
		public int ur(string pVal)
		{
			if (B(pVal, "1") == 0 || B(pVal, "2") == 0)
				return dqy.k(pVal);
			else
				throw new ServerResponse(511, "ProgramProtocol must be 1 for 3DS 1.0 or 2 for 3DS 2.0. No other values are allowed");
		}

		public int uw(string pVal)
		{
			return dqz.k(pVal);
		}

		public int uc(string pVal)
		{
			return drx.m(dra, pVal, 16);
		}

		public int us(string pVal)
		{
			return drx.m(drb, pVal, 16);
		}

		public int ua(string pVal)
		{
			return drx.m(drc, pVal, 2);
		}

		/// <summary>
		/// The next five setters store integers without checks. SN writes each one through rm.bs
		/// and falls back to a fixed default when the value is 0.
		/// </summary>
		public int uy(int nValue)
		{
			drs = nValue;
			return 0;
		}

		public int uN(int nValue)
		{
			drt = nValue;
			return 0;
		}

		public int ue(int nValue)
		{
			dru = nValue;
			return 0;
		}

		public int uJ(int nValue)
		{
			P = nValue;
			return 0;
		}

		public int ul(int nValue)
		{
			drv = nValue;
			return 0;
		}

		public int uQ(string pVal)
		{
			return drx.m(fApprovalCode, pVal, 6);
		}

		public int up(string pVal)
		{
			return drx.m(fCtrOverride, pVal, 8);
		}
		
		public int uO(string pVal)
		{
			return drx.m(dsc, pVal, 8);
		}

		public virtual void  SH(Wby pVal)
		{
			dod = pVal;
		}

		/// <summary>
		/// Resets the request through the validating setters where they accept an empty value, and
		/// through the buffers directly where they do not. It ends with SI() so no reply from an
		/// earlier transaction survives.
		/// </summary>
		public override void  z()
		{
			base.z();
			
			hp(4);
			
			i("");
			g("");
			w("");
			s("");
			J("");
			Q("");
			m_bDebitDetailAggregate = false;
			p(0);
			V("");
			Z(0);
			fGratuityAmount.N();
			bb("");
			bu("");
			bF("");
			bh(0);
			Sm("");
			bX(0);
			// Default post target; w reads it back through Wk() on each send.
			bi("https://netconnect1.chasepaymentech.com/NetConnect/controller");
			bg("");
			br("");
			bw("");
			bc("");
			bs("");
			ba("");
			by("");
			d = false;
			bN(0);
			uQ("");
			up("");
			uO("");
			dos.n();
			
			dot = false;
			
			O.N();
			m.N();
			dou.N();
			dov.N();
			dow.N();
			
			dqc.N();
			dqd.N();
			dqe.N();
			dqf.N();
			dqg.N();
			dqh.N();
			dqi.N();
			U = false;
			dqj = false;
			dqk.N();
			dql.N();
			dqm.N();
			// Default system information string; bZ's limit of 23 matches its length.
			bZ("DIRPAYI110613VERSION6.0");
			// Vendor and software defaults are sent at the front of the P1 segment on every SN
			// call.
			dqn.k("0076");
			dqo.k("010C");
			dqp.N();
			dqs.N();
			dqu.k("");
			dqt.k("");
			dpz = false;
			// UCAF collection indicator default, sent in the SC segment for card type 2.
			dqv.k("2");
			dqw.N();
			dqx.N();
			dqy.N();
			dqz.N();
			drb.N();
			dra.N();
			drc.N();
			drs = 0;
			drt = 0;
			dru = 0;
			P = 0;
			drv = 0;
			dod = new Wby();
			t = new Wyi();
			dqq = true;
			drr = false;
			dqr = false;
			dpy = false;
			dqa = false;
			drw.p();
			// -1 matches neither 0 nor 3, so Fi picks "41" for type 4.
			drz = -1;
			SI();
		}

		/// <summary>
		/// Looks up a setting by name. Branches under args.e() return the current value; the other
		/// branch applies args.F(), g() or q() through the matching setter and falls through to
		/// return "". Read-only response names pass writes on to base.j, and names this class does
		/// not handle go to base.j.
		/// </summary>
		protected internal override string j(FunctionArguments args)
		{
			if (args.E("DebitDetailAggregate"))
			{
				// Reading this name both sets m_bDebitDetailAggregate and runs QW, so a read
				// builds a settlement record.
				if (args.e())
				{
					m_bDebitDetailAggregate = true;
					return QW() ?? "";
				}
				return base.j(args);
			}
			else if (args.E("AllowPartialAuths"))
			{
				if (args.e())
					return (dqq ? "True" : "False");
				else
					dqq = args.g();
			}
			else if (args.E("BalanceInquiry"))
			{
				// Any access, read or write, runs a balance inquiry through SH() and returns "".
				SH();
			}
			else if (args.E("CAVV"))
			{
				if (args.e())
					return WT();
				else
					bs(args.F());
			}
			else if (args.E("TAVV"))
			{
				if (args.e())
					return Wj();
				else
					by(args.F());
			}
			else if (args.E("CustomerDefinedData"))
			{
				if (args.e())
					return dqc.o();
				else
				{
					// Values whose J() exceeds 30 are passed to qj(30) after storing; the CD
					// segment sends what remains.
					dqc.k(args.F());
					if (dqc.J() > 30)
						dqc.qj(30);
				}
			}
			else if (args.E("DebugNoPost"))
			{
				if (args.e())
					return (dpy ? "True" : "False");
				else
					dpy = args.g();
			}
			else if (args.E("DeviceID"))
			{
				if (args.e())
					return WI();
				else
					be(args.F());
			}
			else if (args.E("ECommerceIndicator"))
			{
				if (args.e())
					return WD();
				else
					bJ(args.F());
			}
			else if (args.E("POSEntryModeCOF"))
			{
				if (args.e())
					return WS();
				else
					bl(args.F());
			}
			else if (args.E("MITTransactionId"))
			{
				if (args.e())
					return Wg();
				else
					bQ(args.F());
			}
			else if (args.E("MessageReasonCode"))
			{
				if (args.e())
					return Wa();
				else
					bp(args.F());
			}
			else if (args.E("POSEnvironmentCode"))
			{
				if (args.e())
					return Wh();
				else
					bO(args.F());
			}
			else if (args.E("RequestTransactionId"))
			{
				if (args.e())
					return (U ? "True" : "False");
				else
					U = args.g();
			}
			else if (args.E("IsSplitShipment"))
			{
				if (args.e())
					return (dqj ? "True" : "False");
				else
					dqj = args.g();
			}
			else if (args.E("SplitShipmentTotalNumber"))
			{
				if (args.e())
					return Wb();
				else
					bm(args.F());
			}
			else if (args.E("SplitShipmentSequenceNumber"))
			{
				if (args.e())
					return WZ();
				else
					bK(args.F());
			}
			else if (args.E("UnattendedIndicator"))
			{
				if (args.e())
					return ok();
				else
					bV(args.F());
			}
			else if (args.E("DiscoverProcessingCode"))
			{
				if (args.e())
					return drd.o();
				return base.j(args);
			}
			else if (args.E("DiscoverSystemTraceAuditNumber"))
			{
				if (args.e())
					return dre.o();
				return base.j(args);
			}
			else if (args.E("DiscoverPOSEntryMode"))
			{
				if (args.e())
					return drf.o();
				return base.j(args);
			}
			else if (args.E("DiscoverPINCapabability"))
			{
				if (args.e())
					return drg.o();
				return base.j(args);
			}
			else if (args.E("DiscoverTrackDataCondition"))
			{
				if (args.e())
					return drh.o();
				return base.j(args);
			}
			else if (args.E("DiscoverAuthAmount"))
			{
				if (args.e())
					return dri.o();
				return base.j(args);
			}
			else if (args.E("FirewallAutoDetect"))
			{
				// The firewall settings go through the cast to tE and its q member; this class
				// keeps no firewall state of its own.
				if (args.e())
					return (((tE)this).q.u() ? "True" : "False");
				else
					((tE)this).q.k(args.g());
			}
			else if (args.E("FirewallHost"))
			{
				if (args.e())
					return ((tE)this).q.J();
				else
					((tE)this).q.J(args.x());
			}
			else if (args.E("FirewallPort"))
			{
				if (args.e())
					return (((tE)this).q.x()).ToString() ?? "";
				else
					((tE)this).q.x(args.q());
			}
			else if (args.E("FirewallType"))
			{
				if (args.e())
					return (((tE)this).q.g()).ToString() ?? "";
				else
					((tE)this).q.g(args.q());
			}
			else if (args.E("FirewallUser"))
			{
				if (args.e())
					return ((tE)this).q.C();
				else
					((tE)this).q.C(args.x());		
			}	
			else if (args.E("FirewallPassword"))
			{
				if (args.e())
					return ((tE)this).q.F();
				else
					((tE)this).q.F(args.x());		
			}
			else if (args.E("FriendlyEvents"))
			{
				if (args.e())
					return (dqa ? "True" : "False");
				else
					dqa = args.g();
			}
			else if (args.E("HardwareSerialNum"))
			{
				if (args.e())
					return oQ();
				else
					uu(args.F());
			}
			else if (args.E("ParseBatchResponse"))
			{
				if (!args.e())
				{
					// Writing raw text here fills dpq and parses it the same way w does after a
					// real post, without sending anything.
					dpq.V(args.F());
					Qo();
				}
				return base.j(args);
			}
			else if (args.E("ParseResponse"))
			{
				if (!args.e())
				{
					dpq.V(args.F());
					Sm();
				}
				return base.j(args);
			}
			else if (args.E("RawRequest"))
			{
				if (args.e())
				{
					BitPad oUtility = new BitPad();
					oUtility.j(cif);
					oUtility.p(base.oI());
					return oUtility.o();
				}
				return base.j(args);
			}
			else if (args.E("RawResponse"))
			{
				if (args.e())
				{
					BitPad oUtility = new BitPad();
					oUtility.k(oz());
					oUtility.q(rP.i);
					oUtility.p(Wt());
					oUtility.q(rP.i);
					oUtility.q(base.Wy());
					return oUtility.o();
				}
				return base.j(args);
			}
			else if (args.E("DeviceType"))
			{
				if (args.e())
					return oT();
				else
					uh(args.F());
			}
			else if (args.E("RecurringSubmissionType"))
			{
				if (args.e())
					return oL();
				// No else here: a read has already returned, so only writes reach uX.
				// EMVSupportTypes and HostProcessingTypes follow the same shape.
				uX(args.F());
			}
			else if (args.E("RequestBalanceInfo"))
			{
				if (args.e())
					return (dqr ? "True" : "False");
				else
					dqr = args.g();
			}
			else if (args.E("RequestPayload"))
			{
				if (args.e())
					return fRequest.u();
				return base.j(args);
			}
			else if (args.E("ResponsePayload"))
			{
				if (args.e())
					return dpq.u();
				return base.j(args);
			}
			else if (args.E("ResponseBalanceAmount1"))
			{
				if (args.e())
					return drl.o();
				return base.j(args);
			}
			else if (args.E("ResponseBalanceAmount2"))
			{
				if (args.e())
					return drn.o();
				return base.j(args);
			}
			else if (args.E("ResponseCAVVCode"))
			{
				if (args.e())
					return Rp();
				return base.j(args);
			}
			else if (args.E("ResponseBalanceCurrency1"))
			{
				if (args.e())
					return drm.o();
				return base.j(args);
			}
			else if (args.E("ResponseBalanceCurrency2"))
			{
				if (args.e())
					return dro.o();
				return base.j(args);
			}
			else if (args.E("ResponseIsCreditPrepaid"))
			{
				if (args.e())
					return (drq ? "True" : "False");
				return base.j(args);
			}
			else if (args.E("ResponsePartialAuthCode"))
			{
				if (args.e())
					return drp.o();
				return base.j(args);
			}
			else if (args.E("ResponsePOSRetrievalNumber"))
			{
				if (args.e())
					return dpm.o();
				// Unlike the other response names, this one accepts a write and stores it in dpm.
				dpm.k(args.F());
			}
			else if (args.E("SettlementMode"))
			{
				if (args.e())
					return (Wo()).ToString() ?? "";
				else
					bD(args.q());
			}
			else if (args.E("SoftwareID"))
			{
				if (args.e())
					return oR();
				else
					ub(args.F());
			}
			else if (args.E("SurchargeAmount"))
			{
				if (args.e())
					return oX();
				else
					uF(args.F());
			}
			else if (args.E("SystemInformation"))
			{
				if (args.e())
					return oW();
				else
					bZ(args.F());
			}
			else if (args.E("VendorID"))
			{
				if (args.e())
					return oo();
				else
					ut(args.F());
			}
			else if (args.E("XID"))
			{
				if (args.e())
					return WL();
				else
					ba(args.F());
			}
			else if (args.E("IsOfflinePINDebit"))
			{
				if (args.e())
					return (dpz ? "True" : "False");
				else
					dpz = args.g();
			}
			else if (args.E("UCAFCollectionIndicator"))
			{
				if (args.e())
					return oC();
				else
					ui(args.F());
			}
			else if (args.E("DigitalPaymentCryptogram"))
			{
				if (args.e())
					return oj();
				else
					ug(args.F());
			}
			else if (args.E("DirectoryServerTxnID"))
			{
				if (args.e())
					return oE();
				else
					uD(args.F());
			}
			else if (args.E("ProgramProtocol"))
			{
				if (args.e())
					return op();
				else
					ur(args.F());
			}
			else if (args.E("EMVData"))
			{
				if (args.e())
					return oF();
				else
					uw(args.F());
			}
			else if (args.E("ResponseEMVCardAuthCode"))
			{
				// Writes to the three ResponseEMV names are ignored and return "".
				if (args.e())
					return RM();
			}
			else if (args.E("ResponseEMVDownloadIndicator"))
			{
				if (args.e())
					return (RV() ? "True" : "False");
			}
			else if (args.E("ResponseEMVData"))
			{
				if (args.e())
					return Ry();
			}
			else if (args.E("EMVOnlinePIN"))
			{
				if (args.e())
					return ou();
				else
					uc(args.F());
			}
			else if (args.E("EMVOnlineKSN"))
			{
				if (args.e())
					return oN();
				else
					us(args.F());
			}
			else if (args.E("EMVEntryDataSource"))
			{
				if (args.e())
					return oM();
				else
					ua(args.F());
			}
			else if (args.E("EMVSupportTypes"))
			{
				if (args.e())
					return (oV()).ToString() ?? "";
				uN(args.q());
			}
			else if (args.E("IndustryTypes"))
			{
				if (args.e())
					return (oI()).ToString() ?? "";
				else
					uJ(args.q());
			}
			else if (args.E("PeripheralTypes"))
			{
				if (args.e())
					return (oD()).ToString() ?? "";
				else
					ue(args.q());
			}
			else if (args.E("HostProcessingTypes"))
			{
				if (args.e())
					return (oy()).ToString() ?? "";
				uy(args.q());
			}
			else if (args.E("ComplianceCertificationTypes"))
			{
				if (args.e())
					return (oS()).ToString() ?? "";
				else
					ul(args.q());
			}
			else
			{
				return base.j(args);
			}
			return "";
		}

		/// <summary>
		/// Builds and sends one message. Types 4 and 9 use shortened segment lists and return
		/// early; every other type, including 2 after its approval-code check, follows the full
		/// sequence from uV through Fu before uK posts it.
		/// </summary>
		public virtual int Sj()
		{
			Message oMsg = new Message();
			
			// Clears reply fields first so values from an earlier reply cannot be read as this
			// one's.
			SI();

			if (d)
			{
				dod.i(1);
				bh(2);
			}
				
			switch(WC())
			{
				case 4:
					if (dsc.J() == 0)
						throw new ServerResponse(546, "You must set the ReferenceNumber before attempting this transaction.");
					
					// Type 4 sends only the header, the type-specific segment and tokens; it needs
					// no card, amount or AVS fields because the reference number identifies the
					// original.
					uV(oMsg);
					SO(oMsg);
					SN(oMsg);
					Fu(oMsg);
					return uK(oMsg);
				case 9:
					uV(oMsg);
					Se(oMsg);
					Sl(oMsg);

					// Eight separators stand in for the fields that uZ, Sq, SO, Ft and Fb would
					// otherwise write.
					for (int x = 0;x < 8;x++)
						oMsg.E(28);
					
					SN(oMsg);
					Fu(oMsg);
					return uK(oMsg);
				case 2:
					if (fApprovalCode.J() == 0)
						throw new ServerResponse(546, "You must set the ApprovalCode before attempting this transaction.");
					break;
			}
			
			uV(oMsg);
			Se(oMsg);
			Sl(oMsg);
			uZ(oMsg);
			Sq(oMsg);
			SO(oMsg);
			
			// Post-authorization (type 2) skips the AVS segment.
			if (WC() != 2)
			{
				Ft(oMsg);
			}
			Fb(oMsg);
			SN(oMsg);
			Fu(oMsg);
			return uK(oMsg);
		}

		public int Rh()
		{
			bN(1);
			return Sj();
		}

		/// <summary>
		/// Type 0 goes through Qk when PIN/KSN is present, or when offline PIN debit has EMV data,
		/// so the debit checks run before Sj.
		/// </summary>
		public int Rb()
		{
			bN(0);
			if (Sl())
				return Qk();
			else
			{
				if (dpz && q(dqz.o()) > 0)
					return Qk();
				
				else
					return Sj();
			}
		}

		public int RZ()
		{
			bN(3);
            if (Sl())
                return Qk();
			else
			{
                if (dpz && q(dqz.o()) > 0)
					return Qk();
				else
					return Sj();
			}
		}

		public int um(string pApprovalCode)
		{
			uQ(pApprovalCode);
			bN(2);
			return Sj();
		}

		/// <summary>
		/// Reference-number transaction (type 4). pVal becomes dsc. pVal2, when given, overrides
		/// RQ() as the value uV writes, and RQ() is the retrieval value parsed from the previous
		/// reply.
		/// </summary>
		public int k(string pVal, string pVal2)
		{
			if (Sl() || dpz && q(dqz.o()) > 0)
				throw new ServerResponse(593, "This TransactionType does not support debit card transactions.");
			if (!d && q(dod.C()) == 0)
				throw new ServerResponse(593, "You must set the CardNumber before attempting this transaction.");
			uO(pVal);
			up(q(pVal2) > 0 ? pVal2 : RQ());
			bN(4);
			return Sj();
		}

		/// <summary>
		/// Balance inquiry is type 9 with a forced amount of "0.00".
		/// </summary>
		public virtual int SH()
		{
			bN(9);
			bw("0.00");
			return Sj();
		}

		/// <summary>
		/// Gatekeeper for debit: it rejects industry types 1 and 2 and PIN capability 2 or 8. PIN
		/// debit needs both KSN and PIN; offline PIN debit needs EMV data.
		/// </summary>
		public int Qk()
		{
			QQ();
			switch (u())
			{
				case 0: 
				case 3: 
				case 4:
					break;
				default: 
					throw new ServerResponse(593, "Debit transactions are only valid for the Retail, Restaurant, and Hotel Industry Types.");
			}
			if (Sl())
			{
				if (fDebitKSN.J() == 0)
					throw new ServerResponse(546, "You must specify a DebitKSN for this transaction.");
				if (fDebitPIN.J() == 0)
					throw new ServerResponse(546, "You must specify a DebitPIN for this transaction.");
			}
			else
			{
				if (dpz && q(dqz.o()) == 0)
					throw new ServerResponse(593, "You must specify EMVData for Offline PIN Debit transactions.");
			}
			if (h() == 2 || h() == 8)
				throw new ServerResponse(593, "Selected PINCapability not supported by the debit transactions.");
			int nValue = Sj();
			
			return nValue;
		}

		/// <summary>
		/// Builds a manual settlement record from the last reply and current settings. It is
		/// allowed in SettlementMode 1, or in mode 0 only for debit when DebitDetailAggregate has
		/// been read, and only for types 0, 1 and 3.
		/// </summary>
		public virtual string QW()
		{
			if (!(Wo() == 1))
			{
				if (!(Sl() || dpz) || !m_bDebitDetailAggregate)
					throw new ServerResponse(594, "SettlementMode is set to Host Capture. You may not manually-settle host-captured transactions.");
			}
			
			switch (WC())
			{
				case 0: 
				case 1: 
				case 3: 
					break;
				
				default: 
					throw new ServerResponse(594, "You can only manually settle Auth-Only, Sale, or Credit transactions.");
			}
			
			byte[] aDate = new byte[6];
			byte[] aTime = new byte[6];

			DateTime oNow = System.DateTime.Now;
			
			int nMonth = oNow.Month;
			int nDay = oNow.Day;
			int nYear = oNow.Year;
			int nHour = oNow.Hour;
			int nMinute = oNow.Minute;
			int nSecond = oNow.Second;
			
			Fc.N();

			// Each digit is stored as 48 plus its value, giving ASCII digits; for example a time
			// of 14:05:09 fills aTime with "140509".
			aDate[0] = (byte)(48 + (nMonth / 10));
			aDate[1] = (byte)(48 + (nMonth % 10));
			aDate[2] = (byte)(48 + (nDay / 10));
			aDate[3] = (byte)(48 + (nDay % 10));
			aDate[4] = (byte)(48 + (((nYear % 100) / 10)));
			aDate[5] = (byte)(48 + (((nYear % 100) % 10)));
			
			aTime[0] = (byte)(48 + (nHour / 10));
			aTime[1] = (byte)(48 + (nHour % 10));
			aTime[2] = (byte)(48 + (nMinute / 10));
			aTime[3] = (byte)(48 + (nMinute % 10));
			aTime[4] = (byte)(48 + (nSecond / 10));
			aTime[5] = (byte)(48 + (nSecond % 10));
			
			Credential oCredentials = new Credential();
			oCredentials.HS(oZ());
			oCredentials.HH(Rj());
			oCredentials.Hk(E());
			oCredentials.Hj(dot);
			oCredentials.Ha(M());
			oCredentials.HQ(RL());
			// Amount
			BitPad oAmount = new BitPad();
			oAmount.k(RN());
			oAmount.F();
			
			if (oAmount.J() > 0)
			{
				// RN() carries the amount from the Q8 token in cents. If n returns 1205, nBy is 12
				// and nField is 5, which gets a leading '0', so the result is "12.05". For -1205,
				// nField is flipped to 5 and the result is "-12.05".
				int nBy = n(RN()) / 100;
				int nField = n(RN()) % 100;
				oAmount.N();
				oAmount.w(nBy);
				oAmount.m('.');

				if (nField < 0)
					nField *= - 1;
				
				if (nField < 10)
					oAmount.m('0');

				oAmount.w(nField);
				
				oCredentials.HC(oAmount.o());
			}
			else
				oCredentials.HC(WQ());

			oCredentials.Hm(rm.bd(aDate));
			oCredentials.Hp(rm.bd(aTime));
			oCredentials.Hr(F());
			oCredentials.Hi(WW());

			oCredentials.Hd(u());
			
			// Maps transaction types to credential codes: 0 to 1, 1 to 3, 3 to 6; the earlier
			// switch has already excluded every other type.
			if (WC() == 0)
			{
				// PreAuth
				oCredentials.Hf(1);
			}
			else if(WC() == 1)
			{
				// Sale
				oCredentials.Hf(3);
			}
			else if(WC() == 3)
			{
				// Credit
				oCredentials.Hf(6);
			}
			
			oCredentials.Hy(0);
			oCredentials.HN(p());
			oCredentials.HG(Z());
			oCredentials.HW(Ru());
			oCredentials.Q(O.o());
			oCredentials.C(m.o());
			oCredentials.p(dov.o());
			oCredentials.i(dou.o());
			oCredentials.B(dow.o());
			oCredentials.L(dqc.o());
			oCredentials.d(Ro());
			oCredentials.V(Rp());
			oCredentials.E(RF());
			oCredentials.k(drq);
			
			// Entry types 0, 1, 5 and 6 take number, month and year by parsing dod.p() with
			// CreditCard; types 2, 3, 4 and 7 read them straight from dod.
			switch (dod.g())
			{
				
				case 0: 
				case 1: 
				case 5: 
				case 6: 
					
					CreditCard oCreditCard = new CreditCard();
					oCreditCard.s(dod.p());
					oCreditCard.Z();
					
					oCredentials.HB(oCreditCard.R());
					oCredentials.Ht(oCreditCard.d());
					oCredentials.HO(oCreditCard.k());
					
					break;
				
				case 2: 
				case 3: 
				case 4: 
				case 7: 
					
					oCredentials.Ht(dod.L());
					oCredentials.HO(dod.Y());
					oCredentials.HB(dod.C());
					
					break;
				
			}
			
			oCredentials.HL(dod.g());
			
			oCredentials.kB(t);
			oCredentials.ki(dos);
			oCredentials.HV(WI());
			
			if (q(WS()) > 0)
				oCredentials.HE(WS());
			
			if (q(Wg()) > 0)
				oCredentials.HU(Wg());

			if (q(Wa()) > 0)
				oCredentials.HX(Wa());
			
			if (q(Wh()) > 0)
				oCredentials.Hz(Wh());
			
			if (q(ok()) > 0)
				oCredentials.kS(ok());

			oCredentials.kH(oQ());
			oCredentials.kk(oR());
			oCredentials.kj(oo());
			
			if (dqz.J() > 0)
			{
				PosKey oPK = new PosKey();
				oPK.F(dqz.o());
				
				oCredentials.kC(dqz.o());
				// Tag 9F06 is preferred; when it yields "" the application id falls back to tag
				// 84, the same rule Fg uses.
				oCredentials.ka(oPK.M("9F06") == "" ? oPK.M("84") : oPK.M("9F06"));

				// o keeps tag 9F41 whole up to six characters and otherwise stores a six-character
				// slice, the same form Fg sends as TS.
				o(oPK.M("9F41"), oAmount);
				oCredentials.kr(oAmount.o());
				oCredentials.kp(oPK.M("5F34"));
				oCredentials.kQ(RM());
			}
			
			if (drc.J() > 0 && !d)
			{
				oCredentials.km(drc.o());
			}
			
			oCredentials.kO(Fc);
			
			return Fc.o();
		}
		
		/// <summary>
		/// Checks everything w needs before posting. Types 5 to 8 skip the card null check;
		/// merchant number, terminal number, user id and password are required for every type.
		/// </summary>
		public virtual int Se()
		{
			int nCardType = drx.w(dod);
			
			switch (WC())
			{
				
				case 5:
				case 6:
				case 7:
				case 8:
					break;
				default:
					QQ();
					break;
			}
			
			if (fMerchantNumber.J() == 0)
				throw new ServerResponse(593, "You must set a MerchantNumber.");
			
			if (fTerminalNumber.J() == 0)
				throw new ServerResponse(593, "You must set a TerminalNumber.");
			
			if (fUserId.J() == 0)
				throw new ServerResponse(593, "You must set a UserId.");
			
			if (fPassword.J() == 0)
				throw new ServerResponse(593, "You must set a Password.");
			
			// Industry types 1 and 2 require dod.n() unless d is set, and type 1 limits a
			// non-empty ECI to 1 through 4.
			if (u() == 2 || u() == 1)
			{
				if (!d && !dod.n())
					throw new ServerResponse(593, "Invalid EntryDataSource for this IndustryType.");
							
				if (u() == 1 && q(E()) > 0)
				{
					if (n(E()) < 1 || n(E()) > 4)
						throw new ServerResponse(593, "Invalid ECI. When IndustryType is Direct Marketing valid ECI values are 1, 2, 3, or 4.");
				}	
			}

			// An MIT transaction id needs a POS environment code or a reason code, and card types
			// 4, 5, 6 and 9 need the environment code specifically.
			if (q(Wg()) > 0)
			{
				if (q(Wh()) <= 0 && !(q(Wa()) > 0))
					throw new ServerResponse(593, "For MIT transactions you must specify either the POSEnvironmentCode OR MessageReasonCode.");
				
				// for Discover/Diners/JCB/CUP
				if (q(Wh()) <= 0 && (nCardType == 4 || nCardType == 5 || nCardType == 6 || nCardType == 9))
					throw new ServerResponse(593, "For Discover/Diners/JCB/CUP MIT transactions you must specify POSEnvironmentCode.");

			}
			return 0;
		}

		public virtual int uK(Message oMsg)
		{
			return w(oMsg, false);
		}

		/// <summary>
		/// Sends oMsg and parses the reply. iStatus selects Qo (batch layout) over Sm. The ordering
		/// matters: checks, header lines, request copy, optional DebugNoPost return, logging, the
		/// post, then the reply load in finally.
		/// </summary>
		public int w(Message oMsg, bool iStatus)
		{
			Se();
			
			// Stateless mode on, header-record mode off; n writes these into the header lines.
			n(true, false);
			qJ("1.0");
			
			// Captures the type while d is set, so a later type-4 call can choose code "38" or
			// "39" in Fi.
			if (d)
				drz = WC();

			fRequest.Y(oMsg);

			if (dpy)
				return 0;
			else
			{
				Fh(false);
				FX(oMsg);
				if (dqa) Fr(oMsg);
				else R(oMsg.F(), oMsg.i());
				
				// The lock on bga covers the post so two instances sharing that object cannot send
				// at once.
				lock(bga)
				{
					try
					{
						DK(Wk());
					}
					catch (ServerResponse ex_sr)
					{
						// When reply text exists, the rethrown error keeps the original code and
						// appends the reply body and the reply headers from Wt().
						if (QR().Length > 0)
						{
							throw new ServerResponse(ex_sr.u(), ex_sr.F() + " - " + QR() + "\n\nResponse Headers:\n" + Wt());
						}
						else
						{
							
							throw new ServerResponse((Exception) ex_sr);
						}
					}
					finally
					{
						// Runs even when the post fails, so dpq always holds whatever reply text
						// came back and the logging hook sees it before the exception leaves.
						i(false, false);
						dpq.V(QR());
						if (dqa) A(dpq.F(), dpq.i());
						else E(dpq.F(), dpq.i());
					}
				}
				if (iStatus)
					return Qo();
				else
					return Sm();
			}
		}

		/// <summary>
		/// ETX marker; a token starting with it ends parsing in Sm and Qo.
		/// </summary>
		public static char doc = '\u0003';
		
		/// <summary>
		/// Writes the HTTP-style authentication lines, each ending in CR LF. DirectModeOn forces
		/// header-record mode off, so n(true, true) still sends "Header-Record: false". The
		/// returned count stays 0.
		/// </summary>
		protected internal int n(bool DirectModeOn, bool bHeaderRecordMode)
		{
			int nBytes = 0;
			base.h();
			
			Message oMsg = new Message();
			
			if (DirectModeOn)
				bHeaderRecordMode = false;
			
			string slBatchMode = DirectModeOn ? "true\r\n" : "false\r\n";
			string slHeaderRecordMode = bHeaderRecordMode ? "true\r\n" : "false\r\n";
			
			oMsg.x("Auth-MID: ");
			oMsg.x(V());
			oMsg.x("\r\n");
			oMsg.x("Auth-TID: ");
			oMsg.F(WR(), 3);
			oMsg.x("\r\n");
			oMsg.x("Auth-User: ");
			oMsg.x(WX());
			oMsg.x("\r\n");
			oMsg.x("Auth-Password: ");
			oMsg.x(g());
			oMsg.x("\r\n");
			oMsg.x("Stateless-Transaction: ");
			oMsg.x(slBatchMode);
			
			oMsg.x("Header-Record: ");
			oMsg.x(slHeaderRecordMode);
			
			qL(oMsg.u());

			ha("UTF197/TCS");

			return nBytes;
		}

		/// <summary>
		/// Header segment: STX, a "K." or "L." settlement prefix, a fixed six-character constant,
		/// then the merchant id (4), merchant number (12) and terminal number (3).
		/// </summary>
		public int uV(Message oMsg)
		{
			oMsg.E(2);
			oMsg.x(m_nSettlementMode == 1 ? "K." : "L.");
			oMsg.x("A02000");
			oMsg.F(k(), 4);
			oMsg.F(V(), 12);
			oMsg.F(WR(), 3);
			oMsg.w('1');

			// dom is written zero-padded to 6; bX caps it at 2400 before it gets here.
			oMsg.m(dom.o(), 6, '0');
			
			oMsg.w('F');
			// Two-character transaction code from Fi, such as "02" for a non-debit sale.
			oMsg.u(Sr(), 2);
			
			switch(WC())
			{
					
				case 4: 
					oMsg.u(oa(), 8);
					oMsg.E(28);
					break;
					
				case 5: 
				case 6: 
				case 7: 
				case 8: 
					break;

				default:
					oMsg.E((byte) (r_bProcessPINCapability + 48));
					// An explicit EMV entry data source wins unless d is set; otherwise Wbn.lN
					// maps 4 when d is set, or dod.g(), to two characters.
					oMsg.u((drc.J() > 0 && !d) ? drc.o() : Wbn.lN(d ? 4 : dod.g()), 2);
					break;
			}
			return 0;
		}

		public virtual int Se(Message oMsg)
		{
			// When dod.n() holds, the card field is C() followed by zero-padded two-digit L() and
			// Y() in their own field; otherwise dod.p() is written as one field.
			if (dod.n())
			{
				oMsg.x(dod.C());
				oMsg.E(28);
				oMsg.C(dod.L(), 2, '0');
				oMsg.C(dod.Y(), 2, '0');
				oMsg.E(28);
			}
			else
			{
				oMsg.x(dod.p());
				oMsg.E(28);
			}
			return 0;
		}

		/// <summary>
		/// Amount field followed by a fixed eight-zero field.
		/// </summary>
		public virtual int Sl(Message oMsg)
		{
			oMsg.x(WQ());
			oMsg.E(28);
			
			oMsg.x("00000000");
			oMsg.E(28);
			
			return 0;
		}

		public int uZ(Message oMsg)
		{
			int nType = drx.w(dod);
			
			if (d)
				return 0;
			
			if (Sl() || dpz && q(dqz.o()) > 0)
			{
				// Equal J() values pass, so offline PIN debit with neither PIN nor KSN set also
				// passes, and its empty field still comes before dog's value.
				if (fDebitPIN.J() == fDebitKSN.J())
				{
					oMsg.x(T());
					oMsg.x(L());
				}
				else
					throw new ServerResponse(593, "PIN and KSN must both be 16 characters in length.");
				oMsg.E(28);
				oMsg.x(Q());
			}
			else
			{
				if (u() == 4) 
				{
					if (dot)
						throw new ServerResponse(593, "Healthcare is not supported for the Hotel/Lodging IndustryType.");
					
					// Hotel details are written only for card types 1, 2, 3, 4 and 6; other card
					// types get just the two separators.
					switch(nType)
					{
						case 1:
						case 2:
						case 3:
						case 4:
						case 6:
							if (dos == null)
								throw new ServerResponse(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");
							oMsg.w('H');
							oMsg.w(Wy() ? 'Y' : 'N');
							oMsg.C(Wu(),2,'0');
							break;
					}
				}
				else if (dot)
				{
					if (u() == 3)
						throw new ServerResponse(593, "Healthcare is not supported for the Restaurant IndustryType.");
					
					oMsg.w('M');
				}
				oMsg.E(28);
				oMsg.E(28);
			}
			return 0;
		}

		/// <summary>
		/// Industry-specific segment, skipped for debit and when d is set. Each case starts with a
		/// three-digit constant; the default returns 508, which Sj does not check.
		/// </summary>
		public virtual int Sq(Message oMsg)
		{
			if (Sl() || dpz && q(dqz.o()) > 0)
				return 0;
			else if (d)
				return 0;
			
			switch (u())
			{
				
				case 0: 
					oMsg.x("004");
					oMsg.m(M(), 6, '0');
					oMsg.x("00000000000000000000");
					break;
				
				case 1: 
					oMsg.x("007");
					oMsg.F(M(), 9, ' ');
					oMsg.F(E(), 1, ' ');
					break;
				
				case 2: 
					oMsg.x("013");
					oMsg.F(M(), 16, ' ');
					
					string sInd = "";
					
					// A missing ECI or one beginning with a space is sent as two spaces; otherwise
					// the stored value is zero-padded to 2.
					if (fECI.J() == 0 || fECI.qt(0) == ' ')
						sInd = "  ";
					else
						sInd = fECI.o();
					
					oMsg.m(sInd, 2, '0');
					oMsg.x(p() == 0 ? "P " : "D ");
					break;
                
                case 4:
                    if (dos == null)
                        throw new ServerResponse(593, "The Hotel property cannot be null when the IndustryType is set to Hotel/Lodging.");

                    oMsg.x("003");
                    oMsg.m(M(), 6, '0');
                    oMsg.C(Wp(), 2, '0');
                    oMsg.u(WE(), 6);
                    oMsg.u(WF(), 6);
                    oMsg.C(WV(), 1, '0');
                    oMsg.F(WM(), 6, '0');

                    // Runs before WN() reads the same dos.u() value, so an empty amount is sent as
                    // "0.00" zero-padded to 8.
                    if (q(dos.u()) == 0)
                        dos.o("0.00");

                    oMsg.m(WN(), 8, '0');
                    break;
				
				case 3: 
					// "" or "0" becomes "0.00". After that a value without a '.' is rejected, so
					// "5" fails and "5.00" passes.
					if (fGratuityAmount.J() == 0 || fGratuityAmount.x("0"))
						bt("0.00");
					
					if (fGratuityAmount.qp('.') == - 1)
						throw new ServerResponse(593, "Gratuity must be formatted as a dollar amount with an explicit decimal point for Restaurant transactions. Use \"0.00\" if you do not wish to add a tip.");
					oMsg.x("002");
					oMsg.F(M(), 6, ' ');
					oMsg.x("02");
					oMsg.m(F(), 8, '0');
					oMsg.m(WW(), 8, '0');
					break;
				
				default: 
					return 508;
				}
			return 0;
		}

		/// <summary>
		/// Type-specific segment. Debit sends nothing, types 0, 1 and 3 send empty fields, type 4
		/// sends the reference number and card, and type 2 sends the approval code between empty
		/// fields; type 9 never calls this.
		/// </summary>
		public virtual int SO(Message oMsg)
		{
			if (Sl() || dpz && q(dqz.o()) > 0)
				return (0);
			else
			{
				switch (WC())
				{
					
					case 0: 
					case 1: 
					case 3: 

						if (d)
						{
							for (int x = 0; x < 8; x++)
								oMsg.E(28);
							return(0);
						}

						oMsg.E(28);
						oMsg.E(28);
						oMsg.E(28);
						break;
					
					case 4: 
						QQ();
						
						if (d)
						{
							oMsg.u(oh(), 8);
							oMsg.E(28);
							oMsg.x(dod.p());
							oMsg.E(28);
							oMsg.x(WQ());
							
							// With d set, type 4 also carries card and amount here, then eight
							// separators in place of the segments Sj skips for type 4.
							for (int x = 0; x < 8; x++)
								oMsg.E(28);
							
							return(0);
						}
						
						oMsg.u(oh(), 8);
						oMsg.E(28);
						oMsg.x(dod.C());
						oMsg.E(28);
						break;
					
					case 2:
						oMsg.E(28);
						oMsg.u(og(),6);
						oMsg.E(28);
						oMsg.E(28);
						oMsg.E(28);
						oMsg.E(28);
						
						break;
					
					default: 
						return 508;
					}
				
				return 0;
			}
		}

		/// <summary>
		/// AVS address then zip, each ending in a separator; nothing is written for debit or when d
		/// is set.
		/// </summary>
		public int Ft(Message oMsg)
		{
			if (Sl() || dpz && q(dqz.o()) > 0)
				return 0;
			else if (d)
				return 0;
			else
			{
				oMsg.x(o());
				oMsg.E(28);
				oMsg.x(R());
				oMsg.E(28);
			}
			return 0;
		}

		/// <summary>
		/// Level2 data goes out only when t.J() is true. Debit rejects it with 593; hotel and
		/// restaurant warn through f(599) and return before writing anything.
		/// </summary>
		public int Fb(Message oMsg)
		{
			if (d)
				return 0;
			
			if (t != null)
			{
				if (t.J())
				{
					if (Sl() || dpz && q(dqz.o()) > 0)
						throw new ServerResponse(593, "You cannot send Level2 Data with Debit Card transactions.");
					if (u() == 3 || u() == 4)
					{
						f(599, "Warning: There is no interchange benefit to sending Level2 data for Hotel or Restaurant transactions. Level2 data ignored.");
						return 0;
					}
					t.w(oMsg);
				}
			}

			oMsg.E(28);

			return 0;
		}

		/// <summary>
		/// Tagged-token segments, each ending in byte 28. The card-verification and 3-D Secure
		/// tokens come first, then fixed P1, P2 and P8 segments, then optional tokens in a fixed
		/// order, with the EMV block from Fg last.
		/// </summary>
		public virtual int SN(Message oMsg)
		{
			
			QQ();
			
			int nCardType = drx.w(dod);
			
			bool OfflinePinDebit;
			if (WC() != 4)
			{
				if (dod.n())
				{
					int nDataLength = q(dod.i());
					
					// CV is sent when verification data exists or the presence indicator from
					// dod.d() is 9 or 2. The VF value with its length follows only for indicator 1
					// with data.
					if (nDataLength > 0 || dod.d() == 9 || dod.d() == 2)
					{
						oMsg.x("CV");
						oMsg.x("PI");
						oMsg.E((byte) (dod.d() + 48));

						if (nDataLength > 0 && dod.d() == 1)
						{
							oMsg.x("VF");
							oMsg.o(nDataLength);
							oMsg.x(dod.i());
						}
						oMsg.E(28);
					}

					if (((u() == 3 || u() == 4) && dqe.J() > 0))
					{
						oMsg.x("EI");
						oMsg.x(WD());
						oMsg.E(28);
					}

					if (WC() == 0 || WC() == 1)
					{
						if(l.J() > 0 || q(oj()) > 0)
						{
							// Card type 2 gets one SC token combining UCAF indicator, CAVV padded
							// to 32, cryptogram padded to 28, directory server id and protocol.
							// Other card types send the CAVV after oBase64's k() and l() steps
							// under VA, DV or AD.
							if (nCardType == 2)
							{
								oMsg.x("SC");
								oMsg.x(oC()); // UCAF Collection Indicator
								oMsg.F(l.o(), 32, ' ');
								oMsg.F(oj(), 28, ' '); // Digital Payment Cryptogram
								oMsg.x(oE()); // DirectoryServerTxnID
								oMsg.x(op()); // ProgramProtocol
								oMsg.E(28);
							}
							else 
							{
								BitPad oBase64 = new BitPad();
								oBase64.qy(l);
								oBase64.k();
								oBase64.l();
								
								if (nCardType == 1) // VISA
								{
									oMsg.x("VA");
									oMsg.x(oBase64.o());
									oMsg.E(28);
								}
								else if (nCardType == 4 || nCardType == 5 || nCardType == 6 || nCardType == 9) // Discover, Diners, JCB or CUP
								{
									oMsg.x("DV");
									oMsg.x(oBase64.o());
									oMsg.E(28);
								}
								else if(nCardType == 3) // AMEX
								{
									oMsg.x("AD");
									oMsg.x(oBase64.o());
									oMsg.x(WL());
									oMsg.E(28);
									
								}
							}
						}
						// TAVV is sent only for card type 1, using the same k() and l() steps as
						// CAVV.
						if (dor.J() > 0 && nCardType == 1)
						{
							// visa TAVV
							BitPad oBase64 = new BitPad();
							oBase64.qy(dor);
							oBase64.k();
							oBase64.l();

							oMsg.x("VF");
							oMsg.x(oBase64.o());
							oMsg.E(28);
						}
					}
				}
				else
				{
					oMsg.E(28);
				}
			}
			else
			{
				// Type 4 replaces the card-verification tokens with nine empty fields.
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
			}

			// Debit adds six more empty fields in this position.
			if (Sl() || dpz && q(dqz.o()) > 0)
			{
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
				oMsg.E(28);
			}
			// Set from EMV data alone, independent of dpz; it sets the low bit in B's first value
			// and writes "FF" when drt is 0.
			OfflinePinDebit = dqz.J() > 0;

			oMsg.x("P1");
			oMsg.x(dqn.o());
			oMsg.x(dqo.o());
			oMsg.F(dqp.o(), 20, ' ');
			oMsg.E(28);
			oMsg.x("P2");
			B(OfflinePinDebit, oMsg);

			// Zero capability values fall back to the defaults written here: "4C", no peripheral
			// byte, "76" and "08".
			oMsg.m(drs > 0 ? rm.bs(drs).ToUpper(CultureInfo.InvariantCulture) : "4C",2,'0');
			oMsg.x("40");
			
			if (drt > 0)
			{
				oMsg.m(rm.bs(drt).ToUpper(CultureInfo.InvariantCulture), 2, '0');
			}
			else
			{

				if (OfflinePinDebit)
				{
					oMsg.x("FF");
				}
			}
			
			if (dru > 0)
			{
				oMsg.m(rm.bs(dru).ToUpper(CultureInfo.InvariantCulture), 2, '0');
			}

			oMsg.x("10");
			if (P > 0)
			{
				oMsg.m(rm.bs(P).ToUpper(CultureInfo.InvariantCulture), 2, '0');
			}
			else
			{
				oMsg.x("76");
			}
			
			oMsg.m(drv > 0 ? rm.bs(drv).ToUpper(CultureInfo.InvariantCulture) : "08",2,'0');
			oMsg.E(28);
			
			// Type 4 omits P8 and the DU, CD, UT and HC tokens.
			if (WC() != 4)
			{
				oMsg.x("P8");
				oMsg.w(dqq ? '1' : '0');
				oMsg.w(dqr ? '1' : '0');
				oMsg.E(28);
			}
			
			if (dqd.J() > 0)
			{
				oMsg.x("DP");
				oMsg.x(dqd.o());
				oMsg.E(28);
			}

			if (WC() != 4)
			{
				
				if (C() != 0)
				{
					oMsg.x("DU");
					oMsg.w('0');
					oMsg.o(C() - 1);
					oMsg.E(28);
				}
				
				if (dqc.J() > 0)
				{
					oMsg.x("CD");
					oMsg.x(dqc.o());
					oMsg.E(28);
				}
				
				if (dqm.J() > 0)
				{
					oMsg.x("UT");
					oMsg.x(dqm.o());
					oMsg.E(28);
				}
				
				// Healthcare needs MedicalItemsTotal (O). Each amount goes out zero-padded to 9
				// behind its two-character code, and the optional ones are written only when set.
				if (dot)
				{
					if (O.J() == 0)
						throw new ServerResponse(593, "You must set the MedicalItemsTotal configuration setting for Healthcare transactions. (Use 0.00 for an empty amount).");
					
					oMsg.x("HC");
					oMsg.x("4S");
					oMsg.m(O.o(), 9, '0');
					
					if (m.J() > 0)
					{
						oMsg.x("4U");
						oMsg.m(m.o(), 9, '0');
					}
					if (dou.J() > 0)
					{
						oMsg.x("4V");
						oMsg.m(dou.o(), 9, '0');
					}
					if (dov.J() > 0)
					{
						oMsg.x("4W");
						oMsg.m(dov.o(), 9, '0');
					}
					if (dow.J() > 0)
					{
						oMsg.x("4X");
						oMsg.m(dow.o(), 9, '0');
					}
					oMsg.E(28);
				}
			}
			
			if (c.J() > 0)
			{
				oMsg.x("RN");
				oMsg.F(c.o(), 12, ' ');
				oMsg.E(28);
			}
			
			if (dqs.J() > 0)
			{
				oMsg.x("IS");
				oMsg.m(dqs.o(), 8, '0');
				oMsg.E(28);
			}
			
			if (q(oL()) > 0)
			{
				oMsg.x("RE");
				oMsg.x("R");
				oMsg.x(oL());
				oMsg.E(28);
			}
			
			// CF goes out for card types 2 and 8 whenever set, but for other card types only when
			// no MIT id is present.
			if (q(WS()) > 0 && (nCardType == 2 || nCardType == 8 || q(Wg()) <= 0))
			{
				oMsg.x("CF");
				oMsg.x(WS());
				oMsg.E(28);
			}

			// RequestTransactionId alone is enough to send MT for Visa or UPI, which then uses
			// zero and blank fillers. The Discover group needs an MIT id.
			if (q(Wg()) > 0 || q(Wa()) > 0 || q(Wh()) > 0 || U)
			{
				// network transaction identifier
				switch (nCardType)
				{
					case 1: // Visa
					case 7: // UPI
						oMsg.x("MT");
						oMsg.x(q(Wg()) > 0 ? Wg() : "000000000000000");
						oMsg.x(q(Wa()) > 0 ? Wa() : "0000");
						oMsg.x(q(WS()) > 0 ? WS() : " ");
						oMsg.x("000000000000");
						oMsg.x(" ");
						oMsg.x(q(Wh()) > 0 ? Wh() : " ");
						oMsg.x(" ");
						oMsg.x(U ? "Y" : " ");
						oMsg.E(28);
						break;
					
					case 4: // Discover
					case 5: // DinersClub
					case 6: // JCB
					case 9: // CUP
						if (q(Wg()) > 0)
						{
							oMsg.x("MT");
							oMsg.x(Wg());
							oMsg.x("0000");
							oMsg.x(" ");
							oMsg.x("000000000000");
							oMsg.x(" ");
							oMsg.x(q(Wh()) > 0 ? Wh() : " ");
							oMsg.x(" ");
							oMsg.x(" ");
							oMsg.E(28);
						}
						break;
					default :
						break;
				}
			}

			//The following block relates to split shipment.
			if (m_nSettlementMode == 0) //check only if settlement mode is 'Host' Capture.
			{
				
				//If Split Shipment is true, then send split shipment amount and sequence
				if (dqj && q(Wb()) > 0 && q(WZ()) > 0)
				{
					// Both counts are zero-padded to 2, so total "3" and sequence "1" are sent as
					// "0301".
					oMsg.x("U2");
					oMsg.m(Wb(), 2, '0');
					oMsg.m(WZ(), 2, '0');
					oMsg.E(28);
				}
			}
			
			// RP goes out only for sales (type 1) without EMV data, entry types 5 or 6 and card
			// types 2 or 8.
			if (q(oT()) > 0 && q(dqz.o()) == 0 && 
			    (WC() == 1 &&  (dod.g() == 5 || dod.g() == 6) && (nCardType == 2 || nCardType == 8)))
			{
				oMsg.x("RP");
				oMsg.x(oT());
				oMsg.E(28);
			}
			if (d)
			{
				// Local time, formatted month, day, four-digit year, then hours, minutes and
				// seconds.
				String sDate = System.DateTime.Now.ToString("MMddyyyyHHmmss");
				oMsg.x("DT");
				oMsg.x(sDate);
				oMsg.E(28);
			}
			Fg(oMsg);
			return 0;
		}

		public int Fu(Message oMsg)
		{
			oMsg.E(3);
			return 0;
		}

		/// <summary>
		/// Clears every response field, including the batch lists and the prepaid and EMV-download
		/// flags.
		/// </summary>
		public virtual void  SI()
		{
			dpq.h();
			dpd.N();
			doz.N();
			dox.N();
			dpa.N();
			dpj.N();
			dpk.N();
			dpl.N();
			dpe.N();
			dpf.N();
			doy.N();
			dpi.N();
			dpc.N();
			dpb.N();
			drj.N();
			dpo.N();
			fResponseBatchOpen.N();
			fResponseBatchClose.N();
			dpt.N();
			fResponseBatchNetAmount.N();
			fResponseAllAuthCount.e();
			fResponseAllAuthAmount.e();
			fResponseAllAuthCurrencyCode.e();
			dph.N();
			dpg.N();
			drk.N();
			drl.N();
			drm.N();
			drn.N();
			dro.N();
			drq = false;
			dpp = false;
		}

		/// <summary>
		/// Parses a single-transaction reply: fixed positions via FF, then the text after the first
		/// separator split on bytes 28 and 29. The first token fills dph and the second the
		/// approval details; delimiter parsing is then switched on with ETX added, and every
		/// remaining token goes to SI(string).
		/// </summary>
		protected internal virtual int Sm()
		{
			int nCardType = drx.w(dod);
			
			FieldList oFL = new FieldList();
			oFL.V(dpq.u());
			FF(oFL);
			
			int nIdx = oFL.u((byte) 28);
			
			// Drops everything up to and including the first byte 28, which is the fixed part FF
			// already read.
			oFL.Ql(nIdx + 1);
			
			JL oJL_RA = new JL();
			byte[] anDelimsRA = {(byte) 28, (byte) 29};
			
			oJL_RA.g(oFL.u(), oFL.i(), anDelimsRA);
			oJL_RA.F(false);
			
			string sTokens = oJL_RA.F();
			
			if (sTokens.Length > 0 && sTokens[0] == doc)
				return 0;

			dph.k(sTokens);
			
			// For card types 2 and 8 dpf comes from position 10 of the first token, for 1 and 7
			// from position 16. A shorter token leaves dpf as SI() left it.
			switch(nCardType)
			{
				
				case 2: 
				case 8: 
					if (q(sTokens) >= 10)
					{
						dpf.a(sTokens, 10);
						dpf.qm(1);
					}
					break;
				case 1:
				case 7: 
					if (q(sTokens) >= 16)
					{
						dpf.a(sTokens, 16);
						dpf.qm(1);
					}
					break;
			}
			
			sTokens = oJL_RA.F();
			
			if (sTokens.Length > 0 && sTokens[0] == doc)
				return 0;
			
			// A token of at least 3 fills dpi from position 2 and doy from 3. At 4 or more dpg
			// takes the whole token, is passed to qm(3), and a J() over 9 goes to qj(9).
			if (q(sTokens) >= 3)
			{
				dpi.a(sTokens, 2);
				doy.a(sTokens, 3);
				doy.qm(2);
				
				if (q(sTokens) >= 4)
				{
					dpg.k(sTokens);
					dpg.qm(3);
					
					if (dpg.J() > 9)
						dpg.qj(9);
				}
			}
			
			oJL_RA.F(true);
			byte[] anDelimsFD = {(byte) 28, (byte) 29, (byte) 3};
			
			while (oJL_RA.u())
			{
				SI(oJL_RA.C(anDelimsFD));
			}
			
			return 0;
		}

		/// <summary>
		/// The fixed-position fields of a reply. The offsets chain: 3 plus 6 gives 9, 9 plus 6
		/// gives 15, 15 plus 8 gives 23, 23 plus 6 gives 29, and 29 plus 32 gives 61.
		/// </summary>
		public int FF(FieldList oPacker)
		{
			dpd.a(oPacker.Z(1), 1);
			doz.a(oPacker.Z(2), 1);
			dox.a(oPacker.Z(3), 6);
			dpa.a(oPacker.Z(9), 6);
			dpj.a(oPacker.Z(15), 8);
			dpk.a(oPacker.Z(23), 6);
			dpl.a(oPacker.Z(29), 32);
			dpb.a(oPacker.Z(61), 2);
			return 0;
		}

		/// <summary>
		/// Dispatches one reply token by its prefix; unknown prefixes and null or empty input
		/// return 0. CVVR is tested before AC because its value starts at position 4.
		/// </summary>
		public virtual int SI(string pData)
		{
			if (pData == null || pData.Length == 0)
				return 0;
			BitPad oBit = new BitPad();
			oBit.k(pData);
			if (oBit.A("CVVR"))
				return dpe.a(oBit.qc(4), 1);

			else if (oBit.A("AC"))
				return dpe.a(oBit.qc(2), 1);
			else if (oBit.A("VB"))
				return drj.k(oBit.qc(2));

			else if (oBit.A("ER"))
			{
				BitPad oError = new BitPad();
				oError.k("Error in token data: ");
				oError.p(oBit.qc(2));
				f(545, oError.o());
				return 0;
			}
			else if (oBit.A("Q8"))
			{
                // Q8 carries the partial-auth code at 2, the prepaid flag at 4 (Y or y) and, from
                // 5, the amount that RN() and QW read.
                if (oBit.J() > 2)
                    drp.a(oBit.qc(2), 2);

				if (oBit.J() > 3)
					drq = ((oBit.qt(4) == 'Y' || oBit.qt(4) == 'y') ? true : false);
                if (oBit.J() > 4)
                {
                    drk.k(oBit.qc(5));
                }
			}
			else if (oBit.A("B6"))
			{
				drm.a(oBit.qc(2), 3);
				drl.k(oBit.qc(5));
			}
			else if (oBit.A("B7"))
			{
				dro.a(oBit.qc(2), 3);
				drn.k(oBit.qc(5));
			}
			else if (oBit.A("AT") || oBit.A("MU"))
			{
				dpf.a(oBit.qc(2), 15);
			}
			else if (oBit.A("VC"))
			{
				return dpc.a(oBit.qc(2), 2);
			}
			else if (oBit.A("RN"))
			{
				// dpm is written for every RN token. In SettlementMode 1 dpj is also overwritten,
				// and RQ() then feeds it into the next type-4 call.
				if (m_nSettlementMode == 1)
				{
					dpj.k(oBit.qc(2)); // store only if settlement mode is 1.
				}
				return dpm.k(oBit.qc(2));
			}
			else if (oBit.A("CR"))
			{
				return dpn.a(oBit.qc(2), 1);
			}
			else if (oBit.A("EM"))
			{
				return dpo.k(oBit.qc(5));
			}
			else if (oBit.A("DL"))
			{
                BitPad DLResponse = new BitPad();
                DLResponse.a(oBit.qc(2), 1);
                // A single-character value of 5 at position 2 sets the EMV download indicator; any
                // other value clears it.
                if (DLResponse.C() == 5)
                {
                    dpp = true;
                }
                else
                {
                    dpp = false;
                }
				return 0;
			}
			else if (oBit.A("DA"))
			{
				drd.a(oBit.qc(2), 6);
				dre.a(oBit.qc(8), 6);
				drf.a(oBit.qc(14), 2);
				drg.a(oBit.qc(16), 1);
				drh.a(oBit.qc(17), 2);
				dri.k(oBit.qc(21));
			}
			return 0;
		}

		/// <summary>
		/// Parses a batch reply. FF reads the fixed part, the first token holds open, close, count
		/// and net amount, up to four further tokens hold authorization summaries, and any
		/// remaining tokens go to SI(string).
		/// </summary>
		protected internal int Qo()
		{
			int nIdx;
			FieldList oFL = new FieldList();
			JL oJL = new JL();
			string sTokens = "";
			byte[] anDelims = {(byte) 28, (byte) 29, (byte) 3};
			
			FF(dpq);
			oFL.Y(dpq);
			
			nIdx = oFL.u((byte) 28);
			
			// remove batch response headers...
			oFL.Ql(nIdx + 1);
			
			// parse bit map field out of remainder
			oJL.g(oFL.u(), oFL.i(), anDelims);
			
			// turn off delimiter parsing...
			oJL.F(false);
			
			// retrieve batch open, close, trans count, and net amount tokens...
			sTokens = oJL.F();
			
			// reset type by length...
			oFL.V(sTokens);
			
			// A token starting with ETX means the reply ends here, and the batch fields stay
			// cleared.
			if (oFL.Qx(0) == doc)
				return 0;
			
			// parse out batch open, close, trans count, and net amount...
			if (oFL.i() > 28)
			{
				// The offsets chain: 2 plus 10 gives 12, 12 plus 10 gives 22, and 22 plus 6 gives
				// 28, where the net amount starts; a token whose i() is 28 or less cannot reach
				// it.
				fResponseBatchOpen.a(oFL.Z(2), 10);
				fResponseBatchClose.a(oFL.Z(12), 10);
				dpt.a(oFL.Z(22), 6);
				fResponseBatchNetAmount.k(oFL.Z(28));
			}
			else
			{
				f(519, "Unable to parse Batch Open, Close, TransCount, and NetAmount in response.");
			}
			
			// parse remainder of tokens...
			sTokens = oJL.F();
			
			if (q(sTokens) > 0 && sTokens[0] == doc)
				return 0;
			
			fResponseAllAuthCount.e();
			fResponseAllAuthAmount.e();
			fResponseAllAuthCurrencyCode.e();
			
			int nAuthCounter = 0;
			
			// Stops after four summary tokens. Only those with i() above 9 are kept, with count,
			// amount and currency read from positions 0, 3 and 9.
			while (oJL.u() && nAuthCounter < 4)
			{
				oFL.V(oJL.F());
				++nAuthCounter;
				
				if (oFL.i() > 9)
				{
					fResponseAllAuthCount.F(oFL.u(), 3);
					fResponseAllAuthAmount.F(oFL.Z(3), 6);
					fResponseAllAuthCurrencyCode.F(oFL.Z(9), 11);
				}
			}
			oJL.F(true);

			while (oJL.u())
			{
				SI(oJL.C(anDelims));
			}
			
			return 0;
		}

		protected internal void Fh(bool iStatus)
		{
			Uf(iStatus);
		}

		protected internal void FX(FieldList oFL)
		{
			hw(oFL.F());
		}

		/// <summary>
		/// nLen is not used; the whole string goes through rm.bv.
		/// </summary>
		protected internal void p(string pData, int nLen)
		{
			hw(rm.bv(pData));
		}

		protected internal string QR()
		{
			return rm.bc(base.Wy());
		}
		
		public virtual string Sr()
		{
			return Fi(WC());
		}

		/// <summary>
		/// Fixed code table: types 0 to 3 have separate debit codes, type 0 debit splits on whether
		/// dog is set, type 4 picks "38" or "39" from drz only when d is set, and unknown types
		/// return two spaces.
		/// </summary>
		protected internal string Fi(int TransactionType)
		{
			switch(TransactionType)
			{
				
				case 0: 
					// preauthorization;
					if (d)
						return "32";
					else if (Sl() || dpz && q(dqz.o()) > 0)
					{
						if (q(Q()) == 0)
							return "21";
						
						else
							return "22";
					}
					else
						return "01";
				
				case 1: 
					// retailsale;
					if (Sl() || dpz && q(dqz.o()) > 0)
						return "25";
                    else
					    return "02";
				
				case 2: 
					// postauthorization;
					if (Sl() || dpz && q(dqz.o()) > 0)
						return "26";
					else
						return "03";
				
				case 3: 
					// creditvoucher;
					if (d)
						return "33";
					else if (Sl() || dpz && q(dqz.o()) > 0)
						return "24";
					else
						return "06";
				case 9:
					return "16";
				
				case 4: 
					if (d && drz==0)
						return "38";
					else if (d && drz==3)
						return "39";
					else return "41";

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
		/// Either buffer being non-empty counts as PIN debit, which is why uZ then demands that
		/// their J() values match.
		/// </summary>
		public virtual bool Sl()
		{
			return fDebitPIN.J() > 0 || fDebitKSN.J() > 0;
		}

		/// <summary>
		/// dod starts non-null, but SH(Wby) can replace it with any value, so builders call this
		/// before reading the card.
		/// </summary>
		protected internal int QQ()
		{
			if (dod == null)
				throw new ServerResponse(511, "You must set the Card property before attempting this transaction.");
			return 0;
		}
		
		/// <summary>
		/// EMV block. Online PIN and KSN (each exactly 16) go out only for non-debit, non-type-4
		/// transactions with both set. The EMV data is then sent without four tags, with a
		/// three-digit length capped at 510, so 600 characters are sent as "510" plus the first
		/// 510.
		/// </summary>
		protected internal void Fg(Message oMsg)
		{
			if(dqz.J() > 0)
			{
				if (!(Sl() || K == 4) && dra.J()>0 && drb.J()>0) 						
				{
					
					if (dpz) throw new ServerResponse(593, "Offline PIN Debit transactions cannot have EMV Online PIN and KSN values.");

					if(!(dra.J()==16)){
						throw new ServerResponse(501, "PIN must be exactly 16 characters in length.");
					}
					if(!(drb.J()==16)){
						throw new ServerResponse(501, "KSN must be exactly 16 characters in length.");
					}

					oMsg.x("TP");
					oMsg.h(dra.o(),16);
					oMsg.E(28);

					oMsg.x("TQ");
					oMsg.h(drb.o(),16);
					oMsg.E(28);
				}
				
				PosKey oPK = new PosKey();
				BitPad oBit = new BitPad();

				oPK.F(dqz.o());
				o(oPK.M("9F41"),oBit);
				string sAI = oPK.M("9F06") == "" ? oPK.M("84") : oPK.M("9F06");
				string sKsn = oBit.o();
				string sCSN = oPK.M("5F34");
				
				if (q(sAI) > 0)
				{
					oMsg.x("AI");
					oMsg.x(sAI); // ApplicationIDTerminal(EMV)   
					oMsg.E(28);
				}

				StringList oRemoveFields = new StringList();
				oRemoveFields.J("5F24"); // Date of expiry
				oRemoveFields.J("5F34"); // Card sequence number
				oRemoveFields.J("5A"); // Card number
				oRemoveFields.J("57"); // Track 2 equivalent data
				
				dqz.k(oPK.B(oRemoveFields));		
				
				oMsg.x("EM");
				
				// The cap applies to the tag-stripped data stored at the line above, not to the
				// original input.
				int nLen = dqz.J() > 510 ? 510 : dqz.J();
				
				oMsg.C(nLen, 3, '0');
				oMsg.u(dqz.o(),nLen);
				
				oMsg.E(28);

				if (q(sCSN) > 0)
				{
					oMsg.x("PS"); // ISOCardSequenceNumber 
					oMsg.h(sCSN ,2);  
					oMsg.E(28);
				}

				if (q(sKsn) > 0)
				{
					oMsg.x("TS");
					oMsg.m(sKsn,6,'0');  
					oMsg.E(28);
				}
			}
		}
		
		/// <summary>
		/// True for bytes below 32 or above 126, which A and Fr show bracketed instead of as raw
		/// bytes.
		/// </summary>
		public bool FD(byte nByte)
		{
			if (nByte < 32 || nByte > 126)
				return true;
			else
				return false;
		}

		protected internal static void C(int nVal, FieldList oFL)
		{
			oFL.x(rm.bs(nVal).ToUpper(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Writes three capability values for P2. The first is 6, or 7 when drt is nonzero or EMV
		/// data exists; the second is 2, or 10 when dru is nonzero; the third is always 10. A 0 and
		/// twelve zero characters follow.
		/// </summary>
		protected internal void B(bool OfflinePinDebit, FieldList oFL)
		{
			int nVal = 0;
			
			nVal |= 4;
			nVal |= 2; 
			if (drt > 0 | OfflinePinDebit)
			{
				nVal |= 1;
			}
			
			C(nVal, oFL);
			
			nVal = 0;
			
			if (dru > 0)
			{
				nVal |= 8;
			}
			nVal |= 2;
			
			C(nVal, oFL);
			nVal = 0;
			nVal |= 8;
			
			nVal |= 2;
			
			C(nVal, oFL);
			
			oFL.o(0);
			oFL.x("000000000000");
		}

		/// <summary>
		/// q results up to 6 are stored whole. Longer values go through rm.p with an offset of
		/// length minus six and are stored with width 6; a 10-character value uses offset 4.
		/// </summary>
		private void o(string sTagValue, BitPad oParserBin)
		{
			int nTagValueLength = q(sTagValue);
			if (!(nTagValueLength > 6))
				oParserBin.k(sTagValue);
			else
				oParserBin.a(rm.p(sTagValue, (nTagValueLength - 6)), 6);
		}
		
		/// <summary>
		/// Reply-side logging. ENQ and NAK are named here but not in Fr, and other non-printable
		/// bytes go through oTranslator.o between brackets.
		/// </summary>
		public int A(byte[] pData, int nLen)
		{
			FieldList oFL = new FieldList();
			oFL.k(pData, nLen);
			FieldList oTranslator = new FieldList();
			
			for (int x = 0; x < oFL.i(); x++)
			{
				byte b = (byte) oFL.Qx(x);
				if (FD(b))
				{
					oTranslator.w('[');
					
					switch (b)
					{
						
						case 2: 
							oTranslator.x("STX");
							break;
						case 3: 
							oTranslator.x("ETX");
							break;
						case 5: 
							oTranslator.x("ENQ");
							break;
						case 28: 
							oTranslator.x("FS");
							break;
						case 29: 
							oTranslator.x("GS");
							break;
						case 6: 
							oTranslator.x("ACK");
							break;
						case 21: 
							oTranslator.x("NAK");
							break;
						
						default: 
							oTranslator.o(b);
							break;
						}
					oTranslator.w(']');
				}
				else
					oTranslator.E(b);
			}
			
			E(oTranslator.F(), oTranslator.i());
			
			return 0;
		}
		
		/// <summary>
		/// Request-side counterpart of A. Its output goes to R, and from there to the SG hook.
		/// </summary>
		public int Fr(Message oMsg)
		{
			FieldList oTranslator = new FieldList();
			for (int nLen = 0; nLen < oMsg.i(); nLen++)
			{
				byte b = (byte) oMsg.Qx(nLen);
				if (FD(b))
				{
					oTranslator.w('[');
					
					switch (b)
					{
						
						case 2: 
							oTranslator.x("STX");
							break;
						case 3: 
							oTranslator.x("ETX");
							break;
						case 28: 
							oTranslator.x("FS");
							break;
						case 29: 
							oTranslator.x("GS");
							break;
						case 6: 
							oTranslator.x("ACK");
							break;
						
						default: 
							oTranslator.o(b);
							break;
						}
					oTranslator.w(']');
				}
				else
					oTranslator.E(b);
			}
			
			R(oTranslator.F(), oTranslator.i());
			
			return 0;
		}
	}
}
