/*
 * Drives a host exchange in one of two transports chosen by U. When U is 1, m() connects through
 * base.H, waits for ENQ, sends the framed message and EOT, and collects the reply in J until ETX.
 * Otherwise O() runs three request calls through W and checks the first byte of each reply. Both
 * paths end in C(), which cuts the reply at STX, checks its LRC with Tf and hands it to BG. The
 * client reference read through BH() is generated by i() when empty and advanced by w() around
 * each request in O(); l switches logging between readable and raw forms.
 */
using System;

namespace landeRia
{
	internal class SQR : zj
	{
		/// <summary>
		/// When true, traffic goes to the hooks in readable form (control bytes as [NAME]) through
		/// Ty and g; when false the raw bytes go to TB and TX. Set by FriendlyEvents and reset to
		/// true by TB().
		/// </summary>
		protected internal bool l;
		/// <summary>
		/// Transport switch: 1 selects the m() exchange and makes r() buffer incoming data into J;
		/// any other value selects O(). Set by TransportProtocol, reset to 0 by TB().
		/// </summary>
		protected internal int U;
		/// <summary>
		/// C(byte) throws Interrupted whenever it finds this false after a wait; TT() and TB()
		/// clear it.
		/// </summary>
		public bool ctk;
		private vj terminalId = new vj();
		private vj authTerminalNumber = new vj();
		/// <summary>
		/// Receive buffer for the U == 1 path: r() appends incoming bytes, w(GF) clears it before
		/// each send, and C(byte) waits on it.
		/// </summary>
		public GF J = new GF();
		public SPL ctl = new SPL();
		/// <summary>
		/// Scratch buffer shared by i() and h(); each clears it first, so a result built in it is
		/// only valid until the next call of either.
		/// </summary>
		internal GF T = new GF();
		public SQR(object owner, object host) : base(owner, host)
		{
		}
		public override void BI(byte[] data)
		{
		}
		public override void BB(byte[] data)
		{
		}
		public virtual void TB(byte[] data, int length)
		{
			this.BI(data);
		}
		public virtual void TX(byte[] data, int length)
		{
			this.BB(data);
		}
		public override void BL(string text)
		{
		}
		public override void B(int code, string description)
		{
		}
		/// <summary>
		/// With U == 1, incoming data is logged and appended to J for C(byte) to inspect, and the
		/// base handling is skipped.
		/// </summary>
		public override void r(byte[] data, bool flag)
		{
			if (this.U == 1)
			{
				if (this.l)
				{
					this.Ty(data, data.Length);
				}
				else
				{
					this.TB(data, data.Length);
				}
				this.J.s(data);
				return;
			}
			base.r(data, flag);
		}
		public string N()
		{
			return this.terminalId.K();
		}
		public string b()
		{
			return this.authTerminalNumber.K();
		}
		public override string BH()
		{
			return "";
		}
		public virtual int BH(string value)
		{
			return 0;
		}
		/// <summary>
		/// Stores the merchant number into H, capped at 19 characters; a and R do the same for the
		/// terminal id (9) and the auth terminal number (4).
		/// </summary>
		public override int Bf(string value)
		{
			return this.x(this.H, value, 19);
		}
		public int a(string value)
		{
			return this.x(this.terminalId, value, 9);
		}
		public int R(string value)
		{
			return this.x(this.authTerminalNumber, value, 4);
		}
		/// <summary>
		/// Restores defaults: SSL start mode 3, friendly logging on, transport 0, and all
		/// identifiers cleared.
		/// </summary>
		public override void TB()
		{
			base.TB();
			this.Sm("");
			this.SG(0);
			this.SQ(3);
			this.J.BX();
			this.ctk = false;
			this.BX(2);
			this.H.A();
			this.terminalId.A();
			this.authTerminalNumber.A();
			this.ctl.vT();
			this.ctl.K(2);
			this.l = true;
			this.U = 0;
		}
		public override void TT()
		{
			this.ctk = false;
		}
		/// <summary>
		/// Each named setting is read when setting.d() is true and written otherwise. Unknown
		/// names, and writes to RequestPayload or ResponsePayload, fall through to base.TT.
		/// UpdateTransArmorKey runs e() on any access and returns its result.
		/// </summary>
		protected internal override string TT(vE setting)
		{
			if (setting.h("FriendlyEvents"))
			{
				if (setting.d())
				{
					return this.l ? "True" : "False";
				}
				this.l = setting.C();
				return "";
			}
			else
			{
				if (setting.h("RequestPayload"))
				{
					if (setting.d())
					{
						return this.crc.BI();
					}
				}
				else
				{
					if (setting.h("ResponsePayload"))
					{
						if (setting.d())
						{
							return this.A.BI();
						}
					}
					else
					{
						if (setting.h("TransArmorMode"))
						{
							if (setting.d())
							{
								return this.ctl.Xc().ToString() ?? "";
							}
							this.ctl.e(setting.P());
							return "";
						}
						else
						{
							if (setting.h("UpdateTransArmorKey"))
							{
								return this.e().ToString() ?? "";
							}
							if (setting.h("TransArmorKey"))
							{
								if (setting.d())
								{
									return this.ctl.Xk();
								}
								this.ctl.a(setting.Q());
								return "";
							}
							else
							{
								if (setting.h("TransArmorKeyId"))
								{
									if (setting.d())
									{
										return this.ctl.XW();
									}
									this.ctl.t(setting.Q());
									return "";
								}
								else
								{
									if (setting.h("TransArmorUpdateIndicator"))
									{
										return this.ctl.XQ() ? "True" : "False";
									}
									if (setting.h("TransArmorToken"))
									{
										if (setting.d())
										{
											return this.ctl.XA();
										}
										this.ctl.w(setting.Q());
										return "";
									}
									else
									{
										if (setting.h("TransArmorProviderId"))
										{
											if (setting.d())
											{
												return this.ctl.XZ();
											}
											this.ctl.i(setting.Q());
											return "";
										}
										else
										{
											if (setting.h("TransportProtocol"))
											{
												if (setting.d())
												{
													return this.U.ToString() ?? "";
												}
												this.U = setting.P();
												return "";
											}
											else
											{
												if (setting.h("SSLStartMode"))
												{
													if (setting.d())
													{
														return base.AR().ToString() ?? "";
													}
													base.SQ(setting.P());
													return "";
												}
											}
										}
									}
								}
							}
						}
					}
				}
				return base.TT(setting);
			}
		}
		/// <summary>
		/// Generates a client reference with i() when BH() yields an empty string, then sends
		/// through m() when U is 1 and through O() otherwise.
		/// </summary>
		public virtual int j(GF message)
		{
			if (!(base.TL(this.BH()) > 0))
			{
				this.i();
			}
			if (this.U == 1)
			{
				return this.m(message);
			}
			return this.O(message);
		}
		/// <summary>
		/// Writes each of three parts of jF.l() as two digits (tens, then ones), then a 0 digit and
		/// the suffix "V016XX0". Parts 12, 34 and 56 give "1234560V016XX0", whose seven leading
		/// digits are the counter that w() advances.
		/// </summary>
		public int i()
		{
			this.T.BX();
			jF now = jF.l();
			int firstPart = now.b();
			int secondPart = now.P();
			int thirdPart = now.d();
			this.T.C(firstPart / 10);
			this.T.C(firstPart % 10);
			this.T.C(secondPart / 10);
			this.T.C(secondPart % 10);
			this.T.C(thirdPart / 10);
			this.T.C(thirdPart % 10);
			this.T.C(0);
			this.T.P("V016XX0");
			return this.BH(this.T.BI());
		}
		/// <summary>
		/// Writes the XML prolog, the DOCTYPE (docType after a fixed public id), the Request
		/// element with ClientTimeout from h(), and the ReqClientID block. Auth is q() and b()
		/// joined by '|'. Request itself is not closed here.
		/// </summary>
		public override int TI(vj output, string docType)
		{
			this.ve("text/xml");
			output.TI("<?xml version='1.0' encoding='UTF-8'?>\n");
			output.A("<!DOCTYPE Request PUBLIC '-//Datawire Communication Networks/NC//TDT VXN XML Version 3.0//EN' ");
			output.A(docType);
			output.A(">\n");
			output.A("<Request Version='3' ClientTimeout='");
			output.TJ(this.h());
			output.A("'>\n");
			output.A("<ReqClientID>\n");
			vj auth = new vj();
			auth.TI(this.q());
			auth.TX('|');
			auth.A(this.b());
			base.J.q(output, "DID", this.x());
			base.J.q(output, "App", this.O());
			base.J.q(output, "Auth", auth.K());
			base.J.q(output, "ClientRef", this.BH());
			output.A("</ReqClientID>\n");
			return 0;
		}
		/// <summary>
		/// Runs three W calls in mode 1, bracketed by modes 0 and 2: the message (reply must start
		/// with ACK), an EOT byte (reply parsed by C()), then an ACK (reply must start with EOT).
		/// Outgoing bytes are logged before each send and the reply in A after it. w() advances the
		/// client reference before the first send and after each reply.
		/// </summary>
		public int O(GF message)
		{
			int result = 0;
			GF control = new GF();
			this.A.BX();
			this.W("", 0, 0);
			if (this.l)
			{
				this.g(message);
			}
			else
			{
				this.TX(message.BB(), message.Bv());
			}
			this.w();
			this.W(message.BI(), message.Bv(), 1);
			// Tr throws unless the reply's first byte is 6 (ACK); 21 (NAK) gets its own error.
			this.Tr(this.A.BI(), 6);
			if (this.l)
			{
				this.Ty(this.A.BB(), this.A.Bv());
			}
			else
			{
				this.TB(this.A.BB(), this.A.Bv());
			}
			this.w();
			control.BX();
			control.b(4);
			if (this.l)
			{
				this.g(control);
			}
			else
			{
				this.TX(control.BB(), control.Bv());
			}
			this.W(control.BI(), control.Bv(), 1);
			// The reply to EOT is the one checked and parsed by C().
			this.C();
			if (this.l)
			{
				this.Ty(this.A.BB(), this.A.Bv());
			}
			else
			{
				this.TB(this.A.BB(), this.A.Bv());
			}
			this.w();
			control.BX();
			control.b(6);
			if (this.l)
			{
				this.g(control);
			}
			else
			{
				this.TX(control.BB(), control.Bv());
			}
			this.W(control.BI(), control.Bv(), 1);
			this.Tr(this.A.BI(), 4);
			if (this.l)
			{
				this.Ty(this.A.BB(), this.A.Bv());
			}
			else
			{
				this.TB(this.A.BB(), this.A.Bv());
			}
			this.w();
			this.W("", 0, 2);
			return result;
		}
		/// <summary>
		/// Reads the number before the first 'V' of the client reference, adds one and writes it
		/// back with width 7 in front of the unchanged 'V' suffix, e.g. 41 becomes 42. A value
		/// above 9999998 is set to -1 so the increment wraps it to 0.
		/// </summary>
		protected internal int w()
		{
			int sequence = 0;
			GF digits = new GF();
			vj clientRef = new vj();
			clientRef.TI(this.BH());
			int prefixLength = clientRef.TD('V');
			clientRef.Tr(prefixLength);
			digits.TX(this.BH(), prefixLength);
			sequence = digits.By();
			if (sequence > 9999998)
			{
				sequence = -1;
			}
			digits.BX();
			base.J.A(digits, sequence = sequence + 1, 7);
			base.J.Tv(digits, clientRef);
			this.BH(digits.BI());
			return 0;
		}
		/// <summary>
		/// Under the lock on L: connects, waits for ENQ (5), sends the message and waits for ACK
		/// (6), then sends EOT (4) and waits until ETX (3) is in J. Y() acknowledges and
		/// disconnects, and C() then checks and parses the reply Y() copied into A.
		/// </summary>
		public int m(GF message)
		{
			this.A.BX();
			this.Ab(1000);
			lock (((vU)this).L)
			{
				try
				{
					base.H(this.Mx(), this.Mb());
					base.AQ(true);
					this.C((byte)5);
					this.Tv(message, 6);
					GF endOfTransmission = new GF();
					endOfTransmission.b(4);
					this.Tv(endOfTransmission, 3);
				}
				catch
				{
					base.D(false, false);
					base.Tr(false);
					this.AO(false);
					throw;
				}
				this.Y();
				this.C();
			}
			return 0;
		}
		/// <summary>
		/// Calls Tv() until J holds the terminator, or until J is empty when terminator is 0. Each
		/// round can fail: Tv() false gives 595, a lone NAK in J gives 595, a vC from TI()
		/// disconnects and becomes 301 Timeout, and a cleared ctk gives 301 Interrupted.
		/// </summary>
		public int C(byte terminator)
		{
			while (terminator == 0 ? this.J.Bv() > 0 : this.J.q(terminator) == -1)
			{
				if (!this.Tv())
				{
					throw new vC(595, "Bad MerchantBankId (BIN) or Host Disconnect.");
				}
				if (this.J.Bv() == 1 && this.J.PP(0) == 21)
				{
					throw new vC(595, "Negative Acknowledge received from host.");
				}
				try
				{
					this.TI();
				}
				catch (vC)
				{
					base.D(false, false);
					base.Tr(false);
					this.AO(false);
					throw new vC(301, "Timeout.");
				}
				if (!this.ctk)
				{
					throw new vC(301, "Interrupted.");
				}
			}
			return 0;
		}
		public int Tv(GF message, byte terminator)
		{
			w(message);
			C(terminator);
			return 0;
		}
		/// <summary>
		/// J is cleared before sending so C(byte) only sees bytes of the reply; stale bytes could
		/// otherwise match the terminator at once.
		/// </summary>
		public int w(GF message)
		{
			if (this.l)
			{
				this.g(message);
			}
			if (!this.l)
			{
				this.TX(message.BB(), message.Bv());
			}
			this.J.BX();
			base.Sn(message.BB());
			return 0;
		}
		/// <summary>
		/// Copies the reply from J into A, then sends ACK and waits for EOT. A timeout there is
		/// reported through B instead of thrown, and the connection is closed either way.
		/// </summary>
		public virtual int Y()
		{
			int result = 0;
			GF ack = new GF();
			this.A.j(this.J);
			ack.b(6);
			try
			{
				this.Tv(ack, 4);
			}
			catch (vC error)
			{
				this.B(error.W(), "Timeout: EOT not received after transmitting ACK.");
			}
			base.D(false, false);
			base.Tr(false);
			this.AO(false);
			return result;
		}
		/// <summary>
		/// Cuts A at its first STX (2), or at 0 when there is none, then checks the LRC through K()
		/// and hands the text to BG.
		/// </summary>
		public int C()
		{
			int result = 0;
			int start = this.A.V(2);
			if (start == -1)
			{
				start = 0;
			}
			this.A.PC(start);
			this.K();
			this.BG(this.A.BI());
			return result;
		}
		/// <summary>
		/// A NAK first byte throws 595. Any other wrong byte throws 531 with the reply, after Tr(0,
		/// 1), rendered readable by TH.
		/// </summary>
		public int Tr(string response, byte expected)
		{
			GF reply = new GF();
			reply.w(response);
			if (reply.PP(0) == expected)
			{
				return 0;
			}
			if (reply.PP(0) == 21)
			{
				throw new vC(595, "Negative Acknowledge received from host.");
			}
			GF description = new GF();
			reply.Tr(0, 1);
			this.TH(description, reply);
			reply.BX();
			reply.w("Invalid response received from host.  Return Code: ");
			reply.P(description.BI());
			throw new vC(531, reply.BI());
		}
		public virtual int K()
		{
			int result = 0;
			int length = this.A.Bv();
			this.Tf(this.A.BB(), length);
			return result;
		}
		/// <summary>
		/// A transaction needs a non-empty merchant number (H) and terminal id.
		/// </summary>
		public override int Br()
		{
			if (this.H.g() == 0)
			{
				throw new vC(593, "You must specify a MerchantNumber (MID).");
			}
			if (this.terminalId.g() == 0)
			{
				throw new vC(593, "You must specify a MerchantTerminalId (TID).");
			}
			return 0;
		}
		/// <summary>
		/// Needs STX at data[0], else returns 519 without throwing. XORs every byte after it up to
		/// and including the first ETX and compares the result with the last byte. For STX 'A' ETX
		/// L, L must be 'B' ('A' ^ 3). Running past length without an ETX throws 519.
		/// </summary>
		public int Tf(byte[] data, int length)
		{
			byte lrc = 0;
			if (data[length - 1] == 3 && !(data[length - 2] == 3))
			{
				length++;
			}
			if (!(data[0] == 2))
			{
				return 519;
			}
			int index = 0;
			do
			{
				index++;
				if (index > length)
				{
					throw new vC(519, "No ETX found before end of response data.");
				}
				lrc ^= data[index];
			}
			while (!(data[index] == 3));
			if (!(lrc == data[length - 1]))
			{
				throw new vC(519, "LRC Check failed");
			}
			return 0;
		}
		/// <summary>
		/// Logging helpers: Ty renders received bytes with TH and passes them to TB; g does the
		/// same for outgoing bytes through TX.
		/// </summary>
		public int Ty(byte[] data, int length)
		{
			GF readable = new GF();
			GF raw = new GF();
			raw.Tv(data, length);
			this.TH(readable, raw);
			TB(readable.BB(), readable.Bv());
			return 0;
		}
		public int g(GF message)
		{
			GF readable = new GF();
			this.TH(readable, message);
			TX(readable.BB(), readable.Bv());
			return 0;
		}
		/// <summary>
		/// Builds a key-update request framed by STX and ETX with FS separators, carrying the
		/// terminal id and q(). Then requires MID and TID and calls BE(), which returns 0 in this
		/// class.
		/// </summary>
		public int e()
		{
			int result = 0;
			GF request = new GF();
			this.BuildKeyUpdateRequest(request);
			this.SendKeyUpdateRequest(request.BI(), request.Bv());
			return result;
		}
		private int BuildKeyUpdateRequest(GF request)
		{
			int result = 0;
			base.J.Tr(request, 2);
			base.J.TB(request, "*");
			base.J.A(request, 4, 1);
			this.ctl.R(request);
			base.J.TB(request, this.N());
			base.J.TB(request, this.q());
			base.J.Tr(request, 28);
			base.J.TB(request, "@");
			base.J.TB(request, "0");
			base.J.TB(request, "K");
			base.J.Tr(request, 28);
			base.J.Tr(request, 3);
			return result;
		}
		private int SendKeyUpdateRequest(string request, int length)
		{
			int result = 0;
			if (this.H.Tf(""))
			{
				throw new vC(593, "You must specify a MerchantNumber (MID).");
			}
			if (this.terminalId.Tf(""))
			{
				throw new vC(593, "You must specify a MerchantTerminalId (TID).");
			}
			this.BE();
			return result;
		}
		protected internal override int BE()
		{
			return 0;
		}
		/// <summary>
		/// Copies input to output, writing each byte outside 32..126 inside brackets, by name when
		/// the switch has one. For example 2, 'A', 3 becomes "[STX]A[ETX]"; other such bytes go
		/// through output.C.
		/// </summary>
		public int TH(GF output, GF input)
		{
			for (int index = 0; index < input.Bv(); index++)
			{
				byte value = (byte)input.PP(index);
				if (this.x(value))
				{
					output.Y('[');
					int code = value;
					switch (code)
					{
					case 2:
						output.P("STX");
						break;
					case 3:
						output.P("ETX");
						break;
					case 5:
						output.P("ENQ");
						break;
					case 28:
						output.P("FS");
						break;
					case 31:
						output.P("US");
						break;
					case 35:
						output.P("SEP");
						break;
					case 6:
						output.P("ACK");
						break;
					case 21:
						output.P("NAK");
						break;
					case 4:
						output.P("EOT");
						break;
					default:
						output.C(value);
						break;
					}
					output.Y(']');
				}
				else
				{
					output.b(value);
				}
			}
			return 0;
		}
		public string TE(string text, int length)
		{
			return this.h(text, length, false);
		}
		/// <summary>
		/// Returns the first length characters of text, capped at TL(text), and trims them with
		/// Br() when trim is set. TE("ABCDE", 3) gives "ABC" and TE("AB", 3) gives "AB".
		/// </summary>
		public string h(string text, int length, bool trim)
		{
			this.T.BX();
			int total = base.TL(text);
			if (length > total)
			{
				length = total;
			}
			for (int index = 0; index < length; index++)
			{
				this.T.Y(text[index]);
			}
			if (trim)
			{
				this.T.Br();
			}
			return this.T.BI();
		}
		/// <summary>
		/// Replaces occurrences of search and writes the result back into text; the callers in this
		/// code pass "," with an empty replacement to strip commas from amounts.
		/// </summary>
		public int N(vj text, string search, string replacement)
		{
			int result = 0;
			vj working = new vj();
			working.TI(text.K());
			vj output = new vj();
			int position;
			int start = 0;
			position = working.TE(search);
			while (!(position < 0))
			{
				working.K(start, position);
				output.A(working.K());
				output.A(replacement);
				start = position;
				working.TI(text.K());
				position = working.H(search, start + 1);
			}
			if (start > 0)
			{
				start++;
			}
			working.Tr(start);
			output.A(working.K());
			text.TI(output.K());
			return result;
		}
		/// <summary>
		/// Stores value into target through J.s with maxLength as the cap and flags 0.
		/// </summary>
		public int x(vj target, string value, int maxLength)
		{
			return this.q(target, value, maxLength, 0);
		}
		public int q(vj target, string value, int maxLength, int flags)
		{
			return base.J.s(target, value, maxLength, flags);
		}
		/// <summary>
		/// True for bytes outside printable ASCII 32..126; TH brackets these.
		/// </summary>
		public bool x(byte value)
		{
			if (value < 32 || value > 126)
			{
				return true;
			}
			return false;
		}
	}
}
