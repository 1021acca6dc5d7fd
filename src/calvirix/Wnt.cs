/*
 * Wnt holds the settings of one card authorization request, checks them in its setters, writes
 * them into a control-character framed request in dtc, and reads the fixed-layout reply in duq
 * back into response pads. In the blocking path, cv clears old response values with Sa and builds
 * the message with cW. cW picks a two-character code and calls Eb, which starts from the header
 * that En and k write; x then sends dtc and cK parses the reply. When dud is set, cv calls oJ
 * instead: oJ queues a Wnr holding the transaction number, a deadline and a detail aggregate from
 * ct in duf, and DoEvents later drives oH to cut incoming frames and oI to expire late entries. z
 * restores all defaults, op resets per-transaction fields after each queued send, and j maps named
 * properties onto the getters and setters. The buffers dtc and duq, the scratch list duk and the
 * busy flag dus are shared by these methods; cv, og, oL and oy throw 143 while dus is set.
 */
namespace calvirix
{
	using System;
	
	/// <summary>
	/// Nearly every request value lives in its own BitPad. Public getters read a pad with o(), and
	/// setters store into it through k, B or O, often after a length or value check. The response
	/// pads (the h* and r* groups, hb, hw, hx and hK among them) are filled by cK and emptied by
	/// Sa, so they describe the last parsed reply only.
	/// </summary>
	internal class Wnt : Wnm
	{
		/// <summary>
		/// Set by E, which accepts 0 to 3. For bg() 5, Eb turns 1, 2 and 3 into the letters D, B
		/// and S and sends a space for 0.
		/// </summary>
		private int dtd;
		/// <summary>
		/// Set by o(int) within 1 to 99. Eb writes it in a 2-wide field after the market marker
		/// when bg() is 5 or 6.
		/// </summary>
		private int dte;
		/// <summary>
		/// Transaction type, set through bg(int). cW maps it to the request code and throws 508
		/// outside 0 to 9. ct maps it to the aggregate code and throws for 4, 5, 8 and 9.
		/// </summary>
		public int H;
		/// <summary>
		/// Set by bs(int) to 0, 1 or 2 and passed to the aggregate through vT.
		/// </summary>
		public int a;
		/// <summary>
		/// When true and the card type from Ej is 1, 7 or 2, Eb opens the group list with group
		/// 001. z and op set it back to true.
		/// </summary>
		private bool dtq;
		/// <summary>
		/// Filled from reply group 001: B, D, R and S give 1 to 4, and anything else gives 0. It is
		/// read through MH and copied into the WnL built by F.
		/// </summary>
		private int dtr;
		/// <summary>
		/// Partial authorization flag set by bT. Together with card type 4 it lets Eb send a
		/// cash-over entry in group 022, and it decides the letter EE returns.
		/// </summary>
		private bool dts;
		private bool dtt;
		/// <summary>
		/// Set by bX. When true, Eb writes the dtf identifier in the MIT slot for card types 1, 7,
		/// 4, 5, 6 and 9.
		/// </summary>
		private bool dtu;
		/// <summary>
		/// Read through By. k writes 4 as the second header byte when ad is true and this flag is
		/// false.
		/// </summary>
		private bool dty;
		/// <summary>
		/// Set by oA(bool). When true, cW switches to the 5B/6B or 56/66 codes, Eb writes " B00" as
		/// market data for card types 1 and 7, and ct and Eb add the BAI key and group 073.
		/// </summary>
		private bool dtz;
		private bool dua;
		private bool c;
		/// <summary>
		/// Read through BJ. When set and the card was not entered manually, Eb leaves the AVS field
		/// empty. For card types 3 and 4 it also adds group 029 with the zip and address and
		/// requests group 048.
		/// </summary>
		private bool dub;
		/// <summary>
		/// When set with br() 0 and no token in CP, Eb requests group 053.
		/// </summary>
		protected internal bool duc;
		/// <summary>
		/// Interleaved mode. cv then queues through oJ, DoEvents polls for replies, k writes 4 as
		/// the second header byte, and ct can rebuild an aggregate from a pending entry.
		/// </summary>
		protected internal bool dud;
		/// <summary>
		/// True only while oJ opens the connection under bga, so that DoEvents skips oH for that
		/// time.
		/// </summary>
		protected internal bool v;
		/// <summary>
		/// Seconds a queued request may wait for its reply. oJ multiplies it by 1000 to set the Wnr
		/// deadline; z sets 60.
		/// </summary>
		protected internal int u;
		/// <summary>
		/// Upper bound on duf.Count, checked by oJ before each queued send; z sets 10.
		/// </summary>
		protected internal int due;
		/// <summary>
		/// Requests sent in interleaved mode and not yet answered: oJ increments it, oH decrements
		/// it per parsed frame, and z resets it to 0.
		/// </summary>
		protected internal int X;
		/// <summary>
		/// op clears it for industry code D and sets it otherwise. When set, it suppresses group
		/// 024 for card types 2 and 8, and it suppresses the 007 group for card types 1 and 7
		/// unless a BH value is present.
		/// </summary>
		private bool dul;
		/// <summary>
		/// Set by jd when a token requestor id is stored. Eb sends that id in group 062 and then
		/// clears the flag, so the id goes out with one request only.
		/// </summary>
		private bool dum;
		/// <summary>
		/// Gate for group 072 in Eb; z sets it to true.
		/// </summary>
		private bool dun;
		/// <summary>
		/// Card data. dtb.g() is checked as the entry data source, n() tells manual entry, p()
		/// holds track data and C() the card number. Ej, k, Eb and ct all read it.
		/// </summary>
		protected internal Wby dtb = new Wby();
		/// <summary>
		/// The request being built. k clears it, and every builder appends to it.
		/// </summary>
		public FieldList dtc = new FieldList();
		/// <summary>
		/// From dtf to e: the MIT id and the incremental set (id, date, time, approval code,
		/// retrieval number, cumulative amount, original amount and its account type). Eb switches
		/// to incremental layout only when the id, date, time, approval code and retrieval number
		/// are all present.
		/// </summary>
		protected internal BitPad dtf = new BitPad();
		protected internal BitPad C = new BitPad();
		protected internal BitPad m = new BitPad();
		protected internal BitPad dtg = new BitPad();
		protected internal BitPad r = new BitPad();
		protected internal BitPad dth = new BitPad();
		protected internal BitPad dti = new BitPad();
		protected internal BitPad dtj = new BitPad();
		protected internal BitPad e = new BitPad();
		/// <summary>
		/// P holds the customer address and dtk the zip, which R stores without the characters it
		/// strips. Eb sends both as AVS data or in group 029.
		/// </summary>
		public BitPad P = new BitPad();
		public BitPad dtk = new BitPad();
		public BitPad dtl = new BitPad();
		public BitPad dtm = new BitPad();
		public BitPad dtD = new BitPad();
		public BitPad dtn = new BitPad();
		public BitPad Q = new BitPad();
		public BitPad U = new BitPad();
		public BitPad dtB = new BitPad();
		public BitPad dto = new BitPad();
		public BitPad dtp = new BitPad();
		private BitPad K = new BitPad();
		private BitPad V = new BitPad();
		private BitPad dtv = new BitPad();
		private BitPad S = new BitPad();
		private BitPad dtw = new BitPad();
		private BitPad dtx = new BitPad();
		private BitPad CF = new BitPad();
		private BitPad CC = new BitPad();
		private BitPad Cm = new BitPad();
		private BitPad Ch = new BitPad();
		private BitPad Cr = new BitPad();
		private BitPad CL = new BitPad();
		private BitPad Cn = new BitPad();
		private BitPad CT = new BitPad();
		private BitPad Ce = new BitPad();
		protected internal BitPad CP = new BitPad();
		protected internal BitPad CI = new BitPad();
		protected internal BitPad CJ = new BitPad();
		protected internal BitPad Cg = new BitPad();
		protected internal BitPad CD = new BitPad();
		protected internal BitPad CY = new BitPad();
		protected internal BitPad CQ = new BitPad();
		protected internal BitPad CU = new BitPad();
		protected internal BitPad Cb = new BitPad();
		protected internal BitPad Cw = new BitPad();
		protected internal BitPad Cx = new BitPad();
		protected internal BitPad CK = new BitPad();
		protected internal BitPad CV = new BitPad();
		protected internal BitPad Co = new BitPad();
		protected internal BitPad CS = new BitPad();
		protected internal BitPad CA = new BitPad();
		protected internal BitPad Cz = new BitPad();
		protected internal BitPad mF = new BitPad();
		protected internal BitPad mC = new BitPad();
		protected internal BitPad mm = new BitPad();
		protected internal BitPad mh = new BitPad();
		protected internal BitPad mr = new BitPad();
		protected internal BitPad mL = new BitPad();
		protected internal BitPad mn = new BitPad();
		protected internal BitPad mT = new BitPad();
		protected internal BitPad me = new BitPad();
		protected internal BitPad mP = new BitPad();
		protected internal BitPad mI = new BitPad();
		protected internal BitPad mJ = new BitPad();
		protected internal BitPad mg = new BitPad();
		protected internal BitPad mD = new BitPad();
		protected internal BitPad mY = new BitPad();
		protected internal BitPad mQ = new BitPad();
		/// <summary>
		/// Pending interleaved requests, in the order oJ queued them. EI removes entries by
		/// transaction number, and oI only tests the head.
		/// </summary>
		protected internal Wbm duf = new Wbm();
		protected internal BitPad mU = new BitPad();
		protected internal BitPad mb = new BitPad();
		protected internal BitPad mw = new BitPad();
		protected internal BitPad mx = new BitPad();
		protected internal BitPad mK = new BitPad();
		protected internal BitPad mV = new BitPad();
		/// <summary>
		/// Slot lists: dug holds 12 POS data code characters, duh 9 values, dui 13 and duj 1. z and
		/// op resize them with e() and F(n), and BB, BM, Bq and Bp throw 508 on any other size.
		/// </summary>
		private StringList dug = new StringList();
		private StringList duh = new StringList();
		private StringList dui = new StringList();
		private StringList duj = new StringList();
		/// <summary>
		/// Scratch list reused by BB, BM, Bq, Bp, ct and Eb. Each use starts with h(), so its
		/// contents last only until the next such call.
		/// </summary>
		private FieldList duk = new FieldList();
		private BitPad mo = new BitPad();
		protected internal BitPad mS = new BitPad();
		protected internal BitPad mA = new BitPad();
		private BitPad mz = new BitPad();
		/// <summary>
		/// Response pads that cK fills from fixed reply offsets: hC 4, hn 5, hT 9, hD 13, hL 14, hm
		/// 18, hP 20, hh 26, hr 32, hI 38, hF 54, he 55 and hV 67. hJ and hg follow as
		/// FS-terminated fields; the rest come from the optional groups.
		/// </summary>
		private BitPad hF = new BitPad();
		private BitPad hC = new BitPad();
		private BitPad hm = new BitPad();
		private BitPad hh = new BitPad();
		private BitPad hr = new BitPad();
		private BitPad hL = new BitPad();
		private BitPad hn = new BitPad();
		private BitPad hT = new BitPad();
		private BitPad he = new BitPad();
		private BitPad hP = new BitPad();
		private BitPad hI = new BitPad();
		private BitPad hJ = new BitPad();
		private BitPad hg = new BitPad();
		private BitPad hD = new BitPad();
		private BitPad hY = new BitPad();
		private BitPad hQ = new BitPad();
		private BitPad hU = new BitPad();
		protected internal BitPad hb = new BitPad();
		protected internal BitPad hw = new BitPad();
		protected internal BitPad hx = new BitPad();
		private BitPad hK = new BitPad();
		private BitPad hV = new BitPad();
		private BitPad ho = new BitPad();
		protected internal BitPad hS = new BitPad();
		protected internal BitPad hA = new BitPad();
		protected internal BitPad hz = new BitPad();
		protected internal BitPad rF = new BitPad();
		protected internal BitPad rC = new BitPad();
		protected internal BitPad rm = new BitPad();
		protected internal BitPad rh = new BitPad();
		protected internal BitPad rr = new BitPad();
		/// <summary>
		/// dus is the inherited busy flag checked by cv, og, oL and oy, and it starts cleared.
		/// </summary>
		public Wnt(object ac, object ad) : base(ac, ad)
		{
			dus = false;
		}
		
		public Wby B()
		{
			return dtb;
		}
		
		/// <summary>
		/// Replaces the card data object itself, so the builders read the new Wby from then on.
		/// </summary>
		public void  n(Wby ac)
		{
			dtb = ac;
		}
		
		/// <summary>
		/// Copies the current response strings into a new WnL. The snapshot keeps its values when
		/// Sa later empties the pads for the next request.
		/// </summary>
		protected internal WnL F()
		{
			WnL ac = new WnL();
			((WFZ) ac).n(MM());
			ac.F(cS());
			ac.E(Mo());
			ac.u(Mq());
			ac.L(Mx());
			ac.C(MH());
			ac.h(Mp());
			ac.s(Mg());
			ac.i(MF());
			ac.J(MR());
			ac.Z(Md());
			ac.WG(MU());
			ac.WW(MT());
			ac.Wy(MA());
			ac.Wn(Ms());
			ac.WF(MI());
			ac.WK(oF());
			return ac;
		}
		
		public int M()
		{
			return dtd;
		}
		
		public int o()
		{
			return dte;
		}
		
		public string x()
		{
			return dtf.o();
		}
		
		public string p()
		{
			return this.C.o();
		}
		
		public string g()
		{
			return m.o();
		}
		
		public string L()
		{
			return dtg.o();
		}
		
		public string R()
		{
			return r.o();
		}
		
		public string d()
		{
			return dth.o();
		}
		
		public string T()
		{
			return dti.o();
		}
		
		public string A()
		{
			return dtj.o();
		}
		
		public string s()
		{
			return e.o();
		}
		
		/// <summary>
		/// After the base handles the value, 1 turns off space removal in dtb; op turns it back on.
		/// </summary>
		protected internal override int cD(int ac)
		{
			base.cD(ac);
			if (ac == 1)
				dtb.removeSpaces = false;
			return 0;
		}
		
		/// <summary>
		/// Out-of-range values throw 502 and leave dte unchanged; the same pattern guards E below.
		/// </summary>
		public int o(int ac)
		{
			if (ac < 1 || ac > 99)
				throw new ru(502, "RentalDuration must be between 1 and 99 days.");
			dte = ac;
			return 0;
		}
		
		public int E(int ac)
		{
			if (ac < 0 || ac >= 4)
				throw new ru(502, "Invalid Prestigious Property Indicator.");
			dtd = ac;
			return 0;
		}
		
		/// <summary>
		/// The setters from here pass the target pad, the value and a fixed number to B or O; these
		/// helpers apply the checks.
		/// </summary>
		public int A(string ac)
		{
			return B(dtf, ac, 15);
		}
		
		public int d(string ac)
		{
			return B(this.C, ac, 15);
		}
		
		public int h(string ac)
		{
			return B(m, ac, 6);
		}
		
		public int g(string ac)
		{
			return B(dtg, ac, 6);
		}
		
		public int s(string ac)
		{
			return B(r, ac, 6);
		}
		
		public int L(string ac)
		{
			return B(dth, ac, 12);
		}
		
		public int T(string ac)
		{
			return B(dti, ac, 12);
		}
		
		public int k(string ac)
		{
			return B(dtj, ac, 12);
		}
		
		public int p(string ac)
		{
			return B(e, ac, 2);
		}
		
		public int w(string ac)
		{
			return B(P, ac, 19);
		}
		
		/// <summary>
		/// Wbn.Z fills ad from ac with the character set " -" as its argument, and the result, not
		/// ac, is what O stores with 9 and 1.
		/// </summary>
		public int R(string ac)
		{
			BitPad ad = new BitPad();
			CreditCard ae = new CreditCard();
			Wbn.Z(ad, ac, " -");
			return O(dtk, ad.o(), 9, 1);
		}
		
		public int Y(string ac)
		{
			return O(dtl, ac, 12, 2);
		}
		
		/// <summary>
		/// Only an empty value or exactly 28 characters is accepted. The empty case is what z and
		/// op use to clear the pad.
		/// </summary>
		public int Z(string ac)
		{
			if (q(ac) == 0 || q(ac) == 28)
				return dtn.k(ac);
			else
				throw new ru(501, "CAVV must be a 28-byte Base-64 encoded value.");
		}
		
		/// <summary>
		/// Three cases by length: empty clears U; exactly 28 characters are stored and then passed
		/// through U.k(); any other length goes to B with 20.
		/// </summary>
		public int bn(string ac)
		{
			if (q(ac) == 0)
			{
				U.N();
				return 0;
			}
			else if (q(ac) == 28)
			{
				U.k(ac);
				U.k();
				return 0;
			}
			else
				return B(U, ac, 20);
		}
		
		public int bb(string ac)
		{
			if (q(ac) == 0 || q(ac) == 1)
				return this.mb.k(ac);
			else
				throw new ru(501, "Invalid length for UCAFIndicator. It must be 1 byte long.");
		}
		
		public int bo(string ac)
		{
			// Any length up to 32 passes, including empty.
			if (q(ac) == 0 || q(ac) <= 32)
				return mw.k(ac);
			else
				throw new ru(501, "UCAFData must be up to 32 bytes long.");
		}
		
		public int bj(string ac)
		{
			if (q(ac) == 0 || q(ac) == 2)
				return mU.k(ac);
			else
				throw new ru(501, "Invalid length for UCAFSecurityIndicator. It must be 2 bytes long.");
		}
		
		public int bE(string ac)
		{
			if (q(ac) == 0 || q(ac) == 28)
				return mx.k(ac);
			else
				throw new ru(501, "Invalid length for DigitalPaymentCryptogram. It must be 28 bytes long.");
		}
		
		/// <summary>
		/// Only 1 and 2 are accepted; anything else throws 511.
		/// </summary>
		public int bI(string ac)
		{
			if (B(ac, "1") == 0 || B(ac, "2") == 0)
				return this.mK.k(ac);
			else
				throw new ru(511, "ProgramProtocol must be 1 for 3DS 1.0 or 2 for 3DS 2.0. No other values are allowed");
		}
		
