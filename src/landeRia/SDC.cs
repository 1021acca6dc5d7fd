/*
 * Implements a terminal-side client for a framed, parity-encoded request/response host exchange,
 * plus a sealed subclass that adds transaction-type entry points and routes traffic and connection
 * events to an owning component. A send in vT runs in a fixed order under a lock. It connects,
 * waits for ENQ, sends the even-parity packet and waits for ETX. It then copies the received
 * buffer M into dho, answers with ACK, waits for EOT, disconnects and parses the result in fI.
 * Incoming bytes build up in M through r, while T lets TT() interrupt the wait loop in XZ.
 * Merchant and terminal fields live in the SbD held by merchant and are checked by fE before use.
 */
using System;

namespace landeRia
{
	class SDC : Wj {
		/// <summary>
		/// Must be true while XZ waits; TT() clears it, which makes the wait loop throw
		/// "Interrupted."
		/// </summary>
		public bool T = false;
		public bool A = false;
		public bool dhq = false;
		/// <summary>
		/// Friendly-events flag: when set, traffic is logged as readable text with control bytes
		/// named, rather than as raw bytes.
		/// </summary>
		public bool dhr = false;
		/// <summary>
		/// Expect8BitResponse: when set, fI looks for a plain STX and skips parity stripping.
		/// </summary>
		public bool H = false;
		public int dhs = 0;
		private int transactionNumber = 0;
		private int encryptionMode = 0;
		public SPv dhn = new SPv();
		public vj R = new vj();
		public vj e = new vj();
		public vj c = new vj();
		public GF dho = new GF();
		public GF M = new GF();
		private vj keyBlock = new vj();
		protected internal vj I = new vj();
		public vj dhu = new vj();
		public vj g = new vj();
		private SbD merchant = new SbD();

		public SDC(object component, object parent) : base(component, parent) {

		}

		public SbD O() { return merchant; }
		public void XD(SbD value) { merchant = value; }

		public string h() { return merchant.XU(); }
		public string x() { return merchant.Xc(); }
		public string m() { return merchant.Xk(); }
		public string K() { return merchant.XW(); }
		public string q() { return merchant.XQ(); }
		public string w() { return merchant.XA(); }
		public string s() { return merchant.XZ(); }
		public string l() { return merchant.vJ(); }
		public string d() { return merchant.vT(); }
		public string z() { return merchant.vG(); }
		public string fp() { return merchant.vL(); }
		public string ff() { return merchant.vI(); }
		public string fO() { return merchant.vB(); }
		public string fB() { return merchant.vX(); }
		public string fh() { return e.K(); }
		public string fA() { return c.K(); }

		public int fU() { return base.Mb(); }
		public int fr() { return transactionNumber; }
		public int Xn(string value) { return c.TI(value); }
		public void XM(int value) { SG(value); }

		/// <summary>
		/// Accepts 0 through 9999 inclusive. For example, 10000 throws error 502 and leaves the
		/// stored number unchanged.
		/// </summary>
		public int XS(int value) {
			if(value < 0 || value > 9999)
				throw new vC(502, "Invalid TransactionNumber.");
			transactionNumber = value;
			return 0;
		}

		public int Xo(string value) { return W(e, value, 1); }

		/// <summary>
		/// Stores a one-character code in R for industry types 0 through 7. fx reverses the
		/// mapping, so XU(5) stores "H" and fx() then returns 5.
		/// </summary>
		public int XU(int value) {
			switch(value) {
				case 1: return R.TI("R");
				case 2: return R.TI("F");
				case 3: return R.TI("G");
				case 0: return R.TI("0");
				case 5: return R.TI("H");
				case 6: return R.TI("A");
				case 4: return R.TI("D");
				case 7: return R.TI("P");
				default:
					throw new vC(502, "Invalid IndustryType.");
			}
		}

		/// <summary>
		/// Any first character outside the eight mapped codes also yields 0, the same as code '0'.
		/// </summary>
		public int fx() {
			switch(R.TA(0)) {
				case 'R':
					return 1;
				case 'F':
					return 2;
				case 'G':
					return 3;
				case '0':
					return 0;
				case 'D':
					return 4;
				case 'H':
					return 5;
				case 'A':
					return 6;
				case 'P':
					return 7;
			}
			return 0;
		}

		protected internal string fn() { return R.K(); }

		/// <summary>
		/// Only 0 and 1 are valid. Each value selects its own fixed server name and port, which
		/// overwrite any earlier Server or Port setting.
		/// </summary>
		protected internal virtual int Xp(int value) {
			if(value < 0 || value >= 2)
				throw new vC(503, "Invalid Processor.");
			dhs = value;

			if(dhs == 1) {
				Xn("txns.secureexchange.net");
				XM(22341);
			}
			else {
				Xn("ssl2.vitalps.net");
				XM(5003);
			}
			return 0;
		}

		public int fv() { return dhs; }

		protected internal virtual int XE(int value) {
			if(value < 0 || value >= 4)
				throw new vC(503, "Invalid HeartlandEncryptionMode.");
			encryptionMode = value;
			return 0;
		}

		protected internal int fm() { return encryptionMode; }
		
		public int Xc(string value) { return keyBlock.TI(value); }
		public string fc() { return keyBlock.K(); }

		public int Xk(string value) { return I.TI(value); }

		public string fJ() { return I.K(); }

		/// <summary>
		/// Developer id is set through Q with a length of 6 and mode 1. The version in XQ uses the
		/// same path with a length of 4.
		/// </summary>
		public int XW(string value) { return Q(dhu, value, 6, 1); }

		public string fK() { return dhu.K(); }
		
		public int XQ(string value) { return Q(g, value, 4, 1); }
		
		public string fT() { return g.K(); }

		/// <summary>
		/// DeveloperInfo is split by Sbj.A into id and version. Each part then passes through the
		/// same length-checked setters as the defaults in TB.
		/// </summary>
		public void XA(string value) {
			vj developerId = new vj();
			vj version = new vj();
			if(!Sbj.A(value, developerId, version))
			{
				throw new vC(502, "Invalid DeveloperInfo.");
			}
			XW(developerId.K());
			XQ(version.K());
		}

		/// <summary>
		/// Restores defaults after base.TB: disconnected state, the processor-0 host and port,
		/// cleared receive buffer, a fresh merchant record, all flags false, encryption mode 0, and
		/// the default developer id and version.
		/// </summary>
		public override void TB() {
			base.TB();

			Tv(false);
			Tr(false);
			AO(false);

			St(4032);

			Xn("ssl2.vitalps.net");
			XM(5003);

			SQ(1);

			M.BX();
			merchant = new SbD();
			XS(0);
			T = false;
			A = false;
			dhr = false;
			dhq = false;
			H = false;
			dhs = 0;
			XE(0);

			I.A();

			XW("000000");
			XQ("A000");
		}

		public override void TT() {
			T = false;
		}

		public static readonly byte[] J = { 16, 4 };

		/// <summary>
		/// Verifies a framed response whose first byte must be STX (2). If it is not, it returns
		/// 519 rather than throwing. The LRC is the XOR of every byte after STX up to and including
		/// ETX (3), and it must equal the last byte. For example, STX 'A' ETX gives 0x41 ^ 0x03 =
		/// 0x42.
		/// </summary>
		public int P(byte[] data, int length) {
			byte lrc = 0;

			if(data[0] != 2) return 519;

			int index = 0;
			do {
				index++;
				if(index >= length)
					throw new vC(519, "No ETX found before end of response data.");
				lrc ^= data[index];
			} while(data[index] != 3);
			
			if(lrc != data[length - 1])
				throw new vC(519, "LRC Check failed");
			
			return 0;
		}

		/// <summary>
		/// Loops until M holds the terminator byte, or while M is non-empty when the terminator is
		/// 0. Each pass checks the connection and rejects a lone NAK byte (149, NAK with the parity
		/// bit set). It then calls TI(). A vC from TI() tears the connection down and becomes a
		/// timeout error.
		/// </summary>
		public int XZ(byte terminator) {
			while(terminator == 0 ? M.Bv() > 0 : M.q(terminator) == -1) {
				if(!Tv())
					throw new vC(595, "Bad MerchantBankId (BIN) or Host Disconnect.");
				if(M.Bv() == 1 && M.PP(0) == 149)
					throw new vC(595, "Negative Acknowledge received from host.");
				try {
					TI();
				} catch(vC) {
					D(false, false);

					Tr(false);
					AO(false);

					throw new vC(301, "Timeout.");
				}
				if(!T)
					throw new vC(301, "Interrupted.");
			}
			return 0;
		}