		public int bA(string ac)
		{
			if (q(ac) == 0 || q(ac) == 36)
				return mV.k(ac);
			else
				throw new ru(501, "Invalid length for DirectoryServerTxnID. It must be 36 bytes long.");
		}
		
		public int bc(string ac)
		{
			return B(dtB, ac, 4);
		}
		
		public int bd(string ac)
		{
			return B(dto, ac, 1);
		}
		
		public int bm(string ac)
		{
			return B(dtm, ac, 1);
		}
		
		public virtual int cS(string ac)
		{
			return 0;
		}
		
		public int bh(string ac)
		{
			return B(dtD, ac, 1);
		}
		
		public int bv(string ac)
		{
			return B(Q, ac, 1);
		}
		
		public int bg(int ac)
		{
			if (!w(ac, 10))
				throw new ru(503, "Invalid value for this property.");
			H = ac;
			return 0;
		}
		
		public int bs(int ac)
		{
			if (ac < 0 || ac >= 3)
				throw new ru(503, "Invalid value for DetailGoodsIndicator.");
			a = ac;
			return 0;
		}
		
		public int bL(string ac)
		{
			return O(mo, ac, 25, 1);
		}
		
		public int bT(bool ac)
		{
			dts = ac;
			return 0;
		}
		
		public int bk(bool ac)
		{
			dtt = ac;
			return 0;
		}
		
		public int bX(bool ac)
		{
			dtu = ac;
			return 0;
		}
		
		public int bf(string ac)
		{
			return O(K, ac, 1, 0);
		}
		
		public int bp(string ac)
		{
			return O(V, ac, 12, 2);
		}
		
		public int bw(string ac)
		{
			return O(dtv, ac, 1, 0);
		}
		
		public int bR(string ac)
		{
			return O(S, ac, 1, 2);
		}
		
		public int bY(string ac)
		{
			return O(Ce, ac, 2, 2);
		}
		
		/// <summary>
		/// Parses ac with WKa.F and keeps only the tags listed in af through V(af, true); O stores
		/// that filtered form in dtw with 510 and 0. A non-empty dtw makes k send G as the account
		/// data source when none is set. It also makes k send X as the device code, adds groups 027
		/// and 055 in Eb, and is passed to ad.Q in ct.
		/// </summary>
		public int bU(string ac)
		{
			int ad = 0;
			WKa ae = new WKa();
			StringList af = new StringList();
			af.J("DF79");
			af.J("DF78");
			af.J("9F40");
			af.J("9F02");
			af.J("9F03");
			af.J("9F26");
			af.J("4F");
			af.J("9F06");
			af.J("82");
			af.J("9F36");
			af.J("9F34");
			af.J("9F27");
			af.J("9F39");
			af.J("9F33");
			af.J("9F1A");
			af.J("9F35");
			af.J("95");
			af.J("5F2A");
			af.J("9A");
			af.J("9B");
			af.J("9F21");
			af.J("9C");
			af.J("9F37");
			af.J("5F2D");
			af.J("91");
			af.J("5F34");
			af.J("84");
			af.J("9F10");
			af.J("9F5B");
			af.J("9F0D");
			af.J("9F0E");
			af.J("9F0F");
			af.J("9F4C");
			af.J("9F6B");
			af.J("9F6E");
			af.J("9F7C");
			ae.F(ac);
			return O(dtw, ae.V(af, true), 510, 0);
		}
		
		public int bq(string ac)
		{
			return B(dtx, ac, 16);
		}
		
		public int bZ(string ac)
		{
			return B(this.CF, ac, 16);
		}
		
		/// <summary>
		/// Stores one POS data code character by slot. od fills slots 0 to 11 from the names in CC
		/// and checks that each value is one character.
		/// </summary>
		public int p(int ac, string ad)
		{
			if (ac < 0 || ac > 11)
				throw new ru(508, "Invalid POSDataCode index specified.");
			return dug.C(ac, ad);
		}
		
		public int on(string ac)
		{
			return this.CC.k(ac);
		}
		
		/// <summary>
		/// Slot setter for the 9-value list that BM formats; oU maps names onto these slots.
		/// </summary>
		public int w(int ac, string ad)
		{
			if (ac < 0 || ac > 8)
				throw new ru(508, "Invalid AmexCNPInternetPhoneData index specified.");
			return duh.C(ac, ad);
		}
		
		public int ob(string ac)
		{
			return this.Cm.k(ac);
		}
		
		/// <summary>
		/// Slot setter for the 13-value list that Bq formats; oT, O, g, jq and jU write through it.
		/// </summary>
		public int o(int ac, string ad)
		{
			if (ac < 0 || ac > 12)
				throw new ru(508, "Invalid AmexPassengerAirlineTransport index specified.");
			return dui.C(ac, ad);
		}
		
		public int oo(string ac)
		{
			return this.Ch.k(ac);
		}
		
		/// <summary>
		/// duj has only slot 0, and any other index throws 508.
		/// </summary>
		public int n(int ac, string ad)
		{
			if (ac < 0 || ac > 0)
				throw new ru(508, "Invalid AmexCPGoodsSoldData index specified.");
			return duj.C(ac, ad);
		}
		
		public int oj(string ac)
		{
			return this.Cr.k(ac);
		}
		
		public int oE(string ac)
		{
			return this.CL.k(ac);
		}
		
		public int oI(bool ac)
		{
			dty = ac;
			return 0;
		}
		
		public int oA(bool ac)
		{
			dtz = ac;
			return 0;
		}
		
		/// <summary>
		/// Besides storing the flag, it passes 7 when true and 4 when false to the base s(int).
		/// </summary>
		public int oc(bool ac)
		{
			dua = ac;
			if (dua)
				this.s(7);
			else
				this.s(4);
			return 0;
		}
		
		public int od(bool ac)
		{
			c = ac;
			return 0;
		}
		
		public int om(bool ac)
		{
			dul = ac;
			return 0;
		}
		
		public int oh(bool ac)
		{
			dum = ac;
			return 0;
		}
		
		public int ov(bool ac)
		{
			dun = ac;
			return 0;
		}
		
		public int og(bool ac)
		{
			dub = ac;
			return 0;
		}
		
		public int os(string ac)
		{
			if (q(ac) > 10)
				throw new ru(593, "AuthenticationCode must be less than 10 characters long.");
			return this.Cn.k(ac);
		}
		
		public int oL(string ac)
		{
			return CT.k(ac);
		}
		
		public int oT(bool ac)
		{
			duc = ac;
			return 0;
		}
		
		public int ok(string ac)
		{
			return this.CP.k(ac);
		}
		
		public int oX(string ac)
		{
			return this.s(CI, ac);
		}
		
		/// <summary>
		/// Empty clears the indicator; otherwise only 7, 8 or 9 are accepted. oN and oc test this
		/// pad, and their result makes cW choose 57 or 67.
		/// </summary>
		public int of(string ac)
		{
			if (q(ac) == 0)
				return this.CJ.N();
			else if (B(ac, "7") == 0 || B(ac, "8") == 0 || B(ac, "9") == 0)
				return this.CJ.k(ac);
			else
				throw new ru(511, "SpecialConditionIndicator must be 7, 8, or 9. No other values are allowed");
		}
		
		public int op(string ac)
		{
			if (q(ac) > 11)
				throw new ru(593, "Maximum length of PFIdentifier is 11 characters.");
			return Cw.k(ac);
		}
		
		public int ow(string ac)
		{
			return this.CD.k(ac);
		}
		
		public int oR(string ac)
		{
			return Cg.k(ac);
		}
		
		public int oY(string ac)
		{
			if (q(ac) < 3 || q(ac) > 25)
				throw new ru(593, "The allowed length of PFNameSubMerchantName is 3-25 characters.");
			return Cx.k(ac);
		}
		
		public int oU(string ac)
		{
			if (q(ac) > 15)
				throw new ru(593, "Maximum length of PFSubMerchantIdentifier is 15 characters.");
			return this.CK.k(ac);
		}
		
		public int oq(string ac)
		{
			if (q(ac) > 13)
				throw new ru(593, "Maximum length of PFSubMerchantCity is 13 characters.");
			return CV.k(ac);
		}
		
		public int oZ(string ac)
		{
			if (q(ac) != 2)
				throw new ru(593, "The allowed length of PFSubMerchantState is 2 characters.");
			return Co.k(ac);
		}
		
		public int jn(string ac)
		{
			if (q(ac) != 3)
				throw new ru(593, "The allowed length of PFSubMerchantCountry is 3 characters.");
			return CS.k(ac);
		}
		
		public int jb(string ac)
		{
			if (q(ac) < 5 || q(ac) > 9)
				throw new ru(593, "The allowed length of PFSubMerchantPostalCode is 5-9 characters.");
			return CA.k(ac);
		}
		
		public int jo(string ac)
		{
			return Cz.k(ac);
		}
		
		/// <summary>
		/// Only exactly 8 characters pass, so an empty value throws. z stores eight zeros straight
		/// into mF, and Eb treats that value as no profile change when it decides the Y or N flag
		/// of group 068.
		/// </summary>
		public int jj(string ac)
		{
			if (q(ac) > 0 && q(ac) == 8)
				return this.mF.k(ac);
			else
				throw new ru(501, "RegisteredUserLastProfileDateChange must be 8 bytes long.");
		}
		
		public int jE(string ac)
		{
			return this.mC.k(ac);
		}
		
		public int jI(string ac)
		{
			return this.mm.k(ac);
		}
		
		/// <summary>
		/// Empty values are rejected, so this setter cannot clear the seller id; z clears CY
		/// directly.
		/// </summary>
		public int jA(string ac)
		{
			if (q(ac) > 0 && q(ac) <= 20)
				return CY.k(ac);
			else
				throw new ru(501, "MerchantSellerID must be up to 20 bytes long.");
		}
		
		public int jc(string ac)
		{
			if (q(ac) > 0 && q(ac) <= 20)
				return this.Cb.k(ac);
			else
				throw new ru(501, "AmexAggregatorName must be up to 20 bytes long.");
		}
		
		/// <summary>
		/// In both accepted cases dum is set, so the next Eb writes group 062 with whatever mh
		/// holds.
		/// </summary>
		public int jd(string ac)
		{
			if (q(ac) == 0 || q(ac) == 11)
			{
				oh(true);
				return this.mh.k(ac);
			}
			else
				throw new ru(593, "The allowed length of TokenRequestorID is 11 characters.");
		}
		
		public int jm(string ac)
		{
			return B(this.mr, ac, 3);
		}
		
		public int jh(string ac)
		{
			return O(this.mL, ac, 2, 1);
		}
		
		public int jv(string ac)
		{
			return B(this.mn, ac, 1);
		}
		
		public int jg(string ac)
		{
			return B(mT, ac, 1);
		}
		
		public int js(string ac)
		{
			return B(me, ac, 1);
		}
		
		/// <summary>
		/// The accepted set is twelve fixed codes. For card types 2 and 8, the value is later sent
		/// as group 083 and as the CMI key in ct.
		/// </summary>
		public int jL(string ac)
		{
			if (B(ac, "C101") == 0 || B(ac, "C102") == 0 || B(ac, "C103") == 0 || B(ac, "C104") == 0 || B(ac, "M101") == 0 || B(ac, "M102") == 0 || B(ac, "M103") == 0 || B(ac, "M104") == 0 || B(ac, "M205") == 0 || B(ac, "M206") == 0 || B(ac, "M207") == 0 || B(ac, "M208") == 0)
				return this.mP.k(ac);
			else
				throw new ru(593, "Invalid CITMITIndicator value.");
		}
		
		public int jT(string ac)
		{
			return mI.k(ac);
		}
		
		public int jk(string ac)
		{
			return this.mJ.k(ac);
		}
		
		public int jX(string ac)
		{
			if (q(ac) > 0 && q(ac) == 10)
				return CQ.k(ac);
			else
				throw new ru(501, "LocationDetailPhone must be 10 bytes long.");
		}
		
		public int jf(string ac)
		{
			if (q(ac) > 0 && q(ac) <= 20)
				return CU.k(ac);
			else
				throw new ru(501, "LocationDetailEmail must be up to 20 bytes long.");
		}
		
		public int jp(string ac)
		{
			return mg.k(ac);
		}
		
		public int jw(string ac)
		{
			return this.mD.k(ac);
		}
		
		public int jR(string ac)
		{
			return mY.k(ac);
		}
		
		public int jY(string ac)
		{
			return mQ.k(ac);
		}
		
		/// <summary>
		/// After the base sees the value, a positive one turns dtb.Q on, and zero or a negative one
		/// turns it off.
		/// </summary>
		protected internal override int cc(int ac)
		{
			base.cc(ac);
			if (ac > 0)
				dtb.Q(true);
			else
				dtb.Q(false);
			return 0;
		}
		
		/// <summary>
		/// Checks an eight-character YYYYMMDD value: cW(ac) must accept it, the first two digits
		/// must be at least 20, the month 1 to 12 and the day 1 to 31. Each part is checked on its
		/// own range; a value whose first two digits are 19 fails the first check. The value is
		/// stored unchanged in slot 0 of dui.
		/// </summary>
		public int jU(string ac)
		{
			if (q(ac) != 8)
				throw new ru(593, "DepartureDate must be formatted YYYYMMDD.");
			if (!cW(ac))
				throw new ru(593, "Invalid DepartureDate.");
			int ad = this.n(calvirix.rm.h(ac, 0, 2));
			if (ad < 20)
				throw new ru(593, "Invalid DepartureDate.");
			ad = this.n(calvirix.rm.h(ac, 2, 4));
			if (ad < 0 || ad > 99)
				throw new ru(593, "Invalid DepartureDate.");
			ad = this.n(calvirix.rm.h(ac, 4, 6));
			if (ad < 1 || ad > 12)
				throw new ru(593, "Invalid DepartureDate.");
			ad = this.n(calvirix.rm.h(ac, 6, 8));
			if (ad < 1 || ad > 31)
				throw new ru(593, "Invalid DepartureDate.");
			return o(0, ac);
		}
		
		/// <summary>
		/// Values shorter than ac go to Wbn.m with ac and a space, and longer ones go to Wbn.g with
		/// ad. The result replaces slot ae of dui. oT calls this with 23 and 40 for the two name
		/// slots.
		/// </summary>
		public int O(int ac, int ad, int ae, string af)
		{
			Wbn ag = new Wbn();
			FieldList ak = new FieldList();
			if (q(af) < ac)
			{
				ag.m(ak, af, ac, ' ', 1);
			}
			else
			{
				ag.g(ak, af, ad);
			}
			return o(ae, ak.u());
		}
		
		/// <summary>
		/// Case and surrounding spaces are ignored, so " YES " stores E in slot 11; no, false and 0
		/// store a single space.
		/// </summary>
		public int jq(string ac)
		{
			string ad = ac.ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim();
			if (ad.Equals("1") || ad.Equals("yes") || ad.Equals("true"))
			{
				return o(11, "E");
			}
			else if (ad.Equals("0") || ad.Equals("no") || ad.Equals("false"))
			{
				return o(11, " ");
			}
			else
				throw new ru(593, "Invalid value of \"ETicket\"");
		}
		
		/// <summary>
		/// Reformats a slash-separated list into slot ac. The item count must equal ae and not
		/// exceed af; each item may have at most 5 characters, and at least 3 when ac is 6. Each
		/// item is padded to 5 with spaces and joined with '/'; for example, two items with ae 2
		/// become 5 + 1 + 5 = 11 characters. A non-empty list with ae 0 throws, while an empty list
		/// with ae 0 stores an empty string.
		/// </summary>
		public int g(int ac, string ad, int ae, int af)
		{
			int ag = 0;
			BitPad ak = new BitPad();
			FieldList al = new FieldList();
			Wbn aw = new Wbn();
			JL ax = new JL();
			ax.T(ad, "/");
			ax.F(true);
			if (q(ad) > 0 && ae == 0)
				throw new ru(593, "You must set the NumberOfCities or NumberOfAirlineCarriers to match the RoutingCities and AirlineCarriers respectively");
			if (ax.C() > af || ax.C() != ae)
				throw new ru(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
			while (ax.u())
			{
				// This check inside the loop stops before an item beyond af or ae is appended.
				if (ag == af || ag == ae)
					throw new ru(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
				ak.k(ax.F());
				if (q(ak.o()) > 5)
					throw new ru(593, "RoutingCities or AirlineCarriers is not valid.");
				if (ac == 6 && q(ak.o()) < 3)
					throw new ru(593, "RoutingCities is not valid.");
				aw.m(al, ak.o(), 5, ' ', 1);
				ag++;
				// No slash follows the last item.
				if (ag < ae)
					al.w('/');
			}
			if (ag != ae)
				throw new ru(593, "Invalid RoutingCities or AirlineCarrier. Check the help file for more information");
			return o(ac, al.u());
		}
		
		public string J()
		{
			return P.o();
		}
		
		public string Z()
		{
			return dtk.o();
		}
		
		public string vK()
		{
			return dtm.o();
		}
		
		public string vv()
		{
			return dtD.o();
		}
		
		public int vB()
		{
			return H;
		}
		
		public string vF()
		{
			return dtl.o();
		}
		
		public string vM()
		{
			return dtn.o();
		}
		
		public string vo()
		{
			return Q.o();
		}
		
		public string vq()
		{
			return U.o();
		}
		
		public string vx()
		{
			return this.mb.o();
		}
		
		public string vp()
		{
			return mw.o();
		}
		
		public string vg()
		{
			return mU.o();
		}
		
		public string vL()
		{
			return mx.o();
		}
		
		public string vy()
		{
			return this.mK.o();
		}
		
		public string vR()
		{
			return mV.o();
		}
		
		public string vd()
		{
			return dtB.o();
		}
		
		public string vU()
		{
			return dto.o();
		}
		
		public int vT()
		{
			return a;
		}
		
		public string vA()
		{
			return mo.o();
		}
		
		public bool vs()
		{
			return dts;
		}
		
		public bool vJ()
		{
			return dtt;
		}
		
		public bool vI()
		{
			return dtu;
		}
		
		public string vH()
		{
			return K.o();
		}
		
		public string ve()
		{
			return V.o();
		}
		
		public string vN()
		{
			return dtv.o();
		}
		
		public string vc()
		{
			return S.o();
		}
		
		public string vW()
		{
			return Ce.o();
		}
		
		public string vZ()
		{
			return dtw.o();
		}
		
		public string BK()
		{
			return dtx.o();
		}
		
		public string Bv()
		{
			return this.CF.o();
		}
		
		/// <summary>
		/// Reads one POS data code slot, with the same 0 to 11 range check as p(int, string).
		/// </summary>
		public string jZ(int ac)
		{
			if (ac < 0 || ac > 11)
			{
				throw new ru(508, "Invalid POSDataCode index specified.");
			}
			return dug.o(ac);
		}
		
		/// <summary>
		/// Joins the 12 slots in order. Eb sends the result through g with 12 as group 027.
		/// </summary>
		public string BB()
		{
			duk.h();
			if (dug.j() != 12)
			{
				throw new ru(508, "Invalid POSDataCode length.");
			}
			for (int ad = 0; ad < dug.j(); ad++)
			{
				duk.x(dug.o(ad));
			}
			return duk.u();
		}
		
		public string BF()
		{
			return this.CC.o();
		}
		
		/// <summary>
		/// Builds the record from the 9 slots after a two-part prefix. Slots 0 to 5 each get a
		/// three-character tag, the value length in a 2-wide field and the value. Slots 6, 7 and 8
		/// are fixed fields of 15, 10 and 2 characters padded with '0' and carry no tag. For
		/// example, a 4-character value in slot 1 adds its tag, the length 4 in two places and the
		/// four characters.
		/// </summary>
		public string BM()
		{
			duk.h();
			if (duh.j() != 9)
			{
				throw new ru(508, "Invalid AmexCNPITD length.");
			}
			duk.x("AX");
			duk.x("ITD");
			for (int ad = 0; ad < duh.j(); ad++)
			{
				if (ad == 6)
				{
					duA.m(duk, duh.o(ad), 15, '0', 2);
				}
				else if (ad == 7)
				{
					duA.m(duk, duh.o(ad), 10, '0', 2);
				}
				else if (ad == 8)
				{
					duA.m(duk, duh.o(ad), 2, '0', 2);
				}
				else
				{
					if (ad == 0)
					{
						duk.x("CE ");
					}
					else if (ad == 1)
					{
						duk.x("CH ");
					}
					else if (ad == 2)
					{
						duk.x("HBT");
					}
					else if (ad == 3)
					{
						duk.x("STC");
					}
					else if (ad == 4)
					{
						duk.x("SM ");
					}
					else if (ad == 5)
					{
						duk.x("MPS");
					}
					duA.u(duk, q(duh.o(ad)), 2);
					duk.x(duh.o(ad));
				}
			}
			return duk.u();
		}
		
		public string Bo()
		{
			return this.Cm.o();
		}
		
		/// <summary>
		/// Lays out the 13 slots. Slot 0 has no tag; slots 3 and 4 go through m with 5; slot 9 goes
		/// through g with 24; slot 10 goes through F with 3 and slot 11 through g with 1. Slots 1,
		/// 2 and 12 get a tag, a 2-wide length and the value. Slots 5 and 7 carry the counts: each
		/// writes a tag, then 2 plus the length of the list in slot 6 or 8, then the count in 2
		/// places, and the list follows in the next pass.
		/// </summary>
		public string Bq()
		{
			duk.h();
			if (dui.j() != 13)
			{
				throw new ru(508, "Invalid AmexAirlinePassengerData length.");
			}
			// The list lengths are read before the loop because the length fields for slots 5 and
			// 7 come before the lists. For example, a city count with an 11-character routing list
			// gives the length 13.
			int ac = q(dui.o(6));
			int ad = q(dui.o(8));
			duk.x("AX");
			duk.x("APD");
			for (int af = 0; af < dui.j(); af++)
			{
				if (af == 5)
				{
					duk.x("RTG");
					duA.u(duk, 2 + ac, 2);
					duA.F(duk, dui.o(af), 2);
				}
				else if (af == 6)
				{
					duk.x(dui.o(af));
				}
				else if (af == 7)
				{
					duk.x("ALC");
					duA.u(duk, 2 + ad, 2);
					duA.F(duk, dui.o(af), 2);
				}
				else if (af == 8)
				{
					duk.x(dui.o(af));
				}
				else if (af == 0)
				{
					duA.u(duk, dui.o(af));
				}
				else if (af == 3)
				{
					duA.m(duk, dui.o(af), 5, ' ', 1);
				}
				else if (af == 4)
				{
					duA.m(duk, dui.o(af), 5, ' ', 1);
				}
				else if (af == 9)
				{
					duA.g(duk, dui.o(af), 24);
				}
				else if (af == 10)
				{
					// An empty passenger count is replaced by 001 in the slot itself before
					// formatting, so building also changes the stored value.
					if (q(dui.o(af)) == 0)
						o(10, "001");
					duA.F(duk, dui.o(af), 3);
				}
				else if (af == 11)
				{
					duA.g(duk, dui.o(af), 1);
				}
				else
				{
					if (af == 1)
					{
						duk.x("APN");
					}
					else if (af == 2)
					{
						duk.x("CN ");
					}
					else if (af == 12)
					{
						duk.x("RES");
					}
					duA.u(duk, q(dui.o(af)), 2);
					duk.x(dui.o(af));
				}
			}
			return duk.u();
		}
		
		public string Bx()
		{
			return this.Ch.o();
		}
		
		/// <summary>
		/// One slot only: the fixed prefix, then GS-style tag, 2-wide length and the product code
		/// value.
		/// </summary>
		public string Bp()
		{
			duk.h();
			if (duj.j() != 1)
			{
				throw new ru(508, "Invalid AmexCPGoodsSoldData length.");
			}
			duk.x("AX");
			duk.x("CPD");
			duk.x("01");
			for (int ad = 0; ad < duj.j(); ad++)
			{
				if (ad == 0)
				{
					duk.x("GS ");
					duA.u(duk, q(duj.o(ad)), 2);
					duk.x(duj.o(ad));
				}
			}
			return duk.u();
		}
		
		public string Bg()
		{
			return this.Cr.o();
		}
		
		public string BL()
		{
			return this.CL.o();
		}
		
		public bool By()
		{
			return dty;
		}
		
		public bool BR()
		{
			return dtz;
		}
		
		public bool Bd()
		{
			return dua;
		}
		
		public bool BU()
		{
			return c;
		}
		
		public bool BT()
		{
			return dul;
		}
		
		public bool BA()
		{
			return dum;
		}
		
		public bool Bs()
		{
			return dun;
		}
		
		public bool BJ()
		{
			return dub;
		}
		
		public string BI()
		{
			return this.Cn.o();
		}
		
		public string BH()
		{
			return CT.o();
		}
		
		public bool Be()
		{
			return duc;
		}
		
		public string BN()
		{
			return this.CP.o();
		}
		
		public string Bc()
		{
			return CI.o();
		}
		
		public string BW()
		{
			return this.CJ.o();
		}
		
		public string BZ()
		{
			return Cw.o();
		}
		
		public string FK()
		{
			return Cg.o();
		}
		
		public string Fv()
		{
			return this.CD.o();
		}
		
		public string FB()
		{
			return Cx.o();
		}
		
		public string FF()
		{
			return this.CK.o();
		}
		
		public string FM()
		{
			return CV.o();
		}
		
		public string Fo()
		{
			return Co.o();
		}
		
		public string Fq()
		{
			return CS.o();
		}
		
		public string Fx()
		{
			return CA.o();
		}
		
		public string Fp()
		{
			return Cz.o();
		}
		
		public string Fg()
		{
			return this.mF.o();
		}
		
		public string FL()
		{
			return this.mC.o();
		}
		
		public string Fy()
		{
			return this.mm.o();
		}
		
		public string FR()
		{
			return CY.o();
		}
		
		public string Fd()
		{
			return this.Cb.o();
		}
		
		public string FU()
		{
			return mI.o();
		}
		
		public string FT()
		{
			return this.mJ.o();
		}
		
		public string FA()
		{
			return CQ.o();
		}
		
		public string Fs()
		{
			return CU.o();
		}
		
		public string FJ()
		{
			return mg.o();
		}
		
		public string FI()
		{
			return this.mD.o();
		}
		
		public string FH()
		{
			return mY.o();
		}
		
		public string Fe()
		{
			return mQ.o();
		}
		
		public string FN()
		{
			return this.mh.o();
		}
		
		public string Fc()
		{
			return this.mr.o();
		}
		
		public string FW()
		{
			return this.mL.o();
		}
		
		public string FZ()
		{
			return this.mn.o();
		}
		
		public string MK()
		{
			return mT.o();
		}
		
		public string Mv()
		{
			return me.o();
		}
		
		public string MB()
		{
			return this.mP.o();
		}
		
		/// <summary>
		/// Builds the detail aggregate with a Wnq and returns its text. ae gathers KEY=value;
		/// pairs, chosen by the card type from Ej and by which values are set, and ad.dh receives
		/// them in both branches. In interleaved mode, with a reply sequence number in hL, the
		/// aggregate stored with the matching pending entry is the starting point and response
		/// values are laid over it into mA. Otherwise all request and response values are set and
		/// the result goes to mS.
		/// </summary>
		public virtual string ct()
		{
			int ac = Ej(dtb);
			// Both result pads start empty on each call.
			mS.N();
			mA.N();
			Wnq ad = new Wnq();
			BitPad ae = new BitPad();
			if (q(Mv()) > 0)
			{
				ae.p("ADT=");
				ae.p(Mv());
				ae.p(";");
			}
			if ((ac == 1 || ac == 7) && BR() && q(this.FW()) > 0)
			{
				ae.p("BAI=");
				ae.p(this.FW());
				ae.p(";");
			}
			if ((ac == 2 || ac == 8) && q(MB()) > 0)
			{
				ae.p("CMI=");
				ae.p(MB());
				ae.p(";");
			}
			if (q(this.h()) > 0)
			{
				ae.p("MCC=");
				ae.p(this.h());
				ae.p(";");
			}
			if (q(this.FK()) > 0)
			{
				ae.p("MDE=");
				ae.p(this.FK());
				ae.p(";");
			}
			if (q(this.Fv()) > 0)
			{
				ae.p("MDO=");
				ae.p(this.Fv());
				ae.p(";");
			}
			if (q(oF()) > 0)
			{
				ae.p("SQI=");
				ae.p(oF());
				ae.p(";");
			}
			if (q(oM()) > 0)
			{
				ae.p("ARS=");
				ae.p(oM());
				ae.p(";");
			}
			if (q(oo()) > 0)
			{
				ae.p("ESI=");
				ae.p(oo());
				ae.p(";");
			}
			if (q(oq()) > 0)
			{
				ae.p("TAL=");
				ae.p(oq());
				ae.p(";");
			}
			if (q(vp()) > 0)
			{
				ae.p("AAV=");
				ae.p(vp());
				ae.p(";");
			}
			if ((ac == 1 || ac == 7) && q(vU()) > 0)
			{
				ae.p("PEI=");
				ae.p(vU());
				ae.p(";");
			}
			// Card types 1 and 7 with reason code 3900 always send TSI=I, ahead of any value set
			// through jg.
			if ((ac == 1 || ac == 7) && B(vd(), "3900") == 0)
			{
				ae.p("TSI=I;");
			}
			else if (q(MK()) > 0)
			{
				ae.p("TSI=");
				ae.p(MK());
				ae.p(";");
			}
			if (ac == 3 && q(FR()) > 0)
			{
				ae.p("SID=");
				ae.p(FR());
				ae.p(";");
			}
			if (q(ox()) > 0)
			{
				ae.p("TIC=");
				ae.p(ox());
				ae.p(";");
			}
			// For card types other than 4, 5, 6 and 9, the PFI and SMI keys depend on each other:
			// setting only one of the two identifiers throws 593. They are zero-padded to 11 and
			// 15 characters through duk.
			if ((q(BZ()) > 0) && (ac != 4 && ac != 5 && ac != 6 && ac != 9))
			{
				ae.p("PFI=");
				duk.h();
				duA.m(duk, BZ(), 11, '0', 2);
				ae.p(duk.u());
				ae.p(";");
				if (q(this.FF()) == 0)
					throw new ru(593, "Missing required PFSubMerchantIdentifier field.");
			}
			if ((q(this.FF()) > 0) && (ac != 4 && ac != 5 && ac != 6 && ac != 9))
			{
				ae.p("SMI=");
				duk.h();
				duA.m(duk, this.FF(), 15, '0', 2);
				ae.p(duk.u());
				ae.p(";");
				if (q(BZ()) == 0)
					throw new ru(593, "Missing required PFIdentifier field.");
			}
			if (q(this.vy()) > 0)
			{
				ae.p("PGP=");
				ae.p(this.vy());
				ae.p(";");
			}
			if (q(vR()) > 0)
			{
				ae.p("DTI=");
				ae.p(vR());
				ae.p(";");
			}
			if (q(FN()) > 0)
			{
				ae.p("TRI=");
				ae.p(FN());
				ae.p(";");
			}
			if (q(Bc()) > 0)
			{
				ae.p("TFA=");
				ae.p(Bc());
				ae.p(";");
			}
			if ((ac == 2 || ac == 8) && q(Fc()) > 0)
			{
				ae.p("WID=");
				ae.p(Fc());
				ae.p(";");
			}
			
			// This branch runs in interleaved mode once a reply has been parsed into hL. oH calls
			// b before EI removes the entry, so ct called during b still finds the matching Wnr
			// and reuses the aggregate that oJ stored.
			if (dud && this.hL.o().Length > 0)
			{
				
				for (int i = 0; i < duf.Count; i++)
				{
					Wnr line = (Wnr) duf[i];

					// The match compares the numeric value of hL with the number stored in each
					// Wnr, and only the first match is used. With no match, mA stays empty.
					if (this.hL.C() == line.o())
					{						
						mA.k(line.w());
						break;
					}
				}

				ad.tO(mA.o());
				if (cS().Length > 0)
				{
					ad.hw(cS());
					ad.hI(cS());
					ad.qn(cS());
				}
				if (MW().Length > 0)
				{
					if ((MW() != " "))
					{
						ad.qI(MW());
					}
				}
				ad.qp(Mc());
				ad.hV(MF());
				ad.hB(MM());
				ad.hU(Mo());
				ad.hx(Mq());
				ad.hz(Mx());
				ad.qY(Md());
				ad.qq(MA());
				// An empty MU value is sent as fifteen zeros; the else branch does the same.
				ad.qh(MU().Length > 0 ? MU() : "000000000000000");
				ad.qL(Ms());
				ad.h(MI());				
				ad.hd(Mg());
				ad.tp(BN());
				ad.Q(vZ(), MZ());
					
				ad.dh(ae.o());

				if (ac == 2 && q(vx()) > 0)
				{
					ad.qS(vx());
				}
				if (ac == 2 && q(vg()) > 0)
				{
					ad.qg(vg());
				}
					
				ad.tE(mA);
				return mA.o();					
			}
			else{
			// H selects the aggregate code: 1 and 3 give 1, 0 and 2 give 0, and 6 and 7 give 29.
			// Any other type throws 604, which is why oJ stores an empty aggregate for 4, 5, 8 and
			// 9.
			switch (H)
			{
				
				
				case 1:
				case 3:
					ad.hr(1);
					break;
				
				case 0:
				case 2:
					ad.hr(0);
					break;
				
				case 6:
				case 7:
					ad.hr(29);
					break;
				
				default:
					throw new ru(604, "Cannot generate a detail aggregate for this transaction type.");
				
			}
			
			// The amount comes from the reply through cS and falls back to the requested amount vF
			// when the reply carried none.
			BitPad dr = new BitPad();
			dr.k(cS());
			if (dr.J() == 0)
			{
				dr.k(vF());
			}
			
			if (MW().Length > 0)
			{
				if (MW() != " ")
				{
					ad.qI(MW());
				}
			}
			ad.qx(br());
			ad.qr(dtb.g());
			ad.qO(vH());
			ad.hw(dr.o());
			ad.qt(vv());
			ad.qp(Mc());
			ad.qJ(vo());
			ad.qm(vT());
			ad.qE("");
			ad.hm(bg());
			ad.hF(0);
			ad.hp(0);
			ad.qd(vK());
			ad.hV(MF());
			ad.hB(MM());
			ad.hU(Mo());
			ad.hx(Mq());
			ad.hz(Mx());
			ad.hI(dr.o());
			ad.qn(dr.o());
			ad.qY(Md());
			ad.qq(MA());
			ad.qh(MU().Length > 0 ? MU() : "000000000000000");
			ad.hk(bi());
			ad.qq(MA());
			ad.qL(Ms());
			ad.hn(false);
			ad.hC(vA());
			ad.h(MI());
			ad.hd(Mg());
			ad.qz(bw());
			ad.hS(M());
			ad.hg(o());
			ad.Lh(BR());
			ad.Lq(BT());
			ad.LL(FW());
			ad.Ld(BB());
			ad.L(vs());
			ad.d(vJ());
			ad.Q(vZ(), MZ());
			ad.tn(BH());
			ad.tp(BN());
			ad.qF(Bc());
			ad.Lw(BW());
			ad.Lr(Fy());
			
			ad.dh(ae.o());

			// pf chooses the sub-merchant values. Card types 1, 2, 7 and 8 need both PF
			// identifiers set, and card types 4, 5, 6 and 9 need only the sub-merchant name.
			// Without pf the location detail values are used; for card type 3 with a seller id,
			// the aggregator name replaces the location name.
			bool pf;
			if ((ac == 2 || ac == 8 || ac == 1 || ac == 7) && BZ().Length > 0 && FF().Length > 0)
				pf = true;
			else
				pf = (ac == 4 || ac == 5 || ac == 6 || ac == 9) && FB().Length > 0;
			if (pf)
			{
				if (FB().Length > 0)
				{
					ad.LI(FB());
				}
				if (FM().Length > 0)
				{
					ad.LV(FM());
				}
				if (Fo().Length > 0)
				{
					ad.LB(Fo());
				}
				if (Fq().Length > 0)
				{
					ad.LU(Fq());
				}
				if (Fx().Length > 0)
				{
					ad.Lx(Fx());
				}
			}
			else
			{
				if (ac == 3 && FR().Length > 0)
				{
					ad.LI(Fd());
				}
				else
				{
					ad.LI(FU());
				}
				ad.Lk(FT());
				ad.LC(Fs());
				ad.LV(FJ());
				ad.LB(FI());
				ad.LU(FH());
				ad.Lx(Fe());
			}
			if (Fp().Length > 0)
			{
				ad.J(Fp());
			}
			
			if (ac == 2 && q(vx()) > 0)
			{
				ad.qS(vx());
			}
			if (ac == 2 && q(vg()) > 0)
			{
				ad.qg(vg());
			}
			
			// Card number and expiration parts are added unless br() is 1 with a positive bw(). An
			// entry source of 0, 1 or 6 with empty track data is handled as 2, so the parts come
			// from the manual fields.
			if (br() != 1 || bw() <= 0)
			{
				BitPad es = new BitPad();
				BitPad et = new BitPad();
				BitPad eu = new BitPad();
				BitPad ev = new BitPad();
				et.k(dtb.p());
				int ew = dtb.g();
				switch (ew)
				{
					
					
					case 0:
					case 1:
					case 6:
						if (et.J() == 0)
							ew = 2;
						break;
					
					
				}
				switch (ew)
				{
					
					
					// Source 0: the parts are the two 2-character pieces right after the second
					// '^' in the track, the first into eu and the second into ev. If a '^' is
					// missing or the track ends too soon after it, both stay empty.
					case 0:
						duA.g(es, dtb.p());
						int fa = et.qp('^');
						if (fa == - 1)
							break;
						fa = et.T('^', fa + 1);
						if (fa == - 1)
							break;
						if (et.J() < fa + 4)
							break;
						eu.a(et.qc(fa + 1), 2);
						ev.a(et.qc(fa + 3), 2);
						break;
						
						
					// Sources 1 and 6 use the first '=' instead, with the same two 2-character
					// pieces after it.
					case 1:
					case 6:
						duA.w(es, dtb.p());
						int ff = et.qp('=');
						if (ff == - 1)
							break;
						if (et.J() < ff + 4)
							break;
						eu.a(et.qc(ff + 1), 2);
						ev.a(et.qc(ff + 3), 2);
						break;
						
						
					// Manual sources take the number from dtb.C(), Y() into eu and L() into ev,
					// keeping the same order as the track cases.
					case 2:
					case 3:
					case 4:
					case 7:
						es.k(dtb.C());
						ev.w(dtb.L());
						eu.w(dtb.Y());
						break;
						
						
					
				}
				ad.ha(es.o());
				ad.qB(ev.C());
				ad.qU(eu.C());
			}
        
				ad.tE(mS);
				return mS.o();
			}
		}
		
		/// <summary>
		/// Response getters: each returns a pad filled by cK, so each is empty after Sa until a
		/// reply has been parsed.
		/// </summary>
		public string MF()
		{
			return this.hC.o();
		}
		
		public string MM()
		{
			return this.hP.o();
		}
		
		public string Mo()
		{
			return this.hD.o();
		}
		
		public string Mq()
		{
			return this.hF.o();
		}
		
		public string Mx()
		{
			return this.hm.o();
		}
		
		public string Mp()
		{
			return mz.o();
		}
		
		public string Mg()
		{
			return this.he.o();
		}
		
		public string ML()
		{
			return this.hn.o();
		}
		
		public string My()
		{
			return this.hT.o();
		}
		
		public string MR()
		{
			return this.hI.o();
		}
		
		public string Md()
		{
			return this.hh.o();
		}
		
		public string MU()
		{
			return this.hJ.o();
		}
		
		public string MT()
		{
			return this.hL.o();
		}
		
		public string MA()
		{
			return this.hr.o();
		}
		
		public string Ms()
		{
			return this.hg.o();
		}
		
		public string MJ()
		{
			return this.hQ.o();
		}
		
		public string MI()
		{
			return this.hU.o();
		}
		
		public int MH()
		{
			return dtr;
		}
		
		/// <summary>
		/// Returns the amount from reply group 022 type 10. ct and F read it through this virtual
		/// method, so an override changes both.
		/// </summary>
		public virtual string cS()
		{
			return hb.o();
		}
		
		public string Me()
		{
			return this.hw.o();
		}
		
		public string MN()
		{
			return this.hx.o();
		}
		
		public string Mc()
		{
			return this.hK.o();
		}
		
		public string MW()
		{
			return this.hV.o();
		}
		
		public string MZ()
		{
			return this.ho.o();
		}
		
		public string oK()
		{
			return hS.o();
		}
		
		public string ov()
		{
			return hA.o();
		}
		
		public string oB()
		{
			return hz.o();
		}
		
		public string oF()
		{
			return this.rF.o();
		}
		
		public string oM()
		{
			return this.rC.o();
		}
		
		public string oo()
		{
			return this.rm.o();
		}
		
		public string oq()
		{
			return this.rh.o();
		}
		
		public string ox()
		{
			return this.rr.o();
		}
		
		/// <summary>
		/// Restores every request setting to its default. Among others, these are industry code D,
		/// ACI Y, ECI 7, cardholder id N, type 0, group 001 and group 072 on, a 60-second timeout
		/// and at most 10 pending entries. The slot lists are emptied and resized to 12, 9, 13 and
		/// 1, the pending list is emptied, and Sa clears the response fields.
		/// </summary>
		public override void  z()
		{
			base.z();
			z(30);
			base.A("Q");
			duo.k("D");
            Y("0");
			dub = false;
			Z("");
			bv("7");
			bn("");
			bb("");
			bo("");
			mU.N();
			mx.N();
			mK.N();
            mV.N();
			bd("");
			bc("");
			A("");
			dtb.x();
			bm("Y");
			bh("N");
			H = 0;
			dul = false;
			dum = false;
			dun = true;
			dus = false;
			dtb.x();
			w("");
			R("");
			dtc.h();
			Sa();
			bs(0);
			dtq = true;
			E(0);
			o(1);
			dts = false;
			dtt = false;
			dtu = false;
			K.N();
			V.N();
			dtv.N();
			S.N();
			dtw.N();
			dtx.N();
			CF.N();
			oI(false);
			dtz = false;
			dua = false;
			W = false;
			c = false;
			CT.N();
			CI.N();
			CJ.N();
			Cg.N();
			CD.N();
			CY.N();
			Cb.N();
			Cw.N();
			Cx.N();
			CK.N();
			CV.N();
			Co.N();
			CS.N();
			CA.N();
			Cz.N();
			// mF starts as eight zeros, which Eb reads as no profile change.
			mF.k("00000000");
			mC.N();
			mm.N();
			mI.N();
			mJ.N();
			CQ.N();
			CU.N();
			mg.N();
			mD.N();
			mY.N();
			mQ.N();
			mh.N();
			mr.N();
			mL.N();
			mn.N();
			mT.N();
			me.N();
			mP.N();
			dug.e();
			dug.F(12);
			Cm.N();
			duh.e();
			duh.F(9);
			Ch.N();
			dui.e();
			dui.F(13);
			Cr.N();
			duj.e();
			duj.F(1);
			dud = false;
			v = false;
			u = 60;
			due = 10;
			X = 0;
			duf.Clear();
		}
		
		/// <summary>
		/// Resets per-transaction fields after a queued send. The first character of the industry
		/// code picks the defaults: D gives s(4), dtb.i(4), ECI 7 and bg(0) with dul off. Any other
		/// character gives s(1), bg(1), dul on, dtb.i(0), cardholder id @ and an empty ECI. Seller,
		/// location and most sub-merchant values are kept for the next transaction.
		/// </summary>
		public void  op()
		{
			switch (duo.qt(0))
			{
				
				
				case 'D':
					s(4);
					dtb.i(4);
					bm("Y");
					bh("N");
					bv("7");
					bg(0);
					dul = false;
					break;
				
				
				default: 
					s(1);
					bg(1);
					dul = true;
					dtb.i(0);
					bm("Y");
					cS("");
					bh("@");
					bv("");
					break;
				
				
			}
			bn("");
			Z("");
			bo("");
			bb("");
			mU.N();
			mx.N();
			mK.N();
            mV.N();
			bd("");
			bc("");
			Y("0");
			base.E(0);
			dub = false;
			dtt = false;
			dtu = false;
			dtb.g(0);
			dtb.w(1);
			dtb.J("");
			dtb.F("");
			dtb.h(0);
			dtb.s("");
			dtb.Q(false);
			dtb.stripSentinelChars = true;
			dtb.removeSpaces = true;
			w("");
			R("");
			bs(0);
			dtf.N();
			C.N();
			m.N();
			dtg.N();
			r.N();
			dth.N();
			dti.N();
			dtj.N();
			dtj.N();
			dtq = true;
			E(0);
			o(1);
			K.N();
			V.N();
			dtv.N();
			S.N();
			dtw.N();
			dtx.N();
			CF.N();
			duc = false;
			W = false;
			c = false;

			CP.N();
			CI.N();
			Cg.N();
			Cz.N();
			mo.N();
			CC.N();
			dug.e();
			dug.F(12);
			Cm.N();
			duh.e();
			duh.F(9);
			Ch.N();
			dui.e();
			dui.F(13);
			Cr.N();
			duj.e();
			duj.F(1);
			// op leaves dud set, so calling it also turns interleaved mode on.
			dud = true;
		}
		
		/// <summary>
		/// In interleaved mode, pending replies are read with oH unless oJ is connecting. oI then
		/// expires late entries and returns the milliseconds until the next deadline; a positive
		/// wait goes to UX, otherwise the base DoEvents runs.
		/// </summary>
		public override void  DoEvents()
		{
			if (dud)
			{
				if (!v)
				{
					oH();
				}
				int ad = oI();
				if (ad > 0)
				{
					UX(ad);
				}
				else
				{
					base.DoEvents();
				}
			}
			else
			{
				base.DoEvents();
			}
		}
		
		/// <summary>
		/// Sends one request. dus rejects a second call while one runs and is cleared in finally,
		/// even when a step throws. In interleaved mode oJ queues the request and returns before
		/// any reply; otherwise cW builds dtc, x sends it and cK parses duq. Every path that does
		/// not throw returns 0.
		/// </summary>
		public virtual int cv()
		{
			int ac = 0;
			if (dus)
				throw new ru(143, "Busy performing current action.");
			dus = true;
			Sa();
			try
			{
				if (dud)
				{
					oJ();
				}
				else
				{
					cW();
					x(dtc);
					cK(duq);
				}
			}
			finally
			{
				dus = false;
			}
			return ac;
		}
		
		/// <summary>
		/// Activation request. En writes the header with code TA, which makes k write X instead of
		/// card data. Then the BI code, bu(), base.p() and 049 follow, each closed by FS, and ETX
		/// ends the message before duA.J and x.
		/// </summary>
		public int og()
		{
			int ac = 0;
			if (dus)
				throw new ru(143, "Busy performing current action.");
			dus = true;
			Sa();
			// base.Y("") and bh("N") change request settings, and they stay changed after the
			// call.
			base.Y("");
			bh("N");
			try
			{
				En("TA");
				duA.u(dtc, BI());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, bu());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, base.p());
				duA.i(dtc, (byte) (28));
				dtc.x("049");
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (3));
				duA.J(dtc);
				x(dtc);
				cK(duq);
			}
			finally
			{
				dus = false;
			}
			return ac;
		}
		