		public int vJ(GF packet) { return s(packet, true); }

		/// <summary>
		/// When friendly events are on, the packet is logged before parity is added so the text
		/// stays readable. Otherwise the raw bytes are logged after parity. M is cleared before
		/// sending so a later wait sees only new data.
		/// </summary>
		public int s(GF packet, bool clearBuffer) {
			if(dhr) vy(packet);
			vI(packet);
			if(!dhr) N(packet.BB(), packet.Bv());
			if(clearBuffer) M.BX();
			Sn(packet.BB());
			return 0;
		}

		public int C(GF packet, byte terminator) {
			vJ(packet);
			XZ(terminator);
			return 0;
		}

		/// <summary>
		/// dho is cleared and Ab(1000) is called before the locked exchange. Waiting for ENQ (5)
		/// before sending and for ETX (3) after it keeps each step in step with the host.
		/// </summary>
		public int vT(GF packet) {
			dho.BX();
			Ab(1000);

			lock(((vU)this).L) {
				base.H(fA(), fU());
				XZ(5);
				C(packet, 3);
				XS();
			}
			return 0;
		}

		/// <summary>
		/// The response starts at the first STX with the parity bit (130), or at a plain STX (2)
		/// when H is set. If none is found, it starts at 0. vG runs before and after parity
		/// stripping, so an error reply is detected in either form.
		/// </summary>
		protected internal int fI() {
			int result = 0;
			
			int start = dho.V(130);
			if(H)
				start = dho.V(2);
			if(start == -1)
				start = 0;
			dho.PC(start);
			vG(dho);
			if(!H)
				vB(dho);
			vG(dho);
			Xn();
			return result;
		}

		/// <summary>
		/// The response is copied out of M before the ACK is sent, because sending clears M. A
		/// missing EOT (132) is only reported through B. It does not stop the disconnect and parse
		/// that follow.
		/// </summary>
		public virtual int XS() {
			GF ack = new GF();
			dho.j(M);
			ack.b(6);
			
			try
			{
				C(ack, 132);
			}
			catch(vC ex)
			{
				B(ex.W(), "Timeout: EOT not received after transmitting ACK.");
			}

			D(false, false);
			Tr(false);
			AO(false);

			return fI();
		}
		
		/// <summary>
		/// Any reply starting with STX (2 or 130) passes. Anything else throws. Replies shaped as
		/// three characters that pass vv followed by " - " throw 527 carrying the reply text, and
		/// every other reply throws 519 as corrupt.
		/// </summary>
		public int vG(GF response) {
			byte first = (byte)response.PP(0);         

			if(first == 2 || first == 130)
				return 0;

			if(response.Bv() < 6) 
				throw new vC(519, "Corrupt response from server.");
			if(!vv(response.PP(0)))
				throw new vC(519, "Corrupt response from server.");
			if(!vv(response.PP(1)))
				throw new vC(519, "Corrupt response from server.");
			if(!vv(response.PP(2)))
				throw new vC(519, "Corrupt response from server.");
			if(response.PP(3) != ' ')
				throw new vC(519, "Corrupt response from server.");
			if(response.PP(4) != '-')
				throw new vC(519, "Corrupt response from server.");
			if(response.PP(5) != ' ')
				throw new vC(519, "Corrupt response from server.");

			throw new vC(527, response.BI());
		}

		/// <summary>
		/// Returns true when the byte has an even number of set bits. For example, 0x41 has two set
		/// bits, so it passes.
		/// </summary>
		public bool vL(byte value) {
			int bits = 0;
			for(int bit = 0; bit <= 7; bit++) {
				bits += value >> bit & 1;
			}

			if(bits % 2 == 1) return false;
			return true;
		}
		
		/// <summary>
		/// Sets bit 7 on any byte with an odd number of one bits, which makes every byte even
		/// parity. For example, 'C' (0x43, three set bits) becomes 0xC3.
		/// </summary>
		public int w(byte[] data, int length) {
			int bits = 0;
			for(int index = 0; index < length; index++) {
				bits = 0;
				for(int bit = 0; bit <= 7; bit++) {
					bits += data[index] >> bit & 1;
				}
				if(bits % 2 == 1) data[index] |= 128;
			}
			return 0;
		}

		/// <summary>
		/// Checks every byte before changing any, so a parity failure leaves the data intact for
		/// the error message. Only then is bit 7 cleared.
		/// </summary>
		public int m(byte[] data, int length) {
			int index = 0;
			for(; index < length; index++) {
				if(!vL(data[index])) {
					GF message = new GF();
					message.w("Parity error in response data: ");
					message.s(data);
					throw new vC(524, message.BI());
				}
			}

			index = 0;
			for(; index < length; index++) {
				if((data[index] >> 7 & 1) == 1) data[index] ^= 128;
			}

			return 0;
		}

		public int vI(GF packet) {
			byte[] data = packet.BB();
			w(data, data.Length);
			return packet.Tv(data, data.Length);
		}

		public int vB(GF packet) {
			byte[] data = packet.BB();
			m(data, data.Length);
			return packet.Tv(data, data.Length);
		}

		public virtual int Xn() {
			return 0;
		}

		public int W(vj target, string value, int length) { return Q(target, value, length, 0); }

		public int Q(vj target, string value, int length, int mode) { return dhn.s(target, value, length, mode); }

		public bool Y(int value, int count) {
			if(value < 0 || value >= count) return false;
			return true;
		}

		public bool vX(char value) { return dhn.q(value); }

		public bool vv(char value) { return dhn.t(value); }

		public bool vr(string value) { return dhn.b(value); }

		public bool vf(byte value) { if(value < 32 || value > 126) return true; return false; }
		
		/// <summary>
		/// Each required field is first checked for a zero result and then for an exact one: 1 for
		/// the device code, 3 for currency and country, 2 for language, 6 for the bank id, 12 for
		/// the merchant number, and 4 each for store, terminal and category code.
		/// </summary>
		public int fE() {
			if(e.g() == 0)
				throw new vC(593, "DeviceCode is a required property.");
			if(TL(q()) == 0)
				throw new vC(593, "CurrencyCode is a required property.");
			if(TL(K()) == 0)
				throw new vC(593, "CountryCode is a required property.");
			if(TL(w()) == 0)
				throw new vC(593, "MerchantLanguage is a required property.");
			if(TL(h()) == 0)
				throw new vC(593, "MerchantBankId is a required property.");
			if(TL(l()) == 0)
				throw new vC(593, "MerchantNumber is a required property.");
			if(TL(fp()) == 0)
				throw new vC(593, "MerchantStoreNumber is a required property.");
			if(TL(ff()) == 0)
				throw new vC(593, "MerchantTerminalNumber is a required property.");
			if(TL(x()) == 0)
				throw new vC(593, "MerchantCategoryCode is a required property.");
			if(e.g() != 1)
				throw new vC(593, "Invalid Device Code.");
			if(TL(q()) != 3)
				throw new vC(593, "Invalid Currency Code.");
			if(TL(K()) != 3)
				throw new vC(593, "Invalid Country Code.");
			if(TL(w()) != 2)
				throw new vC(593, "Invalid Merchant Language.");
			if(TL(h()) != 6)
				throw new vC(593, "Invalid MerchantBankId.");
			if(TL(l()) != 12)
				throw new vC(593, "Invalid MerchantNumber.");
			if(TL(fp()) != 4)
				throw new vC(593, "Invalid MerchantStoreNumber.");
			if(TL(ff()) != 4)
				throw new vC(593, "Invalid MerchnatTerminalNumber.");
			if(TL(x()) != 4)
				throw new vC(593, "Invalid MerchantCategoryCode.");
			return 0;
		}
				