		/// <summary>
		/// Deactivation request with code TD: three empty FS fields, then 049 followed by the bs()
		/// value, an FS and ETX.
		/// </summary>
		public int oL()
		{
			int ac = 0;
			if (dus)
				throw new ru(143, "Busy performing current action.");
			dus = true;
			Sa();
			try
			{
				En("TD");
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				dtc.x("049");
				dtc.x(bs());
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (3));
				duA.J(dtc);
				x(dtc);
				cK(duq);
			}
			finally
			{
				dus = false;
			}
			return ac;
		}
		
		/// <summary>
		/// Token retrieval needs a bs() value and a manually entered card. Both checks run before
		/// dus is set, so a failed check leaves the object free. Eb builds the full body with code
		/// 5T.
		/// </summary>
		public int oy()
		{
			int ac = 0;
			if (dus)
				throw new ru(143, "Busy performing current action.");
			if (q(bs()) == 0)
				throw new ru(593, "A GenKey value must be set to retrieve a token.");
			if (!dtb.n())
				throw new ru(593, "The specified card must be manually entered to perform a RetrieveToken request.");
			dus = true;
			
			Sa();
			try
			{
				Eb("5T\0");
				x(dtc);
				cK(duq);
			}
			finally
			{
				dus = false;
			}
			return ac;
		}
		
		/// <summary>
		/// Clears the reply buffer, every response pad and dtr. It runs before each send and before
		/// each frame in oH, so values from an earlier reply never mix with the next one.
		/// </summary>
		public virtual int Sa()
		{
			duq.h();
			mz.N();
			hF.N();
			hC.N();
			ho.N();
			hS.N();
			hh.N();
			hr.N();
			hL.N();
			hn.N();
			hT.N();
			he.N();
			hP.N();
			hI.N();
			hJ.N();
			hg.N();
			hD.N();
			hm.N();
			hY.N();
			hQ.N();
			dtr = 0;
			hU.N();
			hb.N();
			hw.N();
			hx.N();
			hK.N();
			hV.N();
			hA.N();
			hz.N();
			rF.N();
			rC.N();
			rm.N();
			rh.N();
			rr.N();
			return 0;
		}
		
		/// <summary>
		/// Checks a raw reply in duq field by field before it is used. The reply must be at least
		/// 72 bytes long. The offsets match those cK reads: 3 is the '.' delimiter, 4 the returned
		/// ACI, 13 the authorization source, 14 to 17 the sequence number, 18 and 19 the response
		/// code, 20 to 25 the approval code, 26 to 37 the timestamp, 38 to 53 the text, 54 the AVS
		/// code and 55 to 66 the retrieval number. Two FS-terminated fields follow from 68. Hard
		/// errors throw 519; unknown code letters go to f instead.
		/// </summary>
		public override int cb()
		{
			FieldList ac = new FieldList();
			int ad = duq.i();
			h(duq.F(), ad);
			if (ad < 72)
				throw new ru(512, "Response truncated.");
			int ae, af;
			FieldList ag = new FieldList();
            ag.d(duq.u(), 15);

			ag.Ql(1);
			// A copy of the leading bytes is searched for a server error text. In that case only
			// response code 96 and the values at 78, 43 and 47 are kept before 527 is thrown.
			if (ag.p("FORMAT ERROR") || ag.p("SYSTEM ERROR"))
			{
				hm.k("96");
				hL.a(duq.Z(78), 4);
				hn.a(duq.Z(43), 4);
				hT.a(duq.Z(47), 4);
				throw new ru(527, "Server returned a Format or System Error.");
			}
			if (!(duq.Qx(3) == '.'))
				throw new ru(519, "Response contains an invalid Message Delimiter.");
			switch (duq.Qx(4))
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
					f(519, "Response contains an undocumented Returned ACI.");
					break;
				
				
			}
			switch (duq.Qx(13))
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
					f(519, "Response contains an undocumented Authorization Source Code.");
					break;
				
				
			}
			ae = 14;
			for (; ae < 18; ae++)
			{
				if (!cl(duq.Qx(ae)) && duq.Qx(ae) != ' ')
					throw new ru(519, "Response contains an invalid Transaction Sequence Number.");
			}
			
			if (!cE(duq.Qx(18)))
				throw new ru(519, "Response contains an invalid Response Code.");
			if (!cE(duq.Qx(19)))
				throw new ru(519, "Response contains an invalid Response Code.");
			ae = 20;
			for (; ae < 26; ae++)
			{
				if (!cE(duq.Qx(ae)) && duq.Qx(ae) != ' ')
					throw new ru(519, "Response contains an invalid Approval Code.");
			}
			ae = 26;
			for (; ae < 38; ae++)
			{
				if (!cl(duq.Qx(ae)))
					throw new ru(519, "Response contains an invalid timestamp.");
			}
			ae = 38;
			for (; ae < 54; ae++)
			{
				if (!cE(duq.Qx(ae)) && duq.Qx(ae) != ' ' && duq.Qx(ae) != '-' && duq.Qx(ae) != '.' && duq.Qx(ae) != '^' && duq.Qx(ae) != '/')
					throw new ru(519, "Response contains an invalid Response Text.");
			}
			if (!cE(duq.Qx(54)) && duq.Qx(54) != ' ')
				f(519, "Response contains an undocumented AVS Result Code.");
			ae = 55;
			for (; ae < 67; ae++)
			{
				if (!cE(duq.Qx(ae)) && duq.Qx(ae) != ' ')
					throw new ru(519, "Response contains an invalid Retrieval Reference Number.");
			}
			ae = 68;
			af = 0;
			// The transaction id runs to FS and may have at most 15 characters, so a 16th non-FS
			// character throws. The validation code after it allows at most 4.
			for (; duq.Qx(ae + af) != 28 ; af++)
			{
				if (af >= 15)
					throw new ru(519, "Response contains an invalid Transaction Id (too long).");
				if (!cE(duq.Qx(ae + af)) && duq.Qx(ae + af) != ' ')
					throw new ru(519, "Response contains an invalid Transaction Id.");
			}
			ae += af + 1;
			af = 0;
			for (; duq.Qx(ae + af) != 28; af++)
			{
				if (af >= 4)
					throw new ru(519, "Response contains an invalid Validation code (too long).");
				if (!cE(duq.Qx(ae + af)) && duq.Qx(ae + af) != ' ')
					throw new ru(519, "Response contains an invalid Validation code.");
			}
			ae += af + 1;
			// An ETX right after these fields ends a reply that has no groups.
			if (duq.Qx(ae) == 3)
				return 0;
			ac.d(duq.Z(ae), 3);
			ae += 3;
			// Only group 007 is checked further. M, N, P, S and U are known, a GS right after the
			// group id steps back so that nothing is consumed, and an ETX is accepted.
			if (ac.s("007"))
			{
				switch (duq.Qx(ae++))
				{
					
					
					case 'M': 
					case 'N': 
					case 'P': 
					case 'S': 
					case 'U': 
						break;
					
					
					case '\u001D': 
						--ae;
						break;
					
					
					case '\u0003': 
						break;
					
					
					default: 
						f(519, "Response contains an undocumented CVV2 Response Code.");
						break;
					
					
				}
				if (duq.Qx(ae) == 3)
					return 0;
			}
			return 0;
		}
		
		/// <summary>
		/// Copies a reply into the response pads. Fixed fields go through F, which trims to the
		/// available length; then the two FS-terminated fields go to hJ and hg; then each optional
		/// group is read. The group loop parses only at an FS or GS. Any other byte is passed over
		/// by the ad++ at the end, so unknown groups and leftover data are skipped up to the next
		/// separator. A zero byte or ETX ends the loop.
		/// </summary>
		public virtual int cK(FieldList ac)
		{
			this.F(hC, ac.Z(4), 1);
			this.F(hn, ac.Z(5), 4);
			this.F(hT, ac.Z(9), 4);
			this.F(hD, ac.Z(13), 1);
			this.F(hL, ac.Z(14), 4);
			this.F(hm, ac.Z(18), 2);
			this.F(hP, ac.Z(20), 6);
			this.F(hh, ac.Z(26), 6);
			this.F(hr, ac.Z(32), 6);
			this.F(hI, ac.Z(38), 16);
			this.F(hF, ac.Z(54), 1);
			this.F(he, ac.Z(55), 12);
			this.F(hV, ac.Z(67), 1);
			int ad = 68;
			while (ac.Qx(ad) != 28)
			{
				// A zero byte before the FS throws 519, and so does the same case for hg below.
				if (ac.Qx(ad) == 0)
					throw new ru(519, "Missing field separator.");
				hJ.m(ac.Qx(ad++));
			}
			ad++;
			while (ac.Qx(ad) != 28)
			{
				if (ac.Qx(ad) == 0)
					throw new ru(519, "Missing field separator.");
				hg.m(ac.Qx(ad++));
			}
			while (ac.Qx(ad) != 0 && ac.Qx(ad) != 3)
			{
				if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29)
				{
					ad++;
					// An ETX right after a separator ends parsing. A GS right after another
					// separator is skipped with continue, which leaves ad on the GS for the next
					// pass.
					if (ac.Qx(ad) == 3)
						return 0;
					if (ac.Qx(ad) == 29)
						continue;
					if (e(ac.Z(ad), "001", 3) == 0)
					{
						// Group 001 maps one letter to dtr, and an empty group gives 0.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29)
							dtr = 0;
						else
						{
							switch (ac.Qx(ad))
							{
								
								
								case 'B': 
									dtr = 1;
									break;
								
								
								case 'D': 
									dtr = 2;
									break;
								
								
								case 'R': 
									dtr = 3;
									break;
								
								
								case 'S': 
									dtr = 4;
									break;
								
								
								case '0': 
									dtr = 0;
									break;
								
								
								default: 
									dtr = 0;
									break;
								
								
							}
						}
					}
					else if (e(ac.Z(ad), "007", 3) == 0)
					{
						// Group 007 puts one character into mz. When the group is empty, ad steps
						// back so that the final ad++ lands on the GS or ETX again and the outer
						// loop sees it.
						ad += 3;
						if (ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							--ad;
						else
							mz.m(ac.Qx(ad));
					}
					else if (e(ac.Z(ad), "017", 3) == 0)
					{
						// Group 017 puts one character into hY, and the pad is cleared when an FS
						// follows at once.
						ad += 3;
						if (ac.Qx(ad) == 28)
							hY.N();
						else
							hY.m(ac.Qx(ad));
					}
					else if (e(ac.Z(ad), "022", 3) == 0)
					{
						ad += 3;
						bool cp = true;
						// Group 022 holds repeated amount entries. Types 01, 02, 10 and 80 are
						// read as 12 characters at an offset past their header (3+7+2). Other
						// types are skipped 22 bytes at a time until a 28, 29 or 3 is seen.
						do
						{
							if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							{
								cp = false;
								--ad;
								break;
							}
							ad += 3;
							BitPad cq = new BitPad();
							cq.k(ac.Z(ad));
							cq.E(0, 2);
							if (cq.o() == "01" || cq.o() == "02" || cq.o() == "10" || cq.o() == "80")
							{
								ad += 7;
								BitPad cx = new BitPad();
								cx.k("");
								int cy = 12;
								ad += 2;
								cx.p(ac.Z(ad));
								cx.E(0, cy);
								if (cq.o() == "01")
									hw.k(cx.o());
								else if (cq.o() == "02")
									hx.k(cx.o());
								else if (cq.o() == "10")
									hb.k(cx.o());
								else if (cq.o() == "80")
								{
									hK.k(cx.o());
									// For bg() 2, a returned cash-over amount whose numeric value
									// is 0 is dropped.
									if (bg() == 2 && hK.C() == 0)
									{
										hK.N();
									}
								}
								ad += 13;
							}
							else
							{
								if (cp)
								{
									ad += 22;
								}
							}
						}
						while (cp);
					}
					else if (e(ac.Z(ad), "024", 3) == 0)
					{
						// Groups 024, 034, 048 and 074 each take a fixed width (2, 2, 5 and 2) or
						// clear their pad when the group is empty.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							hQ.N();
						else
							hQ.a(ac.Z(ad), 2);
					}
					else if (e(ac.Z(ad), "034", 3) == 0)
					{
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							hU.N();
						else
							hU.a(ac.Z(ad), 2);
					}
					else if (e(ac.Z(ad), "048", 3) == 0)
					{
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							hA.N();
						else
							hA.a(ac.Z(ad), 5);
					}
					else if (e(ac.Z(ad), "049", 3) == 0)
					{
						// Group 049 runs to the nearest FS, GS or ETX after ad, or to the end of
						// the buffer if none is found, and goes into dux. For GS and ETX only
						// positions above 0 count as found. For example, with FS at 40 and GS at
						// 35, dw becomes 35.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							dux.N();
						else
						{
							int dw = ac.w((byte) (28), ad);
							if (dw < 0 || (ac.w((byte) (29), ad) > 0 && ac.w((byte) (29), ad) < dw))
							{
								dw = ac.w((byte) (29), ad);
							}
							if (ac.w((byte) (3), ad) > 0 && (dw < 0 || ac.w((byte) (3), ad) < dw))
							{
								dw = ac.w((byte) (3), ad);
							}
							int dx = 0;
							if (dw < 0)
								dx = ac.i() - ad;
							else
								dx = dw - ad;
							dux.a(ac.Z(ad), dx);
						}
					}
					else if (e(ac.Z(ad), "053", 3) == 0)
					{
						// Group 053 puts everything up to the next FS into hS; that FS is stepped
						// over and the token up to the nearest separator goes into CP. CP is the
						// pad k and Eb send as the request token, so later requests with br() 0
						// send the returned token until op or z clear it.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
						{
							hS.N();
							CP.N();
						}
						else
						{
							int ek = ac.w((byte) (28), ad);
							int el = 0;
							if (ek < 0)
								el = ac.i() - ad;
							else
								el = ek - ad;
							hS.a(ac.Z(ad), el);
							ad += el;
							ek = ac.w((byte) (28), ad);
							if (ek == ad)
							{
								ad++;
								ek = ac.w((byte) (28), ad);
							}
							if (ek < 0 || (ac.w((byte) (29), ad) > 0 && ac.w((byte) (29), ad) < ek))
							{
								ek = ac.w((byte) (29), ad);
							}
							if (ac.w((byte) (3), ad) > 0 && (ek < 0 || ac.w((byte) (3), ad) < ek))
							{
								ek = ac.w((byte) (3), ad);
							}
							el = 0;
							if (ek < 0)
								el = ac.i() - ad;
							else
								el = ek - ad;
							CP.a(ac.Z(ad), el);
						}
					}
					else if (e(ac.Z(ad), "055", 3) == 0)
					{
						// Group 055 puts the text up to the nearest separator into ho, which ct
						// passes to ad.Q with the request EMV data.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
							ho.N();
						else
						{
							int eu = ac.w((byte) (28), ad);
							if (eu < 0 || (ac.w((byte) (29), ad) > 0 && ac.w((byte) (29), ad) < eu))
							{
								eu = ac.w((byte) (29), ad);
							}
							if (ac.w((byte) (3), ad) > 0 && (eu < 0 || ac.w((byte) (3), ad) < eu))
							{
								eu = ac.w((byte) (3), ad);
							}
							int ev = 0;
							if (eu < 0)
								ev = ac.i() - ad;
							else
								ev = eu - ad;
							ho.a(ac.Z(ad), ev);
						}
					}
					else if (e(ac.Z(ad), "061", 3) == 0)
					{
						// Group 061 puts one character into rF unless the group is empty; rF
						// appears as SQI in ct and is copied by F.
						ad += 3;
						char fa = ac.Qx(ad);
						rF.N();
						switch (fa)
						{
							
							
							case '\u001C':
							case '\u001D': 
							case '\u0003': 
								break;
							
							
							default: 
								rF.m(fa);
								break;
							
							
						}
					}
					else if (e(ac.Z(ad), "062", 3) == 0)
					{
						// Group 062 holds up to three FS-separated parts of 2, 4 and 1 characters,
						// read into rh, hz and rC. An FS in place of a part leaves that part empty
						// and moves on; a GS or ETX stops the group.
						ad += 3;
						char fe = ac.Qx(ad);
						rh.N();
						hz.N();
						rC.N();
						if (fe != 29 && fe != 3)
						{
							if (fe != 28)
							{
								rh.a(ac.Z(ad), 2);
								ad += 2;
							}
							++ad;
							fe = ac.Qx(ad);
							if (fe != 29 && fe != 3)
							{
								if (fe != 28)
								{
									hz.a(ac.Z(ad), 4);
									ad += 4;
								}
								++ad;
								fe = ac.Qx(ad);
								if (fe != 29 && fe != 3)
								{
									if (fe != 28)
									{
										rC.a(ac.Z(ad), 1);
										ad++;
									}
								}
							}
						}
					}
					else if (e(ac.Z(ad), "072", 3) == 0)
					{
						// Group 072 splits the first three characters into mU (2) and mb (1) and
						// also keeps all three in rm, so the reply overwrites the request values
						// read by vg and vx.
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
						{
							mU.N();
							mb.N();
							rm.N();
						}
						else
						{
							mU.a(ac.Z(ad), 2);
							mb.a(ac.Z(ad + 2), 1);
							rm.a(ac.Z(ad), 3);
						}
					}
					else if (e(ac.Z(ad), "074", 3) == 0)
					{
						ad += 3;
						if (ac.Qx(ad) == 28 || ac.Qx(ad) == 29 || ac.Qx(ad) == 3)
						{
							rr.N();
						}
						else
						{
							rr.a(ac.Z(ad), 2);
						}
					}
				}
				ad++;
			}
			return 0;
		}
		
		/// <summary>
		/// Clears ac, then copies at most ae characters of ad into it; a shorter ad is copied
		/// whole. Returns 0.
		/// </summary>
		public int F(BitPad ac, string ad, int ae)
		{
			int af = 0;
			ac.N();
			int ag = q(ad);
			if (ae > ag)
				ae = ag;
			for (int al = 0; al < ae; al++)
			{
				ac.m(ad[al]);
			}
			return af;
		}
		
		public int En(string ac)
		{
			return k(ac, false);
		}
		
		/// <summary>
		/// Writes the common request header into a cleared dtc and, except for TA and TD, the
		/// account data source and card data. The entry source must be 0 to 4, 6 or 7. The first
		/// byte after STX is Y with a token, X with a BH value when ad is true, W with a BH value
		/// otherwise, T when ad is true and D in all other cases. The token and BH cases also
		/// require br() 0.
		/// </summary>
		public int k(string ac, bool ad)
		{
			int ae;
			int af = dtb.g();
			ae = af;
            if ((ae < 0 || ae > 4) && ae != 6 && ae != 7)
            {
                throw new ru(593, "Invalid EntryDataSource value specified. Please see help file for valid values for TSYS.");
            }
			// dtc is cleared here, so En and k must run before any other part of a request is
			// appended.
			dtc.h();
			duA.i(dtc, (byte) (2));
			if (br() == 0 && BN().Length > 0)
			{
				duA.F(dtc, 'Y');
			}
			else if (br() == 0 && ad && BH().Length > 0)
			{
				duA.F(dtc, 'X');
			}
			else if (br() == 0 && BH().Length > 0)
			{
				duA.F(dtc, 'W');
			}
			else if (ad)
			{
				duA.F(dtc, 'T');
			}
			else
			{
				duA.F(dtc, 'D');
			}
			// Second header byte: 4 in interleaved mode or when ad is true without By(), otherwise
			// 0.
			dtc.w(dud?'4':(ad && !By())?'4':'0');
			duA.F(dtc, '.');
			duA.F(dtc, base.F(), 6);
			duA.F(dtc, base.Q(), 12);
			duA.F(dtc, base.Z(), 4);
			duA.F(dtc, bt(), 4);
			// When EMV data is present, the device code field is X instead of bF().
			duA.g(dtc, vZ().Length > 0?"X":bF(), 1);
			duA.g(dtc, bD(), 1);
			duA.F(dtc, w(), 3);
			duA.F(dtc, base.g(), 3);
			duA.g(dtc, bu(), 9);
			duA.F(dtc, base.s(), 2);
			duA.F(dtc, bb(), 3);
			duA.F(dtc, h(), 4);
			duA.g(dtc, vK(), 1);
			duA.u(dtc, bi(), 4);
			duA.g(dtc, ac, 2);
			duA.g(dtc, vv(), 1);
			// TA and TD requests carry X in place of the account data source and no card data.
			if (F(ac, "TA") == 0 || F(ac, "TD") == 0)
			{
				duA.g(dtc, "X", 1);
			}
			else
			{
				// An empty account data source is filled from the entry source through Wbn.ld. The
				// stored value keeps that default for later requests.
				if (vH().Length == 0)
				{
					bf(Wbn.ld(dtb.g()));
				}
				// With br() 1 and a positive bw(), an account data source of @ becomes +, and any
				// other value goes through K.q(). After the source, a v marker, bw() as two digits
				// and bc() follow.
				if (br() == 1 && bw() > 0)
				{
					if (K.x("@"))
					{
						K.k("+");
					}
					else
					{
						K.q();
					}
				}
				if (br() == 0 && BN().Length > 0)
				{
					duA.g(dtc, "@", 1);
				}
				else if (br() == 0 && dtw.J() > 0)
				{
					duA.g(dtc, vH().Length == 0?"G":vH(), 1);
				}
				else
				{
					duA.g(dtc, vH(), 1);
				}
				if (br() == 1 && bw() > 0)
				{
					duA.g(dtc, "v", 1);
					duA.F(dtc, bw(), 2, '0', 2);
					duA.u(dtc, bc());
					duA.i(dtc, (byte) (28));
				}
				// With a token, br() 0 and non-manual entry, dtb.i(4) is called before the entry
				// source is read again below.
				if (br() == 0 && BN().Length > 0 && !dtb.n())
				{
					dtb.i(4);
				}
				int cm;
				int co = dtb.g();
				cm = co;
				// Track data can go only with H values 1 and 3 to 9; 0 and 2 throw 544, and so
				// does an empty track.
				if (cm == 0 || cm == 1 || cm == 6)
				{
					if (H != 1 && H != 3 && H != 4 && H != 5 && H != 6 && H != 7 && H != 8 && H != 9)
						throw new ru(544, "Track1 or Track2 MagneticStripe data can only be sent for card present (retail) transactions.");
					if (dtb.p().Length == 0)
						throw new ru(544, "EntryDataSource indicates track data present, but MagneticStripe is empty.");
					duA.u(dtc, dtb.p());
				}
				else
				{
					// Manual entry needs either a card number or a token. The token replaces the
					// number, which is otherwise written through duA.m with 22 and a zero pad
					// character.
					if (dtb.C().Length == 0 && BN().Length == 0)
						throw new ru(544, "EntryDataSource indicates a manually entry, but the card Number is empty.");
					if (br() == 0 && BN().Length > 0)
					{
						duA.u(dtc, BN());
					}
					else
					{
						duA.m(dtc, dtb.C(), 22, '\0', 0);
					}
					duA.i(dtc, (byte) (28));
					duA.u(dtc, dtb.L(), 2);
					duA.u(dtc, dtb.Y(), 2);
					duA.i(dtc, (byte) (28));
					// dtb.i() follows only when a BH value is set and there is no token.
					if (br() == 0 && BH().Length > 0 && BN().Length == 0)
						duA.u(dtc, dtb.i());
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Maps H to a request code (54, 56, 64, 66, 58, 68, CR, CS, 5L or 6L), each ending in a
		/// zero character, and hands it to Eb. With dtz set and H not 6 or 7, card types 1 and 7
		/// with base.g() 840 use 6B for H 2 and 3 and 5B otherwise; all other cases use 66 and 56.
		/// A special condition from CJ overrides both with 67 for H 2 and 3 and 57 otherwise. For
		/// example, H 3 with dtz set and card type 4 gives 66.
		/// </summary>
		public virtual int cW()
		{
			string ac = "";
			int ad = Ej(dtb);
			switch (H)
			{
				
				
				case 1: 
					ac = "54\0"; 
					break;
				
				
				case 0: 
					ac = "56\0"; 
					break;
				
				
				case 3: 
					ac = "64\0"; 
					break;
				
				
				case 2: 
					ac = "66\0"; 
					break;
				
				
				case 4: 
					ac = "58\0"; 
					break;
				
				
				case 5: 
					ac = "68\0"; 
					break;
				
				
				case 6: 
					ac = "CR\0";
					break;
				
				
				case 7: 
					ac = "CS\0";
					break;
				
				
				case 8: 
					ac = "5L\0";
					break;
				
				
				case 9: 
					ac = "6L\0";
					break;
				
				
				default: 
					throw new ru(508, "Invalid transaction type.");
				
				
			}
			if (dtz && H != 6 && H != 7)
			{
				if (B(base.g(), "840") == 0 && (ad == 1 || ad == 7))
				{
					if (H == 2 || H == 3)
						ac = "6B\0";
					else
						ac = "5B\0";
				}
				else
				{
					if (H == 2 || H == 3)
						ac = "66\0";
					else
						ac = "56\0";
				}
			}
			if (oN() || oc())
			{
				if (H == 3 || H == 2)
					ac = "67\0";
				else
					ac = "57\0";
			}
			return Eb(ac);
		}
		
		protected internal int Eb(string ac)
		{
			int ad = Ej(dtb);
			bool ae = vK() == "I" && C.J() > 0 && m.J() > 0 && dtg.J() > 0 && r.J() > 0 && dth.J() > 0;
			En(ac);
			// When either value read by BK or Bv is set, both are sent as 16-character fields in
			// place of the address and zip.
			if (BK().Length > 0 || Bv().Length > 0)
			{
				duA.i(dtc, (byte) (28));
				duA.g(dtc, BK(), 16);
				duA.g(dtc, Bv(), 16);
			}
			else
			{
				// Extended AVS without manual entry leaves the field empty, because group 029
				// carries the data. Otherwise the address (19) and zip (9) are written, with a
				// space between them when both are present.
				if (!dtb.n() && BJ())
				{
					duA.i(dtc, (byte) (28));
				}
				else
				{
					duA.i(dtc, (byte) (28));
					duA.m(dtc, J(), 19, '\0', 0);
					if (J().Length != 0 && Z().Length != 0)
					{
						duA.F(dtc, ' ');
					}
					duA.m(dtc, Z(), 9, '\0', 0);
				}
			}
			duA.i(dtc, (byte) (28));
			duA.i(dtc, (byte) (28));
			duA.u(dtc, vF());
			duA.i(dtc, (byte) (28));
			duA.i(dtc, (byte) (28));
			// Market data is sent only for card types 1 and 7 outside incremental requests. bg()
			// 6, then bg() 5, then dtz, then bg() 1 with an MSDI value decide what is written, in
			// that order. For example, bg() 5 with E(2) and o(3) writes B, H and 3 in a 2-wide
			// field.
			if (!ae && (ad == 1 || ad == 7))
			{
				if (bg() == 6)
				{
					dtc.x(" A");
					duA.u(dtc, o(), 2);
				}
				else if (bg() == 5)
				{
					switch (M())
					{
						
						
						case 1: 
							dtc.w('D');
							break;
						
						
						case 2: 
							dtc.w('B');
							break;
						
						
						case 3:
							dtc.w('S');
							break;
						
						
						default: 

							dtc.w(' ');
							break;
						
						
					}
					dtc.w('H');
					duA.u(dtc, o(), 2);
				}
				else if (BR())
				{
					dtc.x(" B00");
				}
				else if (bg() == 1 && vN().Length > 0)
				{
					duA.u(dtc, " ");
					duA.u(dtc, vN());
					duA.u(dtc, "00");
				}
			}
			duA.i(dtc, (byte) (28));
			// bg() 4 uses base.p() as the second merchant field; other values use i().
			if (bg() == 4)
			{
				if (q(base.J()) > 0 || q(base.p()) > 0 || q(base.V()) > 0)
				{
					duA.g(dtc, base.J(), 25);
					duA.g(dtc, base.p(), 13);
					duA.g(dtc, base.V(), 2);
				}
			}
			else
			{
				if (q(base.J()) > 0 || q(i()) > 0 || q(base.V()) > 0)
				{
					duA.g(dtc, base.J(), 25);
					duA.g(dtc, i(), 13);
					duA.g(dtc, base.V(), 2);
				}
			}
			duA.i(dtc, (byte) (28));
			// Incremental requests send the id padded to 15 characters, then the approval code,
			// date, time and retrieval number at 6, 6, 6 and 12 characters.
			if (ae)
			{
				duA.h(dtc, C, 15, ' ', 1);
				duA.i(dtc, (byte) (28));
				duA.w(dtc, r, 6);
				duA.w(dtc, m, 6);
				duA.w(dtc, dtg, 6);
				duA.w(dtc, dth, 12);
			}
			else
			{
				if (vI() && x().Length > 0 && (ad == 1 || ad == 7 || ad == 4 || ad == 5 || ad == 6 || ad == 9))
				{
					duA.h(dtc, dtf, 15, ' ', 1);
					duA.i(dtc, (byte) (28));
				}
				else
				{
					duA.i(dtc, (byte) (28));
				}
			}
			duA.i(dtc, (byte) (28));
			bool af = true;
			// Group 001 goes first when dtq is set, and af turns false so that every following
			// group gets a GS.
			if (dtq && (ad == 1 || ad == 7 || ad == 2))
			{
				duA.u(dtc, "001");
				duA.u(dtc, "!010");
				af = false;
			}
			int ag;
			if (dtb.n())
			{
				// cx skips the 007 group in two cases: bg() 4 with cardholder id N and ECI 2 or 3,
				// or card types 1 and 7 with dul set and no BH value.
				bool cx = (bg() == 4 && vv() == "N" && (vo() == "2" || vo() == "3")) || ((ad == 1 || ad == 7) && dul && BH().Length <= 0);
				if (!cx)
				{
					// cz holds the verification value, or three spaces when a BH value is set or
					// the value is empty. It then goes to qj with 4 when longer than 4 and with 3
					// when shorter than 3.
					BitPad cz = new BitPad();
					if (br() == 0 && BH().Length > 0)
						cz.k("   ");
					else
						cz.k(dtb.i());
					if (cz.J() == 0)
						cz.p("   ");
					if (cz.J() > 4)
						cz.qj(4);
					if (cz.J() < 3)
						cz.qj(3);
					if (!af)
					{
						duA.i(dtc, (byte) (29));
					}
					duA.u(dtc, "007");
					// The group starts with two indicator characters: the CVV2Option value, or the
					// presence code from Wbn.lf followed by 1 when that code is 1 and 0 otherwise.
					// A 3-character value gets a space before it, so 3- and 4-character values
					// take the same width.
					if (vW().Length > 0)
					{
						duA.g(dtc, vW(), 2);
						if (cz.J() == 3)
						{
							dtc.w(' ');
						}
					}
					else
					{
						duk.h();
						duk.V(Wbn.lf(dtb.d()));
						duA.u(dtc, duk.u());
						if (duk.u() == "1")
						{
							duA.F(dtc, '1');
						}
						else
						{
							duA.F(dtc, '0');
						}
						if (cz.J() == 3)
						{
							duA.F(dtc, ' ');
						}
					}
					duA.h(dtc, cz);
					af = false;
				}
			}
			if (vc().Length > 0 && br() == 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				duA.u(dtc, "011");
				duA.g(dtc, vc(), 1);
				af = false;
			}
			// ECI goes out as group 014, except for H 4 and 5 when br() is 0.
			if (Q.J() > 0 && ((H != 4 && H != 5) || br() != 0))
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				duA.u(dtc, "014");
				duA.g(dtc, vo(), 1);
				af = false;
			}
			// XID and CAVV are sent together as group 017. The XID field is 40 wide, or 0 wide
			// when empty, and the 40-wide CAVV field follows it.
			if (dtn.J() > 0 || U.J() > 0)
			{
				FieldList dw = new FieldList();
				FieldList dx = new FieldList();
				dw.F(dtn);
				dw.J();
				dw.Q();
				dx.F(U);
				dx.Q();
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				duA.u(dtc, "017");
				duA.g(dtc, dx.u(), q(dx.u()) == 0?0:40);
				duA.g(dtc, dw.u(), 40);
				af = false;
			}
			if ((ad == 1 || ad == 7) && BW().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("018");
				dtc.x(BW());
				af = false;
			}
			// Group 020 is attempted when either the developer id or the version is set, and Eo
			// throws if only one of them is.
			if (duy.J() > 0 || base.X.J() > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				Eo(dtc);
				af = false;
			}
			// Group 022 is always written, even with no entries.
			if (!af)
			{
				duA.i(dtc, (byte) (29));
			}
			duA.u(dtc, "022");
			ag = 0;
			// A cash-over amount needs partial auths on card type 4 with bg() 1 or 3, or with bg()
			// 2 when br() is 1. For any other card type it throws 544.
			if (dts && ad == 4 && ve().Length > 0)
			{
				if ((bg() == 1 || bg() == 3) || (br() == 1 && bg() == 2))
				{
					I(dtc, "00", "80", ve());
					ag++;
				}
				else
				{
					if (br() == 1)
						throw new ru(544, "CashOverAmount is only available for the Retail, Grocery Store, and Restaurant industry types.");
					else
						throw new ru(544, "CashOverAmount is only available for the Retail and Grocery Store industry types.");
				}
			}
			else if (ad != 4 && ve().Length > 0)
			{
				throw new ru(544, "CashOverAmount is only valid for Discover cards.");
			}
			if (br() == 0 && dtm.x("I") && T().Length > 0 && (ad == 1 || ad == 7 || ad == 4 || ad == 5 || ad == 6 || ad == 9))
			{
				I(dtc, "00", "43", T());
				ag++;
			}
			if (br() == 0 && (ad == 4 || ad == 5 || ad == 6 || ad == 9) && A().Length > 0 && s().Length > 0)
			{
				I(dtc, s(), "57", A());
				ag++;
			}
			// Room is kept for four entries: dtc.V(5, 28) runs once for each missing one, so a
			// single entry makes it run three times.
			if (ag > 0)
			{
				for (int et = ag; et < 4; et++)
				{
					dtc.V(5, (byte) (28));
				}
			}
			// Because group 022 was written, af is false from here on, so 024 and 026 always get a
			// GS.
			af = false;
			if ((ad == 2 || ad == 8) && !dul)
			{
				duA.i(dtc, (byte) (29));
				duA.u(dtc, "024");
			}
			if (EE(ad).Length > 0)
			{
				duA.i(dtc, (byte) (29));
				duA.u(dtc, "026");
				duA.u(dtc, EE(ad));
				duA.i(dtc, (byte) (28));
			}
			if (Bc().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("025");
				dtc.x(Bc());
				duA.i(dtc, (byte) (28));
				af = false;
			}
			// od rebuilds the POS data code from CC each time, and BB's 12 characters are then
			// sent as group 027.
			if (BF().Length > 0 || vZ().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				od();
				dtc.x("027");
				duA.g(dtc, BB(), 12);
			}
			// The 028 groups are for card type 3 only: BM's record when set, then either Bq's
			// record when bg() is 7 or Bp's record. oU, oT and oA parse the name=value strings
			// again just before formatting.
			if (Bo().Length > 0 && ad == 3)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				oU();
				dtc.x("028");
				dtc.x(BM());
				duA.i(dtc, (byte) (28));
			}
			if (Bx().Length > 0 && ad == 3 && bg() == 7)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				oT();
				dtc.x("028");
				dtc.x(Bq());
				duA.i(dtc, (byte) (28));
			}
			else if (Bg().Length > 0 && ad == 3)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				oA();
				dtc.x("028");
				dtc.x(Bp());
				duA.i(dtc, (byte) (28));
			}
			// Extended AVS for card types 3 and 4: zip (9) and address (19), then a run of empty
			// FS fields, then GS and 048 to request that reply group.
			if (BJ() && (ad == 3 || ad == 4))
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("029");
				duA.g(dtc, Z(), 9);
				duA.i(dtc, (byte) (28));
				duA.g(dtc, J(), 19);
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (28));
				duA.i(dtc, (byte) (29));
				dtc.x("048");
			}
			// For br() 1, a device id takes group 062 before the token requestor id, and a device
			// id longer than 4 characters throws 593.
			if (br() == 1 && BL().Length > 0)
			{
				if (BL().Length > 4)
					throw new ru(593, "HeartlandDeviceId must be 4 characters or less.");
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("062");
				dtc.x("002");
				duA.g(dtc, BL(), 4);
			}
			else if (BA())
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("062");
				duA.u(dtc, FN());
				duA.i(dtc, (byte) (28));
				oh(false);
			}
			if (bs().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("049");
				duA.u(dtc, bs());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && BH().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("052");
				duA.u(dtc, "V");
				duA.u(dtc, BH());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && Be() && BN().Length <= 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("053");
			}
			if (vZ().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("055");
				duA.u(dtc, vZ());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && (ad == 1 || ad == 7) && vd().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("056");
				duA.u(dtc, vd());
			}
			if (ad == 1 || ad == 7)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("034");
			}
			if ((FK().Length > 0 || Fv().Length > 0) && (ad == 2 || ad == 8))
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("060");
				if (Fv().Length > 0)
				{
					duA.F(dtc, Fv(), 1);
				}
				duA.i(dtc, (byte) (28));
				if (FK().Length > 0)
				{
					duA.u(dtc, FK());
				}
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && ad == 1)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("061");
			}
			if (ad == 3 && FR().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				// Group 063 for card type 3 with a seller id needs all location values and the
				// aggregator name. The lengths are checked here: postal 5 to 10, name up to 30,
				// address up to 20, region up to 3, country exactly 3. City, region and country
				// are written through g with 13, 3 and 3.
				if (FU().Length == 0)
					throw new ru(593, "Required LocationDetailName is missing.");
				if (FT().Length == 0)
					throw new ru(593, "Required LocationDetailAddress is missing.");
				if (FA().Length == 0)
					throw new ru(593, "Required LocationDetailPhone is missing.");
				if (Fs().Length == 0)
					throw new ru(593, "Required LocationDetailEmail is missing.");
				if (Fe().Length == 0)
					throw new ru(593, "Required LocationDetailPostal is missing.");
				if (FJ().Length == 0)
					throw new ru(593, "Required LocationDetailCity is missing.");
				if (FI().Length == 0)
					throw new ru(593, "Required LocationDetailRegion is missing.");
				if (FH().Length == 0)
					throw new ru(593, "Required LocationDetailCountry is missing.");
				if (Fd().Length == 0)
					throw new ru(593, "Required AmexAggregatorName is missing.");
				if (Fe().Length < 5 || Fe().Length > 10)
					throw new ru(593, "LocationDetailPostal should be 5-10 bytes long.");
				if (FU().Length > 30)
					throw new ru(593, "LocationDetailName must be up to 30 bytes long.");
				if (FT().Length > 20)
					throw new ru(593, "LocationDetailAddress must be up to 20 bytes long.");
				if (FI().Length > 3)
					throw new ru(593, "LocationDetailRegion cannot be greater than 3 bytes long.");
				if (FH().Length != 3)
					throw new ru(593, "LocationDetailCountry must be 3 bytes long.");
				BitPad ie = new BitPad();
				dtc.x("063");
				duA.u(dtc, FR());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, FU());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, FT());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, FA());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, Fs());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, Fe());
				duA.i(dtc, (byte) (28));
				duA.g(dtc, FJ(), 13);
				duA.i(dtc, (byte) (28));
				duA.g(dtc, FI(), 3);
				duA.i(dtc, (byte) (28));
				duA.g(dtc, FH(), 3);
				duA.i(dtc, (byte) (28));
				duA.u(dtc, Fd());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && (ad == 2 || ad == 8) && Fc().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("064");
				duA.u(dtc, Fc());
			}
			switch (ad)
			{
				
				
				case 2: 
				case 8: 
				case 1: 
				case 7: 
				case 4: 
				case 5: 
				case 6: 
				case 9: 
					if (FB().Length > 0)
					{
						if (!af)
						{
							duA.i(dtc, (byte) (29));
						}
						// For card types 4, 5, 6 and 9, the PF identifier and sub-merchant id are
						// cleared through op("") and oU("") before the group is written, and they
						// stay cleared afterwards.
						switch (ad)
						{
							
							
							case 4: 
							case 5: 
							case 6: 
							case 9: 
								op("");
								oU("");
								break;
							
							
						}
						dtc.x("066");
						duA.m(dtc, BZ(), 11, '0', 2);
						duA.i(dtc, (byte) (28));
						duA.u(dtc, FB());
						duA.i(dtc, (byte) (28));
						duA.m(dtc, FF(), 15, ' ', 1);
						duA.i(dtc, (byte) (28));
						duA.u(dtc, FM());
						duA.i(dtc, (byte) (28));
						duA.u(dtc, Fo());
						duA.i(dtc, (byte) (28));
						duA.u(dtc, Fq());
						duA.i(dtc, (byte) (28));
						duA.u(dtc, Fx());
						duA.i(dtc, (byte) (28));
				}
					break;

			}
			if (br() == 0)
			{
				if (ad == 2 || ad == 8)
				{
					if (Fp().Length > 0 && H != 4 && H != 5)
					{
						if (!af)
						{
							duA.i(dtc, (byte) (29));
						}
						dtc.x("067");
						duA.u(dtc, Fp());
					}
				}
			}
			// Group 068 goes out when oR accepts the ECI or the profile date differs from eight
			// zeros. Its flag is N for eight zeros and Y otherwise.
			if (br() == 0 && (ad == 4 || ad == 5 || ad == 6 || ad == 9) && (oR() || !(Fg() == "00000000")))
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("068");
				duA.u(dtc, (Fg() == "00000000"?"N":"Y"));
				duA.i(dtc, (byte) (28));
				duA.u(dtc, Fg());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && FL().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("069");
				duA.u(dtc, FL());
			}
			if (br() == 0 && (ad == 1 || ad == 7) && vU().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("071");
				duA.u(dtc, vU());
			}
			// Group 072 needs card type 2, bg() 4, an ECI accepted by oR, and dun. Missing vg and
			// vx values default to 21 and 0, and the vp field is left empty when unset.
			if (ad == 2 && bg() == 4 && oR() && Bs())
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("072");
				duA.u(dtc, vg().Length > 0?vg():"21");
				duA.u(dtc, vx().Length > 0?vx():"0");
				duA.i(dtc, (byte) (28));
				if (vp().Length > 0)
				{
					duA.g(dtc, vp(), 32);
				}
				duA.i(dtc, (byte) (28));
				duA.u(dtc, vL());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, vy());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, vR());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && (ad == 1 || ad == 7) && BR() && FW().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("073");
				duA.u(dtc, FW());
			}
			// Group 074 is flagged when dtl has a non-zero numeric value; Y("0") in z and op keeps
			// it off by default.
			if (br() == 0 && ad == 2 && dtl.C() != 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("074");
			}
			if (br() == 0 && FZ().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("075");
				duA.u(dtc, FZ());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && (MK().Length > 0 || Mv().Length > 0))
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("077");
				duA.u(dtc, MK());
				duA.i(dtc, (byte) (28));
				duA.u(dtc, Mv());
				duA.i(dtc, (byte) (28));
			}
			if (br() == 0 && (ad == 2 || ad == 8) && MB().Length > 0)
			{
				if (!af)
				{
					duA.i(dtc, (byte) (29));
				}
				dtc.x("083");
				duA.u(dtc, MB());
				duA.i(dtc, (byte) (28));
			}
			// ETX closes the message, and the result of duA.J on the final buffer is returned.
			duA.i(dtc, (byte) (3));
			return duA.J(dtc);
		}
		
		/// <summary>
		/// Group 020 carries ba() in 6 characters and by() in 4, followed by two FS. Both the
		/// developer id and the version must be non-empty.
		/// </summary>
		protected internal int Eo(FieldList ac)
		{
			if (duy.J() <= 0 || base.X.J() <= 0)
				throw new ru(544, "Both a DeveloperId and a VersionId must be specified to build Group 020.");
			duA.u(ac, "020");
			duA.g(ac, ba(), 6);
			duA.g(ac, by(), 4);
			duA.i(ac, (byte) (28));
			duA.i(ac, (byte) (28));
			return 0;
		}
		
		/// <summary>
		/// Appends one group 022 entry as five FS-terminated fields: ad, ae, w(), the letter C and
		/// the amount in 12 characters. An empty amount writes nothing, yet the method still
		/// returns 0.
		/// </summary>
		protected internal int I(FieldList ac, string ad, string ae, string af)
		{
			int ag = 0;
			if (q(af) == 0)
				return 0;
			ac.x(ad);
			ac.E(28);
			ac.x(ae);
			ac.E(28);
			ac.x(w());
			ac.E(28);
			ac.x("C");
			ac.E(28);
			duA.F(ac, af, 12);
			ac.E(28);
			return ag;
		}
		
		/// <summary>
		/// Returns the card type the builders branch on. Without manual entry it comes from the
		/// track through CreditCard, and with manual entry from the card number. Any ru thrown
		/// while detecting it yields 0, which none of the card-type branches select.
		/// </summary>
		protected internal int Ej(Wby ac)
		{
			int ad = 0;
			try
			{
				if (!ac.n())
				{
					CreditCard af = new CreditCard();
					af.s(ac.p());
					af.Z();
					ad = af.s();
				}
				else
				{
					ad = CreditCard.E(ac.C());
				}
			}
			catch (ru)
			{
				ad = 0;
			}
			return ad;
		}
		
		/// <summary>
		/// ECI values 5, 6, 7, 8 and A count as true.
		/// </summary>
		protected internal bool oR()
		{
			if (vo() == "5" || vo() == "6" || vo() == "7" || vo() == "8" || vo() == "A")
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Chooses the letter for group 026. With partial auths, br() 1 gives C with a cash-over
		/// amount and A without; otherwise estimated amounts on card types 1 and 7 give F, and
		/// everything else gives A. Without partial auths, only br() 0 estimated amounts on card
		/// types 1 and 7 give E. An empty result omits the group.
		/// </summary>
		protected internal string EE(int ac)
		{
			if (dts)
			{
				if (br() == 1)
				{
					if (ve().Length > 0)
					{
						return "C";
					}
					else
					{
						return "A";
					}
				}
				else if (vJ() && (ac == 1 || ac == 7))
				{
					return "F";
				}
				else
				{
					return "A";
				}
			}
			else if (br() == 0 && vJ() && (ac == 1 || ac == 7))
			{
				return "E";
			}
			else
			{
				return "";
			}
		}
		
		/// <summary>
		/// Rebuilds the 12 POS data code slots from scratch: defaults first, then CC parsed as
		/// name=value pairs split on ';'. Each value must be exactly one character, a second '=' in
		/// a pair throws 502, and an unknown name throws 511. For example, CC CardPresent=1 puts 1
		/// in slot 5 and keeps the other defaults.
		/// </summary>
		protected internal int od()
		{
			int ac = 0;
			BitPad ad = new BitPad();
			dug.e();
			dug.F(12);
			if (jZ(0).Length == 0)
				p(0, "0");
			if (jZ(1).Length == 0)
				p(1, "9");
			if (jZ(2).Length == 0)
				p(2, "9");
			if (jZ(3).Length == 0)
				p(3, "9");
			if (jZ(4).Length == 0)
				p(4, "9");
			if (jZ(5).Length == 0)
				p(5, "9");
			if (jZ(6).Length == 0)
				p(6, "0");
			if (jZ(7).Length == 0)
				p(7, "9");
			if (jZ(8).Length == 0)
				p(8, "9");
			if (jZ(9).Length == 0)
				p(9, "0");
			if (jZ(10).Length == 0)
				p(10, "0");
			if (jZ(11).Length == 0)
				p(11, "1");
			JL ae = new JL();
			ae.T(CC.o(), ";");
			ae.F(true);
			while (ae.u())
			{
				JL cj = new JL();
				cj.T(ae.F(), "=");
				BitPad cm = new BitPad();
				BitPad co = new BitPad();
				cm.k(cj.F());
				cm.F();
				co.k(cj.F());
				co.F();
				if (co.J() != 1)
				{
					ad.N();
					ad.k("An invalid value was specified for the '");
					ad.p(cm.o());
					ad.p("' POSDataCode. Please see the help file.");
					throw new ru(511, ad.o());
				}
				if (cj.u())
				{
					throw new ru(502, "Invalid POSDataCode name-value pair format specified.");
				}
				if (cm.i("CardInputCap"))
				{
					p(0, co.o());
				}
				else if (cm.i("CardholderAuthCap"))
				{
					p(1, co.o());
				}
				else if (cm.i("CardCaptureCap"))
				{
					p(2, co.o());
				}
				else if (cm.i("TerminalOpEnv"))
				{
					p(3, co.o());
				}
				else if (cm.i("CardholderPresent"))
				{
					p(4, co.o());
				}
				else if (cm.i("CardPresent"))
				{
					p(5, co.o());
				}
				else if (cm.i("CardInputMode"))
				{
					p(6, co.o());
				}
				else if (cm.i("CardholderAuthMethod"))
				{
					p(7, co.o());
				}
				else if (cm.i("CardholderAuthEntity"))
				{
					p(8, co.o());
				}
				else if (cm.i("CardOutputCap"))
				{
					p(9, co.o());
				}
				else if (cm.i("TerminalOutputCap"))
				{
					p(10, co.o());
				}
				else if (cm.i("PINCaptureCap"))
				{
					p(11, co.o());
				}
				else
				{
					ad.N();
					ad.k("Invalid POSDataCode name specified: '");
					ad.p(cm.o());
					ad.p("'");
					throw new ru(511, ad.o());
				}
			}
			return ac;
		}
		
		/// <summary>
		/// Parses Cm as '|'-separated name=value pairs into the 9 slots. Values are not checked
		/// here, and slots not named keep their earlier contents.
		/// </summary>
		protected internal int oU()
		{
			int ac = 0;
			BitPad ad = new BitPad();
			JL ae = new JL();
			ae.T(Cm.o(), "|");
			ae.F(true);
			while (ae.u())
			{
				JL af = new JL();
				af.T(ae.F(), "=");
				BitPad ag = new BitPad();
				BitPad ak = new BitPad();
				ag.k(af.F());
				ag.F();
				ak.k(af.F());
				ak.F();
				if (ag.i("CustomerEmail"))
				{
					w(0, ak.o());
				}
				else if (ag.i("CustomerHostName"))
				{
					w(1, ak.o());
				}
				else if (ag.i("BrowserType"))
				{
					w(2, ak.o());
				}
				else if (ag.i("ShipToCountry"))
				{
					w(3, ak.o());
				}
				else if (ag.i("ShippingMethod"))
				{
					w(4, ak.o());
				}
				else if (ag.i("ProductSKU"))
				{
					w(5, ak.o());
				}
				else if (ag.i("CustomerIP"))
				{
					w(6, ak.o());
				}
				else if (ag.i("CustomerANI"))
				{
					w(7, ak.o());
				}
				else if (ag.i("CustomerIIDigits"))
				{
					w(8, ak.o());
				}
				else
				{
					ad.N();
					ad.k("Invalid AmexCNPInternetPhoneData name specified: '");
					ad.p(ag.o());
					ad.p("'");
					throw new ru(511, ad.o());
				}
			}
			return ac;
		}
		
		/// <summary>
		/// Parses Ch as '|'-separated name=value pairs and stores each into the 13 slots through
		/// jU, O, o and jq, with range checks on the counts. After all pairs, the carrier count
		/// must be one less than the city count, and g then reformats both lists to match. For
		/// example, 3 cities need 2 carriers, three routing codes and two carrier codes.
		/// </summary>
		protected internal int oT()
		{
			int ac = 0;
			BitPad ad = new BitPad();
			JL ae = new JL();
			ae.T(Ch.o(), "|");
			ae.F(true);
			int af, ag;
			while (ae.u())
			{
				JL ak = new JL();
				ak.T(ae.F(), "=");
				BitPad al = new BitPad();
				BitPad aw = new BitPad();
				al.k(ak.F());
				al.F();
				aw.k(ak.F());
				aw.F();
				if (al.i("DepartureDate"))
				{
					jU(aw.o());
				}
				else if (al.i("PassengerName"))
				{
					O(23, 40, 1, aw.o());
				}
				else if (al.i("CardMemberName"))
				{
					O(23, 40, 2, aw.o());
				}
				else if (al.i("Origin"))
				{
					if (aw.o().Length > 5)
						throw new ru(593, "Origin is not valid.");
					if (aw.o().Length < 3)
						throw new ru(593, "Origin is not valid.");
					o(3, aw.o());
				}
				else if (al.i("Destination"))
				{
					if (aw.o().Length > 5)
						throw new ru(593, "Destination is not valid.");
					if (aw.o().Length < 3)
						throw new ru(593, "Destination is not valid.");
					o(4, aw.o());
				}
				else if (al.i("NumberOfCities"))
				{
					if (!cW(aw.o()))
						throw new ru(593, "Invalid NumberOfCities.");
					if (n(aw.o()) < 2 || n(aw.o()) > 10)
						throw new ru(593, "Invalid NumberOfCities.");
					o(5, aw.o());
				}
				else if (al.i("RoutingCities"))
				{
					// A trailing '/' is dropped before storing, so a list ending in a slash is not
					// counted as having an extra empty item.
					if (aw.F("/"))
						aw.E(0, aw.J() - 1);
					o(6, aw.o());
				}
				else if (al.i("NumberOfAirlineCarriers"))
				{
					if (!cW(aw.o()))
						throw new ru(593, "Invalid NumberOfAirlineCarriers.");
					if (n(aw.o()) < 1 || n(aw.o()) > 9)
						throw new ru(593, "Invalid NumberOfAirlineCarriers.");
					o(7, aw.o());
				}
				else if (al.i("AirlineCarriers"))
				{
					if (aw.F("/"))
						aw.E(0, aw.J() - 1);
					o(8, aw.o());
				}
				else if (al.i("FareBasis"))
				{
					o(9, aw.o());
				}
				else if (al.i("NumberOfPassengers"))
				{
					if (!cW(aw.o()))
						throw new ru(593, "Invalid NumberOfPassengers.");
					if (n(aw.o()) < 1 || n(aw.o()) > 999)
						throw new ru(593, "Invalid NumberOfPassengers.");
					o(10, aw.o());
				}
				else if (al.i("ETicket"))
				{
					jq(aw.o());
				}
				else if (al.i("ReservationCode"))
				{
					o(12, aw.o());
				}
				else
				{
					ad.N();
					ad.k("Invalid AmexAirlinePassengerData name specified: '");
					ad.p(al.o());
					ad.p("'");
					throw new ru(511, ad.o());
				}
			}
			af = dui.x(5);
			ag = dui.x(7);
			if (ag != (af - 1))
				throw new ru(593, "Invalid NumberOfCities or NumberOfAirlineCarriers. Check the help file for more information");
			g(6, dui.o(6), af, 10);
			g(8, dui.o(8), ag, 9);
			return ac;
		}
		
		protected internal int oA()
		{
			int ac = 0;
			BitPad ad = new BitPad();
			JL ae = new JL();
			ae.T(Cr.o(), "|");
			ae.F(true);
			while (ae.u())
			{
				JL af = new JL();
				af.T(ae.F(), "=");
				BitPad ag = new BitPad();
				BitPad ak = new BitPad();
				ag.k(af.F());
				ag.F();
				ak.k(af.F());
				ak.F();
				if (ag.i("ProductCode"))
				{
					n(0, ak.o());
				}
				else
				{
					ad.N();
					ad.k("Invalid AmexCPGoodsSoldData name specified: '");
					ad.p(ag.o());
					ad.p("'");
					throw new ru(511, ad.o());
				}
			}
			return ac;
		}
		
		/// <summary>
		/// Normalizes a surcharge to 9 characters. Shorter values get D and zeros up to 8 digits
		/// and must pass duA.s; a 9-character value starting with D or C is stored as it is; longer
		/// values throw 502. For example, 150 becomes D00000150. An empty value leaves the pad
		/// empty.
		/// </summary>
		protected internal int s(BitPad ac, string ad)
		{
			int ae = 0;
			ac.N();
			if (ad.Length > 0)
			{
				if (ad.Length == 9)
				{
					if (e(ad, "D", 1) == 0 || e(ad, "C", 1) == 0)
					{
						if (ad.Length != 9)
							throw new ru(502, "SurchargeAmount must be 9 characters in length. See help for format information.");
						ac.k(ad);
					}
				}
				else if (ad.Length < 9)
				{
					ac.p("D");
					for (int ax = 0; ax < 8 - ad.Length; ax++)
					{
						ac.p("0");
					}
					if (!duA.s(ad))
						throw new ru(502, "Invalid SurchargeAmount format. See help for format information.");
					ac.p(ad);
				}
				else
					throw new ru(502, "Invalid SurchargeAmount format. See help for format information.");
			}
			return ae;
		}
		
		/// <summary>
		/// Milliseconds since the Unix epoch in UTC, the time base for pending deadlines.
		/// </summary>
		private long os()
		{
			return (long) (System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalMilliseconds;
		}
		
		/// <summary>
		/// Sends one request in interleaved mode without waiting for its reply. It throws 596 once
		/// due entries are pending, and it connects under bga when UU() is false. It then builds
		/// with cW, sends with R and records a Wnr with the transaction number bi() and a deadline
		/// of now plus u seconds; u 60 sets the deadline 60000 ms ahead. ct runs after sending but
		/// before op resets the per-transaction fields, so the aggregate still sees this request's
		/// values.
		/// </summary>
		public int oJ()
		{
			if (duf.Count >= due)
				throw new ru(596, "The maximum number of pending responses has been exceeded. Retry after one or more response has been received.");
			if (!UU())
			{
				// v is raised during the connect so that DoEvents does not call oH meanwhile.
				// After byte 5 is sent, the receive buffer is cleared.
				lock (bga)
				{
					v = true;
					Y(bh(), bX());
					p((byte) (5));
					base.e.h();
					v = false;
				}
			}
			cW();
			R(dtc, false);
			X++;
			Wnr ac = new Wnr();
			long ad = os();
			ac.C(bi());
			ac.h(ad + u * 1000);
			// Types 4, 5, 8 and 9 store no detail aggregate. ct() would throw for them through its H
			// switch.
			if (H == 4 || H == 5 || H == 8 || H == 9)
				ac.F("");
			else
			{
				ac.F(ct());

			}
			duf.Add(ac);
			op();
			return 0;
		}
		
		/// <summary>
		/// Removes pending entries whose deadline has passed, reporting each through f with 597. It
		/// returns the milliseconds until the head's deadline, or -1 when nothing is pending. Only
		/// the head is tested, so the scan stops at the first entry still within its time. Pending
		/// entries without a connection throw 595.
		/// </summary>
		protected internal int oI()
		{
			int ac = 0;
			if (duf.Count > 0)
			{
				if (!UU())
					throw new ru(595, "Host Disconnect.");
				long ae = os();
				lock (bga)
				{
					while (duf.Count > 0)
					{
						Wnr al = (Wnr) duf[0];
						if (al.n() <= ae)
						{
							f(597, "Pending response timed out.  Transaction number: " + al.o().ToString());
							EI(al.o());
						}
						else
							break;
					}
				}
				if (duf.Count == 0)
					return - 1;
				else
				{
					Wnr cg = (Wnr) duf[0];
					return (int) (cg.n() - os());
				}
			}
			else
			{
				return - 1;
			}
		}
		
		/// <summary>
		/// Under bga, removes the first pending entry with transaction number ac; an unknown number
		/// is ignored.
		/// </summary>
		protected internal int EI(int ac)
		{
			lock (bga)
			{
				int af = - 1;
				for (int ag = 0; ag < duf.Count; ag++)
				{
					Wnr ak = (Wnr) duf[ag];
					if (ac == ak.o())
					{
						af = ag;
						break;
					}
				}
				if (af >= 0)
				{
					duf.h(af);
				}
			}
			return 0;
		}
		
		/// <summary>
		/// Cuts complete reply frames out of base.e and handles them one by one. A frame starts at
		/// byte 130 and ends one byte after the next ETX, so a 130 in that byte belongs to the
		/// frame and the search for the next start skips it. Without an ETX after the start, or
		/// before the byte after the ETX has arrived, the method returns and waits for more data.
		/// Each frame is copied to duq, cleared and parsed with Sa and cK, reported through b and
		/// removed from the pending list.
		/// </summary>
		protected internal void  oH()
		{
			while (base.e.i() > 0)
			{
				// A lone byte 149 is treated as a negative acknowledge and throws 595; a lone byte
				// 5 is discarded.
				if (base.e.i() == 1 && base.e.Qx(0) == 149)
					throw new ru(595, "Negative Acknowledge received from host.");
				if (base.e.i() == 1 && base.e.Qx(0) == 5)
				{
					base.e.h();
				}
				lock (bga)
				{
					int ag = base.e.u((byte) (130));
					int ak = - 1;
					if (ag >= 0)
					{
						ak = base.e.w((byte) (130), ag + 1);
						int aw = base.e.w((byte) (3), ag + 1);
						if (ak >= 0)
						{
							if (ak == (aw + 1))
							{
								ak = base.e.w((byte) (130), ak + 1);
							}
						}
						if (aw <= ag)
							return ;
						Sa();
						duq.Y(base.e);
						if (ak > 0)
						{
							duq.J(ag, ak);
							base.e.M(ak);
						}
						else if ((aw + 2) <= base.e.i())
						{
							duq.J(ag, aw + 2);
							base.e.Ql(aw + 2);
						}
						else
						{
							// duq is cleared so the incomplete copy is not parsed; the bytes stay
							// in base.e for the next pass.
							duq.h();
							return ;
						}
						bN();
						cK(duq);
						// X counts down per parsed frame. b gets the sequence number, response
						// code, text and approval code before EI drops the matching entry.
						X--;
						b(hL.o(), hm.o(), hI.o(), hP.o());
						EI(hL.C());
					}
					else
						return ;
				}
			}
		}
		
		/// <summary>
		/// When connected, sends the Wnm.G bytes and marks the connection closed through UU(false).
		/// </summary>
		public void  oe()
		{
			if (UU())
			{
				FieldList ad = new FieldList();
				ad.R(Wnm.G, 2);
				i(ad);
				UU(false);
			}
		}
		
		/// <summary>
		/// These three test the special condition indicator in CJ through Wnq, and cW uses oN and
		/// oc.
		/// </summary>
		protected internal bool oN()
		{
			return Wnq.tz(CJ);
		}
		
		protected internal bool oc()
		{
			return Wnq.JY(CJ);
		}
		
		protected internal bool oW()
		{
			return Wnq.Jh(CJ);
		}
		
		/// <summary>
		/// Named property access. When ac.e() is true the named value is returned; otherwise the
		/// argument goes through the matching setter, so validation happens when the value is set.
		/// Response names are read-only, and setting them falls through to base.j, as does any
		/// unknown name. A few names run actions: ActivateTerminal and DeactivateTerminal send on
		/// read, RetrieveToken and ParseEMVData run on any access, and DisconnectInterleaved and
		/// DoEvents run on read.
		/// </summary>
		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("AccountDataSource"))
			{
				if (ac.e())
					return vH();
				else
				{
					bf(ac.F());
					return "";
				}
			}
			else if (ac.E("DeviceCode"))
			{
				if (ac.e())
					return bF();
				else
				{
					base.A(ac.F());
					return "";
				}
			}
			else if (ac.E("ACI"))
			{
				if (ac.e())
					return vK();
				else
				{
					bm(ac.F());
					return "";
				}
			}
			else if (ac.E("ECI"))
			{
				if (ac.e())
					return vo();
				else
				{
					bv(ac.F());
					return "";
				}
			}
			else if (ac.E("MessageReasonCode"))
			{
				if (ac.e())
					return vd();
				else
				{
					bc(ac.F());
					return "";
				}
			}
			else if (ac.E("POSEnvironmentIndicator"))
			{
				if (ac.e())
					return vU();
				else
				{
					bd(ac.F());
					return "";
				}
			}
			else if (ac.E("XID"))
			{
				if (ac.e())
					return vq();
				else
				{
					bn(ac.F());
					return "";
				}
			}
			else if (ac.E("CAVV"))
			{
				if (ac.e())
					return vM();
				else
				{
					Z(ac.F());
					return "";
				}
			}
			else if (ac.E("UCAFIndicator"))
			{
				if (ac.e())
					return vx();
				else
				{
					bb(ac.F());
					return "";
				}
			}
			else if (ac.E("UCAFData"))
			{
				if (ac.e())
					return vp();
				else
				{
					bo(ac.F());
					return "";
				}
			}
			else if (ac.E("UCAFSecurityIndicator"))
			{
				if (ac.e())
					return vg();
				else
				{
					bj(ac.F());
					return "";
				}
			}
			else if (ac.E("DigitalPaymentCryptogram"))
			{
				if (ac.e())
					return vL();
				else
				{
					bE(ac.F());
					return "";
				}
			}
			else if (ac.E("ResponseUCAF"))
			{
				if (ac.e())
					return this.rm.o();
			}
			else if (ac.E("IndustryCode"))
			{
				if (ac.e())
					return duo.o();
				else
				{
					duo.k(ac.F());
					return "";
				}
			}
			else if (ac.E("CustomerZip"))
			{
				if (ac.e())
					return this.Z();
				else
				{
					
					R(ac.F());
					return "";
				}
			}
			else if (ac.E("CardholderId"))
			{
				if (ac.e())
					return this.vv();
				else
				{
					bh(ac.F());
					return "";
				}
			}
			else if (ac.E("CustomerAddress"))
			{
				if (ac.e())
					return J();
				else
				{
					w(ac.F());
					return "";
				}
			}
			else if (ac.E("ResponseCAVV"))
			{
				if (ac.e())
					return this.hY.o();
			}
			else if (ac.E("ResponseMerchantAdviceCode"))
			{
				if (ac.e())
					return MJ();
			}
			else if (ac.E("PurchaseIdentifier"))
			{
				if (ac.e())
					return vA();
				else
				{
					bL(ac.F());
					return "";
				}
			}
			else if (ac.E("SendCommCardInd"))
			{
				if (ac.e())
					return dtq?"True":"False";
				else
				{
					dtq = ac.g();
					return "";
				}
			}
			else if (ac.E("MITTransactionId"))
			{
				if (ac.e())
					return x();
				else
				{
					A(ac.F());
					return "";
				}
			}
			else if (ac.E("IncrementalTransId"))
			{
				if (ac.e())
					return p();
				else
				{
					d(ac.F());
					return "";
				}
			}
			else if (ac.E("IncrementalTransDate"))
			{
				if (ac.e())
					return g();
				else
				{
					h(ac.F());
					return "";
				}
			}
			else if (ac.E("IncrementalTransTime"))
			{
				if (ac.e())
					return this.L();
				else
				{
					g(ac.F());
					return "";
				}
			}
			else if (ac.E("IncrementalApprovalCode"))
			{
				if (ac.e())
					return R();
				else
				{
					s(ac.F());
					return "";
				}
			}
			else if (ac.E("IncrementalRetrievalNumber"))
			{
				if (ac.e())
					return d();
				else
				{
					L(ac.F());
					return "";
				}
			}
			else if (ac.E("CumulativeAmount"))
			{
				if (ac.e())
					return T();
				else
				{
					T(ac.F());
					return "";
				}
			}
			else if (ac.E("OriginalAmount"))
			{
				if (ac.e())
					return A();
				else
				{
					k(ac.F());
					return "";
				}
			}
			else if (ac.E("OriginalAmountAccountType"))
			{
				if (ac.e())
					return this.s();
				else
				{
					p(ac.F());
					return "";
				}
			}
			else if (ac.E("ResponseStoreNumber"))
			{
				if (ac.e())
					return ML();
			}
			else if (ac.E("ResponseTerminalNumber"))
			{
				if (ac.e())
					return My();
			}
			else if (ac.E("ResponseTransactionIntegrityClass"))
			{
				if (ac.e())
					return this.rr.o();
			}
			else if (ac.E("AllowPartialAuths"))
			{
				if (ac.e())
					return dts?"True":"False";
				else
				{
					bT(ac.g());
					return "";
				}
			}
			else if (ac.E("IsEstimatedAmount"))
			{
				if (ac.e())
					return dtt?"True":"False";
				else
				{
					bk(ac.g());
					return "";
				}
			}
			else if (ac.E("IsMerchantInitiatedTransaction"))
			{
				if (ac.e())
					return dtu?"True":"False";
				else
				{
					bX(ac.g());
					return "";
				}
			}
			else if (ac.E("SendG3v072"))
			{
				if (ac.e())
					return dun?"True":"False";
				else
				{
					ov(ac.g());
					return "";
				}
			}
			else if (ac.E("CashOverAmount"))
			{
				if (ac.e())
					return ve();
				else
				{
					bp(ac.F());
					return "";
				}
			}
			else if (ac.E("ResponseCashOverAmount"))
			{
				if (ac.e())
					return Mc();
			}
			else if (ac.E("MSDI"))
			{
				if (ac.e())
					return vN();
				else
				{
					bw(ac.F());
					return "";
				}
			}
			else if (ac.E("UseConfirmationRequest"))
			{
				if (ac.e())
					return By()?"True":"False";
				else
				{
					oI(ac.g());
					return "";
				}
			}
			else if (ac.E("POSDataCode"))
			{
				if (ac.e())
					return BF();
				else
				{
					// Setting the POS data code parses it with od at once, so a bad name or value
					// throws here rather than at send time.
					on(ac.F());
					od();
					return "";
				}
			}
			else if (ac.E("AmexCNPInternetPhoneData"))
			{
				if (ac.e())
					return Bo();
				else
				{
					ob(ac.F());
					return "";
				}
			}
			else if (ac.E("AmexAirlinePassengerData"))
			{
				if (ac.e())
					return Bx();
				else
				{
					oo(ac.F());
					return "";
				}
			}
			else if (ac.E("AmexCPGoodsSoldData"))
			{
				if (ac.e())
					return Bg();
				else
				{
					oj(ac.F());
					return "";
				}
			}
			else if (ac.E("SendExtendedAVS"))
			{
				if (ac.e())
					return BJ()?"True":"False";
				else
				{
					og(ac.g());
					return "";
				}
			}
			else if (ac.E("ResponseCardholderVerification"))
			{
				if (ac.e())
					return this.ov();
			}
			else if (ac.E("ResponseTokenPAN"))
			{
				if (ac.e())
					return this.oB();
			}
			else if (ac.E("HeartlandDeviceId"))
			{
				if (ac.e())
					return this.BL();
				else
				{
					oE(ac.F());
					return "";
				}
			}
			else if (ac.E("ActivateTerminal"))
			{
				if (ac.e())
					return og() + "";
			}
			else if (ac.E("DeactivateTerminal"))
			{
				if (ac.e())
					return oL() + "";
			}
			else if (ac.E("AuthenticationCode"))
			{
				if (ac.e())
					return this.BI();
				else
				{
					os(ac.F());
					return "";
				}
			}
			else if (ac.E("ChipConditionCode"))
			{
				if (ac.e())
					return vc();
				else
				{
					bR(ac.F());
					return "";
				}
			}
			else if (ac.E("ParseEMVData"))
			{
				// Only the parse runs; nothing is stored and "" is returned.
				WKa kd = new WKa();
				kd.F(ac.F());
				return "";
			}
			else if (ac.E("TsysETB"))
			{
				if (ac.e())
					return this.BH();
				else
				{
					oL(ac.x());
					return "";
				}
			}
			else if (ac.E("RequestToken"))
			{
				if (ac.e())
					return Be()?"True":"False";
				else
				{
					oT(ac.g());
					return "";
				}
			}
			else if (ac.E("ResponseTokenStatus"))
			{
				if (ac.e())
					return oK();
				return "";
			}
			else if (ac.E("Token"))
			{
				if (ac.e())
					return BN();
				else
				{
					ok(ac.F());
					return "";
				}
			}
			else if (ac.E("RetrieveToken"))
			{
				oy();
				return "";
			}
			else if (ac.E("SurchargeAmount"))
			{
				if (ac.e())
					return Bc();
				else
				{
					oX(ac.F());
					return "";
				}
			}
			else if (ac.E("SpecialConditionIndicator"))
			{
				if (ac.e())
					return BW();
				else
				{
					of(ac.F());
					return "";
				}
			}
			else if (ac.E("PFIdentifier"))
			{
				if (ac.e())
					return BZ();
				else
				{
					op(ac.F());
					return "";
				}
			}
			else if (ac.E("PFNameSubMerchantName"))
			{
				if (ac.e())
					return FB();
				else
				{
					oY(ac.F());
					return "";
				}
			}
			else if (ac.E("PFSubMerchantIdentifier"))
			{
				if (ac.e())
					return this.FF();
				else
				{
					oU(ac.F());
					return "";
				}
			}
			else if (ac.E("PFSubMerchantCity"))
			{
				if (ac.e())
					return FM();
				else
				{
					oq(ac.F());
					return "";
				}
			}
			else if (ac.E("PFSubMerchantState"))
			{
				if (ac.e())
					return Fo();
				else
				{
					oZ(ac.F());
					return "";
				}
			}
			else if (ac.E("PFSubMerchantCountry"))
			{
				if (ac.e())
					return this.Fq();
				else
				{
					jn(ac.F());
					return "";
				}
			}
			else if (ac.E("PFSubMerchantPostalCode"))
			{
				if (ac.e())
					return Fx();
				else
				{
					jb(ac.F());
					return "";
				}
			}
			else if (ac.E("AuthorizationIndicator"))
			{
				if (ac.e())
					return Fp();
				else
				{
					jo(ac.F());
					return "";
				}
			}
			else if (ac.E("RegisteredUserLastProfileDateChange"))
			{
				if (ac.e())
					return Fg();
				else
				{
					jj(ac.F());
					return "";
				}
			}
			else if (ac.E("LaneId"))
			{
				if (ac.e())
					return this.FL();
				else
				{
					jE(ac.F());
					return "";
				}
			}
			else if (ac.E("DomainServer"))
			{
				if (ac.e())
					return this.Fv();
				else
				{
					ow(ac.F());
					return "";
				}
			}
			else if (ac.E("MobileDeviceType"))
			{
				if (ac.e())
					return this.FK();
				else
				{
					oR(ac.F());
					return "";
				}
			}
			else if (ac.E("CVV2Option"))
			{
				if (ac.e())
					return this.vW();
				else
				{
					bY(ac.F());
					return "";
				}
			}
			else if (ac.E("InterleavedMode"))
			{
				if (ac.e())
					return dud?"True":"False";
				else
				{
					// Changing interleaved mode here resets nothing, since neither op nor z is
					// called.
					dud = ac.g();
					return "";
				}
			}
			else if (ac.E("InterleavedTimeout"))
			{
				if (ac.e())
					return u + "";
				else
				{
					// oJ reads u when it records each deadline, so a new timeout applies only to
					// requests queued after the change.
					u = ac.q();
					return "";
				}
			}
			else if (ac.E("PendingResponseCount") || ac.E("MaxPendingResponseCount"))
			{
				// Both names read and write the same limit, due.
				if (ac.e())
					return due + "";
				else
				{
					due = ac.q();
					return "";
				}
			}
			else if (ac.E("CurrentPendingResponseCount"))
			{
				if (ac.e())
					return X + "";
			}
			else if (ac.E("DisconnectInterleaved"))
			{
				if (ac.e())
				{
					oe();
					return "";
				}
			}
			else if (ac.E("RetailDepartmentName"))
			{
				if (ac.e())
					return this.Fy();
				else
				{
					jI(ac.F());
					return "";
				}
			}
			else if (ac.E("MerchantSellerID"))
			{
				if (ac.e())
					return FR();
				else
				{
					jA(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailName"))
			{
				if (ac.e())
					return FU();
				else
				{
					jT(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailAddress"))
			{
				if (ac.e())
					return FT();
				else
				{
					jk(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailPhone"))
			{
				if (ac.e())
					return FA();
				else
				{
					jX(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailEmail"))
			{
				if (ac.e())
					return this.Fs();
				else
				{
					jf(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailCity"))
			{
				if (ac.e())
					return this.FJ();
				else
				{
					jp(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailRegion"))
			{
				if (ac.e())
					return FI();
				else
				{
					jw(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailCountry"))
			{
				if (ac.e())
					return FH();
				else
				{
					jR(ac.F());
					return "";
				}
			}
			else if (ac.E("LocationDetailPostal"))
			{
				if (ac.e())
					return Fe();
				else
				{
					jY(ac.F());
					return "";
				}
			}
			else if (ac.E("AmexAggregatorName"))
			{
				if (ac.e())
					return Fd();
				else
				{
					jc(ac.F());
					return "";
				}
			}
			else if (ac.E("ProgramProtocol"))
			{
				if (ac.e())
					return this.vy();
				else
				{
					bI(ac.F());
					return "";
				}
			}
			else if (ac.E("DirectoryServerTxnID"))
			{
				if (ac.e())
					return vR();
				else
				{
					bA(ac.F());
					return "";
				}
			}
			else if (ac.E("TokenRequestorID"))
			{
				if (ac.e())
					return FN();
				else
				{
					jd(ac.F());
					return "";
				}
			}
			else if (ac.E("MastercardWalletId"))
			{
				if (ac.e())
					return Fc();
				else
				{
					jm(ac.F());
					return "";
				}
			}
			else if (ac.E("CanadaDomesticIndicator"))
			{
				if (ac.e())
					return this.FZ();
				else
				{
					jv(ac.F());
					return "";
				}
			}
			else if (ac.E("TransactionStatus"))
			{
				if (ac.e())
					return MK();
				else
				{
					jg(ac.F());
					return "";
				}
			}
			else if (ac.E("AcceptanceDeviceType"))
			{
				if (ac.e())
					return Mv();
				else
				{
					js(ac.F());
					return "";
				}
			}
			else if (ac.E("CITMITIndicator"))
			{
				if (ac.e())
					return MB();
				else
				{
					jL(ac.F());
					return "";
				}
			}
			else if (ac.E("DoEvents"))
			{
				if (ac.e())
				{
					DoEvents();
					return "";
				}
			}
			return base.j(ac);
		}
	}
}