		/// <summary>
		/// Builds a readable dump of received data. Parity is stripped only if vG accepts the
		/// frame, and a stripping failure is ignored. Bytes outside 32 to 126 print bracketed, by
		/// name where known (2 as [STX], 149 as [NAK]) or through text.C otherwise.
		/// </summary>
		public int b(byte[] data, int length) {
			int failed = 0;
			GF response = new GF();
			response.Tv(data, length);
			try {
				vG(response);
			} catch(System.Exception) {
				failed = 1;
			}

			if(failed == 0) {
				try {
					vB(response);
				} catch(System.Exception) {

				}
			}

			GF text = new GF();
			for(int index = 0; index < response.Bv(); index++) {
				byte value = (byte)response.PP(index);
				if(vf(value)) {
					text.Y('[');
					switch(value) {
						case 2:
							text.P("STX");
							break;
						case 3:
							text.P("ETX");
							break;
						case 5:
							text.P("ENQ");
							break;
						case 23:
							text.P("ETB");
							break;
						case 28:
							text.P("FS");
							break;
						case 29:
							text.P("GS");
							break;
						case 6:
							text.P("ACK");
							break;
						case 149:
							text.P("NAK");
							break;
						case 132:
							text.P("EOT");
							break;
						case 135:
							text.P("BEL");
							break;
						case 18:
							text.P("DC2");
							break;
						default:
							text.C(value);
							break;
					}
					text.Y(']');
				}
				else text.b(value);
			}

			t(text.BB(), text.Bv());
			return 0;
		}

		/// <summary>
		/// Outgoing counterpart of b. It names a smaller set of control bytes, and it is called
		/// before parity is added, so the bytes are compared in plain form.
		/// </summary>
		public int vy(GF packet) {
			GF text = new GF();
			for(int index = 0; index < packet.Bv(); index++) {
				byte value = (byte)packet.PP(index);
				if(vf(value)) {
					text.Y('[');
					switch(value) {
						case 2:
							text.P("STX");
							break;
						case 3:
							text.P("ETX");
							break;
						case 28:
							text.P("FS");
							break;
						case 29:
							text.P("GS");
							break;
						case 6:
							text.P("ACK");
							break;
						case 23:
							text.P("ETB");
							break;
						case 132:
							text.P("EOT");
							break;
						default:
							text.C(value);
							break;
					}
					text.Y(']');
				}
				else text.b(value);
			}

			N(text.BB(), text.Bv());
			return 0;
		}

		/// <summary>
		/// Handles named settings. A read returns the current value as text, and a write applies it
		/// and returns an empty string. ResponseFormat and Processor both go through Xp.
		/// DeveloperInfo handles only writes, so reading it falls through to the base class.
		/// </summary>
		protected internal override string TT(vE setting) {
			if(setting.h("Expect8BitResponse")) {
				if(setting.d()) return (H ? "True" : "False");
				H = setting.C();
				return "";
			} else if(setting.h("Server")) {
				if(setting.d()) return fA();
				Xn(setting.Q());
				return "";
			} else if(setting.h("Port")) {
				if(setting.d()) return Mb().ToString();
				SG(setting.P());
				return "";
			} else if(setting.h("SSLStartMode")) {
				if(setting.d()) return AR().ToString();
				SQ(setting.P());
				return "";
			} else if(setting.h("FriendlyEvents")) {
				if(setting.d()) return (dhr ? "True" : "False");
				dhr = setting.C();
				return "";
			} else if(setting.h("Retry")) {
				if(setting.d()) return (A ? "True" : "False");
				A = setting.C();
				return "";
			} else if(setting.h("IsPurchaseReturnAuthorization")) {
				if(setting.d()) return (dhq ? "True" : "False");
				dhq = setting.C();
				return "";
			} else if(setting.h("ResponseFormat")) {
				if(setting.d()) return fv().ToString();
				Xp(setting.P());
				return "";
			} else if(setting.h("Processor")) {
				if(setting.d()) return fv().ToString();
				Xp(setting.P());
				return "";
			} else if(setting.h("HeartlandEncryptionMode")) {
				if(setting.d()) return fm().ToString();
				XE(setting.P());
				return "";
			} else if(setting.h("HeartlandKeyBlock")) {
				if(setting.d()) return fc();
				Xc(setting.g());
				return "";
			} else if(setting.h("GenKey")) {
				if(setting.d()) return fJ();
				Xk(setting.Q());
				return "";
			} else if(setting.h("DeveloperInfo")) {
				if(!setting.d()) {
					XA(setting.Q());
					return "";
				}
			}
			return base.TT(setting);
		}

		public virtual void Xr(byte[] data) {
			
		}

		public virtual void Xf(byte[] data) {
			
		}

		public virtual void t(byte[] data, int length) {
			Xr(data);
		}

		public virtual void N(byte[] data, int length) {
			Xf(data);
		}

		public override void B(int code, string description) {

		}

		/// <summary>
		/// Logs each received chunk, then appends it to M, the buffer that XZ scans for
		/// terminators.
		/// </summary>
		public override void r(byte[] data, bool flag) {
			if(dhr) b(data, data.Length);
			else t(data, data.Length);
			M.s(data);
		}

		public virtual void y(string first, string second, string third, string fourth) {

		}
	}

	sealed class SDi : SDF {
		private SOP owner;

		/// <summary>
		/// Keeps the owner only when the component is an SOP, so events are dropped otherwise. A vC
		/// thrown by TB during construction is swallowed.
		/// </summary>
		public SDi(object component, object parent) : base(component, parent) {
			if(component is SOP) {
				owner = (SOP)component;
			}
			
			try
			{
				TB();
			}
			catch(vC)
			{

			}
		}

		public SDx P() { return d(); }
		
		/// <summary>
		/// Keeps Pb in step with the processor: "N" for processor 1, "Y" otherwise, matching the
		/// "Y" that TB sets for the default processor 0.
		/// </summary>
		protected internal override int Xp(int value) {
			base.Xp(value);

			if(value == 1) Pb("N");
			else Pb("Y");
			return 0;
		}

		public override void TB() {
			base.TB();

			sb(true);
			vI(0);
			J.XU(1);

			Pb("Y");
		}
		
		public int s() {
			vX(5);
			return AI();
		}

		public int C() {
			vX(6);
			return AI();
		}

		/// <summary>
		/// Unlike s and C, this clears e to "0" before selecting type 7.
		/// </summary>
		public int w() {
			e("0");
			vX(7);
			return AI();
		}

		/// <summary>
		/// Runs the subclass checks before base.XH. b must be non-empty when AU() is 6 and empty
		/// otherwise. Industry code 5 requires processor 1, industry code 6 is always rejected, and
		/// L must be non-empty.
		/// </summary>
		protected internal override int XH() {
			if(AU() == 6 && b.Tf(""))
				throw new vC(593, "The OriginalPurchaseDate property is required for Credit transactions.");
			if(b.g() > 0 && AU() != 6)
				throw new vC(593, "OriginalPurchaseDate is only valid for Credit transactions.");
			if(fx() == 5 && fv() != 1)
				throw new vC(593, "Debit cards are not supported for the Hotel IndustryType.");
			if(fx() == 6)
				throw new vC(593, "Debit cards are not supported for the Auto Rental IndustryType.");
			if(L.g() == 0)
				throw new vC(593, "SharingGroup is a required property.");
			return base.XH();
		}

		public override void Xr(byte[] data) { if(owner != null) owner.FireDataPacketIn(data); }

		public override void Xf(byte[] data) { if(owner != null) owner.FireDataPacketOut(data); }

		public override void B(int code, string description) { if(owner != null) owner.FireError(code, description); }

		public override void v(int code, string description) { base.v(code, description); if(owner != null) owner.FireConnected(code, description); }

		public override void y(int code, string description) { base.y(code, description); if(owner != null) owner.FireDisconnected(code, description); }

		/// <summary>
		/// ResponseEMVData answers only reads. A write falls through to the base handler.
		/// </summary>
		protected internal override string TT(vE setting) {
			if(setting.h("EMVData")) {
				if(setting.d()) return UL();
				PU(setting.Q());
				return "";
			}
			if(setting.h("ResponseEMVData")) {
				if(setting.d()) return mv();
			}
			if(setting.h("RentalDuration")) {
				if(setting.d()) return m().ToString();
				s(setting.P());
				return "";
			}
			if(setting.h("PrestigiousIndicator")) {
				if(setting.d()) return ((SDh)this).q().ToString();
				C(setting.P());
				return "";
			}
			return base.TT(setting);
		}
	}
}
