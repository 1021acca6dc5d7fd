/*
 * Builds and parses host authorization messages carried in control-character framed replies. ZZ
 * keeps a result record (czu) and four response strings. B writes request fields through G. Dm
 * splits a reply on FS and ETX, walks the fields in a fixed order, and hands the tail to x, p or g
 * depending on Nq, NC and dax. WGG carries the transport: it frames the exchange with ENQ, ACK,
 * EOT and NAK, either over a socket (X == 1) or as separate posts through base.B. It counts each
 * exchange in a sequence number inside the client reference, checks the reply's LRC and passes the
 * received bytes to Dm. Both classes expose settings by name through j and send unknown names to
 * the base.
 */
using System;
using calvirix;
namespace calvirix
{
	internal class ZZ : WGb
	{
		/// <summary>
		/// Result record filled by Dm and read by g. Y exposes it, and both z and Dm reset it with
		/// QQ.
		/// </summary>
		protected internal WGK czu = new WGK();

		/// <summary>
		/// t, b, czv and czw are filled, in that order, from the US-separated group in Dm. They
		/// back ResponseEMVData, ResponseRoutingCode, ResponseSignatureCode and
		/// ResponseNetworkName.
		/// </summary>
		private BitPad t = new BitPad();

		private BitPad b = new BitPad();

		private BitPad czv = new BitPad();

		private BitPad czw = new BitPad();

		public ZZ(object owner, object context) : base(owner, context)
		{
			
		}

		public WGK Y()
		{
			return czu;
		}

		public string i()
		{
			return t.o();
		}

		public string u()
		{
			return b.o();
		}

		public string d()
		{
			return czv.o();
		}

		public string Q()
		{
			return czw.o();
		}

		public int B(string value)
		{
			return t.k(value);
		}

		public int F(string value)
		{
			return b.k(value);
		}

		public int M(string value)
		{
			return czv.k(value);
		}

		public int o(string value)
		{
			return czw.k(value);
		}

		/// <summary>
		/// Clears the base state, the result and all four response pads, so a reused instance keeps
		/// nothing from an earlier reply.
		/// </summary>
		public override void z()
		{
			base.z();
			czu.QQ();
			t.N();
			b.N();
			czv.N();
			czw.N();
		}

		/// <summary>
		/// property.e() selects the read branch, which returns the current value. A write stores
		/// the argument and returns an empty string. Names not listed here go to base.j.
		/// </summary>
		protected internal override string j(FunctionArguments property)
		{
			if (property.E("ACI"))
			{
				if (property.e())
					return eC();
				else
				{
					this.ii(property.F());
					return "";
				}
			}
			else if (property.E("AllowPartialAuths"))
			{
				if (property.e())
					return eu()?"True":"False";
				else
				{
					// A trimmed value of "2" or "3" is taken as a number and passed to iY. Any
					// other value is read as a boolean through g() and passed to iL.
					if (property.F().Trim().Equals(2.ToString()??"") || property.F().Trim().Equals(3.ToString()??""))
					{
						iY(property.q());
						return "";
					}
					else
					{
						this.iL(property.g());
						return "";
					}
				}
			}
			else if (property.E("CustomerAddress"))
			{
				if (property.e())
					return eD();
				else
				{
					ip(property.F());
					return "";
				}
			}
			else if (property.E("CustomerZip"))
			{
				if (property.e())
					return es();
				else
				{
					this.iC(property.F());
					return "";
				}
			}
			else if (property.E("ResponseEMVData"))
			{
				if (property.e())
					return this.i();
				else
				{
					B(property.F());
					return "";
				}
			}
			else if (property.E("ResponseRoutingCode"))
			{
				if (property.e())
					return this.u();
				else
				{
					this.F(property.F());
					return "";
				}
			}
			else if (property.E("ResponseSignatureCode"))
			{
				if (property.e())
					return d();
				else
				{
					M(property.F());
					return "";
				}
			}
			else if (property.E("ResponseNetworkName"))
			{
				if (property.e())
					return Q();
				else
				{
					o(property.F());
					return "";
				}
			}
				
			return base.j(property);
		}

		/// <summary>
		/// G must be pointed at the writer before g() writes fields. output is captured with cD
		/// before SC and cr run, and its text is returned.
		/// </summary>
		public string B()
		{
			BitPad output = new BitPad();
			Wby writer = new Wby();
			G.ch(writer);
			g();
			G.cD(output);
			G.SC();
			G.cr(writer);
			return output.o();
		}

		/// <summary>
		/// Writes the result fields to G in a fixed order. czu.o() goes through G.i with cu(true)
		/// only when its length is positive, and czu.Y() only when its length is nonzero. Always
		/// returns 0.
		/// </summary>
		private int g()
		{
			int result = 0;
			G.h("");
			if (q(czu.o()) > 0)
			{
				G.i(czu.o());
				G.cu(true);
			}
			G.cq(Nv());
			G.cB(czu.Q());
			G.cF(czu.o());
			G.cK(czu.V());
			G.cE(czu.Z());
			if (q(czu.Y()) != 0)
			{
				G.cM(czu.Y());
			}
			return result;
		}

		public override int Dm(string response)
		{
			
			int result = 0;
			BitPad firstField = new BitPad();
			BitPad extraField = new BitPad();
			JL fields = new JL();
			// Fields are split on FS (28) and ETX (3).
			byte[] separators = new byte[]{28,3};
			FieldList field = new FieldList();
			FieldList message = new FieldList();
			field.V(response);
			message.V(response);
			// message is cut with J(0, ...) at the position of the first ETX found in field,
			// before splitting.
			message.J(0, field.u((byte)3));
			fields.g(message.u(),separators);
			// Earlier results are cleared before parsing, so fields absent from this reply stay
			// empty.
			czu.QQ();
			t.N();
			b.N();
			czv.N();
			czw.N();
			fields.F(false);
			field.V(fields.F());
			field.Ql(1);
			BitPad amount = new BitPad();
			// When ew() is non-empty, the next field carries four values separated by US (31).
			// They are stored in order and the following field is loaded, so the fixed offsets
			// below read the field after that group.
			if (q(ew()) > 0)
			{
				JL subFields = new JL();
				byte[] subSeparator = new byte[]{31};
				subFields.g(field.u(),subSeparator);
				subFields.F(false);
				B(subFields.F());
				this.F(subFields.F());
				M(subFields.F());
				o(subFields.F());
				field.V(fields.F());
			}
			firstField.k(this.u(field.Z(0), 1));
			// J is set true only when the character taken from Z(1) compares equal (F returns 0)
			// to "0".
			czu.J(!(this.F(this.u(field.Z(1), 1), "0") != 0));
			czu.Q(((rP) this).n(this.u(field.Z(2), 1)));
			czu.vY(((rP) this).n(this.u(field.Z(3), 3)));
			czu.h(((rP) this).n(this.u(field.Z(6), 1)));
			field.V(fields.F());
			czu.vt(this.u(field.Z(0), 16));
			// Holds when czu.T() is true and ez() equals "1", "2", "3", "4" or "M". Only the last
			// six characters of czu.C() are then kept, since l(n) drops the first n. Example: a
			// 16-character value keeps characters 11 to 16.
			if (czu.T() && (!(this.F(ez(), "4") != 0 && this.F(ez(), "1") != 0 && this.F(ez(), "3") != 0 && this.F(ez(), "2") != 0) || this.F(ez(), "M") == 0))
			{
				BitPad trimmed = new BitPad();
				trimmed.k(czu.C());
				trimmed.l(trimmed.J() - 6);
				czu.Y(trimmed.o());
			}
			czu.u(this.u(field.Z(16), 1));
			// Z(17) is read only when the field has exactly 18 entries.
			if (field.i() == 18)
			{
				czu.g(this.u(field.Z(17), 1));
			}

			// The remaining fields differ by mode, so Nq, NC and dax select x, p or g. The inline
			// branch handles the default layout.
			if (Nq())
				return x(fields);
			else if (NC())
				return p(fields);
			else if (dax)
				return g(fields);
			else
			{
				field.V(fields.F());
				if (field.i() > 0)
				{
					czu.k(this.u(field.u(), 1));
				}
				field.V(fields.F());
				if (field.i() > 0)
				{
					czu.vv(this.u(field.u(), 15));
				}
				field.V(fields.F());
				if (field.i() > 0)
				{
					extraField.k(this.u(field.u(), 1));
				}
				field.V(fields.F());
				// The three amount fields are read only when fields.u() is true. Otherwise the
				// field already loaded supplies the last value, B.
				if (fields.u())
				{
					if (field.i() > 0)
					{
						amount.N();
						// The sign comes from offset 20 and the digits from up to 16 trimmed
						// characters at offset 4. Commas are removed before storing. The first
						// amount clears the pad with N, while later ones replace it with k.
						if (this.F(this.u(field.Z(20), 1), "-") == 0)
							amount.k("-");
						amount.p(B(field.Z(4), 16, true));
						this.F(amount, ",", "");
						amount.F();
						czu.d(amount.o());
					}
					field.V(fields.F());
					if (field.i() > 0)
					{
						amount.k(B(field.Z(4), 16, true));
						this.F(amount, ",", "");
						amount.F();
						czu.i(amount.o());
					}
					field.V(fields.F());
					if (field.i() > 0)
					{
						amount.k(B(field.Z(4), 16, true));
						this.F(amount, ",", "");
						amount.F();
						czu.w(amount.o());
					}
					field.V(fields.F());
				}
				if (field.i() > 0)
				{
					czu.B(((rP) this).n(this.u(field.u(), 1)));
				}					
				return result;
			}
		}

		/// <summary>
		/// Tail parser for the Nq mode. It reads R (3 characters), M (20 characters), up to three
		/// amounts and B, each from the next field. An empty M field falls back to the network name
		/// from the US group.
		/// </summary>
		public int x(JL fields)
		{
			int result = 0;
			BitPad field = new BitPad();
			BitPad amount = new BitPad();
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.R(this.u(field.o(), 3));
			}
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.M(this.u(field.o(), 20));
			}
			else
				czu.M(Q());
			field.k(fields.F());
			if (fields.u())
			{
				if (field.J() > 0)
				{
					amount.N();
					if (this.F(this.u(field.qc(20), 1), "-") == 0)
						amount.k("-");
					amount.p(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.d(amount.o());
				}
				field.k(fields.F());
				if (field.J() > 0)
				{
					amount.k(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.i(amount.o());
				}
				field.k(fields.F());
				if (field.J() > 0)
				{
					amount.k(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.w(amount.o());
				}
				field.k(fields.F());
			}
			if (field.J() > 0)
			{
				czu.B(((rP) this).n(this.u(field.o(), 1)));
			}
			return result;
		}

		/// <summary>
		/// Tail parser for the NC mode: like x, but reads a two-character x value after M and only
		/// the first amount.
		/// </summary>
		public int p(JL fields)
		{
			int result = 0;
			BitPad field = new BitPad();
			BitPad amount = new BitPad();
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.R(this.u(field.o(), 3));
			}
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.M(this.u(field.o(), 20));
			}
			else
				czu.M(Q());
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.x(this.u(field.o(), 2));
			}
			field.k(fields.F());
			if (fields.u())
			{
				if (field.J() > 0)
				{
					if (this.F(this.u(field.qc(20), 1), "-") == 0)
						amount.k("-");
					amount.p(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.d(amount.o());
				}
				field.k(fields.F());
			}
			if (field.J() > 0)
			{
				czu.B(((rP) this).n(this.u(field.o(), 1)));
			}
			return result;
		}

		/// <summary>
		/// Tail parser for the dax mode. It reads R, M and x like p and consumes one more field. It
		/// then reads the first amount unconditionally, and the other two only when fields.u() is
		/// true.
		/// </summary>
		public int g(JL fields)
		{
			int result = 0;
			BitPad field = new BitPad();
			BitPad amount = new BitPad();
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.R(this.u(field.o(), 3));
			}
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.M(this.u(field.o(), 20));
			}
			else
				czu.M(Q());
			field.k(fields.F());
			if (field.J() > 0)
			{
				czu.x(this.u(field.o(), 2));
			}
			field.k(fields.F());
			if (field.A("BAL_"))
			{
			}
			field.k(fields.F());
			if (field.J() > 0)
			{
				amount.N();
				if (this.F(this.u(field.qc(20), 1), "-") == 0)
					amount.k("-");
				amount.p(B(field.qc(4), 16, true));
				this.F(amount, ",", "");
				amount.F();
				czu.d(amount.o());
			}
			field.k(fields.F());
			if (fields.u())
			{
				if (field.J() > 0)
				{
					amount.k(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.i(amount.o());
				}
				field.k(fields.F());
				if (field.J() > 0)
				{
					amount.k(B(field.qc(4), 16, true));
					this.F(amount, ",", "");
					amount.F();
					czu.w(amount.o());
				}
				field.k(fields.F());
			}
			if (field.J() > 0)
			{
				czu.B(((rP) this).n(this.u(field.o(), 1)));
			}
			return result;
		}
	}


	/// <summary>
	/// t and b are limited to 9 and 4 characters by E and R. q collects bytes received in socket
	/// mode. G selects readable event data and X selects the transport.
	/// </summary>
	internal class WGG : Za
	{
		private BitPad t = new BitPad();

		private BitPad b = new BitPad();

		public FieldList q = new FieldList();

		public WED czx = new WED();

		protected internal bool G;

		protected internal int X;

		/// <summary>
		/// Cleared by z and j(). While it is false, p throws Interrupted after a read.
		/// </summary>
		public bool W;

		/// <summary>
		/// Scratch buffer shared by h and B; each call clears it first.
		/// </summary>
		internal FieldList l = new FieldList();

		public WGG(object owner, object context) : base(owner, context)
		{
		}

		public override void Da(byte[] data)
		{
			
		}

		public override void Dz(byte[] data)
		{
			
		}

		public virtual void C(byte[] data, int length)
		{
			this.Da(data);
		}

		public virtual void i(byte[] data, int length)
		{
			Dz(data);
		}

		public override void Dq(string text)
		{
			
		}

		public override void f(int code, string message)
		{
			
		}

		/// <summary>
		/// In socket mode (X == 1), received bytes are reported readable or raw according to G,
		/// then appended to q, where p looks for the awaited byte.
		/// </summary>
		public override void S(byte[] data, bool flag)
		{
			if (X == 1)
			{
				
				if (G)
					Q(data, data.Length);
				else
					this.C(data, data.Length);
				q.Q(data);
			}
			else
				base.S(data, flag);
		}

		public string u()
		{
			return t.o();
		}

		public string F()
		{
			return b.o();
		}

		public override string Sc()
		{
			return "";
		}

		public virtual int Sc(string value)
		{
			return 0;
		}

		public override int SK(string value)
		{
			return M(base.q, value, 19);
		}

		public int E(string value)
		{
			return M(t, value, 9);
		}

		public int R(string value)
		{
			return M(b, value, 4);
		}

		/// <summary>
		/// Defaults after reset: G true, X 0, W false, q and both pads empty, and czx reset with
		/// u(2).
		/// </summary>
		public override void z()
		{
			base.z();
			ve("");
			vN(0);
			this.J(3);
			this.q.h();
			W = false;
			SX(2);
			base.q.N();
			t.N();
			b.N();
			czx.F();
			czx.u(2);
			G = true;
			X = 0;
		}

		public override void j()
		{
			W = false;
		}

		protected internal override string j(FunctionArguments property)
		{
			if (property.E("FriendlyEvents"))
			{
				if (property.e())
					return G?"True":"False";
				else
				{
					G = property.g();
					return "";
				}
			}
			else
			{
				// RequestPayload and ResponsePayload are read-only here; a write falls through to
				// base.j.
				if (property.E("RequestPayload"))
				{
					if (property.e())
						return base.o.u();
				}
				else if (property.E("ResponsePayload"))
				{
					if (property.e())
						return base.b.u();
				}
				else
				{
					if (property.E("TransArmorMode"))
					{
						if (property.e())
							return czx.w().ToString()??"";
						czx.F(property.q());
						return "";
					}
					// Reading or writing UpdateTransArmorKey runs J() and returns its result.
					if (property.E("UpdateTransArmorKey"))
					{
						return this.J().ToString() ?? "";
					}
					if (property.E("TransArmorKey"))
					{
						if (property.e())
							return czx.o();
						czx.h(property.F());
						return "";
					}
					if (property.E("TransArmorKeyId"))
					{
						if (property.e())
							return czx.n();
						czx.i(property.F());
						return "";
					}
					if (property.E("TransArmorUpdateIndicator"))
					{
						return czx.k()?"True":"False";
					}
					if (property.E("TransArmorToken"))
					{
						if (property.e())
							return czx.s();
						czx.w(property.F());
						return "";
					}
					if (property.E("TransArmorProviderId"))
					{
						if (property.e())
							return czx.x();
						czx.s(property.F());
						return "";
					}
					if (property.E("TransportProtocol"))
					{
						if (property.e())
							return X.ToString()??"";
						X = property.q();
						return "";
					}
					if (property.E("SSLStartMode"))
					{
						if (property.e())
							return base.Ch().ToString()??"";
						base.J(property.q());
						return "";
					}
				}
					
				return base.j(property);
			}
		}

		/// <summary>
		/// When Sc() is empty, a client reference is generated with h. X == 1 selects the socket
		/// exchange n; any other value selects the posted exchange w.
		/// </summary>
		public virtual int k(FieldList request)
		{
			if (!(q(Sc()) > 0))
				this.h();
			if (X == 1)
				return this.n(request);
			else
				return w(request);
		}

		/// <summary>
		/// Each of the three clock values is written as tens then units, followed by 0 and
		/// "V016XX0". Example: values 9, 5 and 23 give "0905230V016XX0".
		/// </summary>
		public int h()
		{
			l.h();
			mq clock = mq.F();
			int first = clock.n();
			int second = clock.T();
			int third = clock.g();
			l.o(first/10);
			l.o(first%10);
			l.o(second/10);
			l.o(second%10);
			l.o(third/10);
			l.o(third%10);
			l.o(0);
			l.x("V016XX0");
			return Sc(l.u());
		}

		/// <summary>
		/// Writes the XML prolog, the DOCTYPE, a Request element with ClientTimeout from R() and
		/// the ReqClientID block. Auth is base.w() and b joined by '|'. Request is left open for
		/// the caller.
		/// </summary>
		public override int UU(BitPad request, string docType)
		{
			this.ha("text/xml");
			request.k("<?xml version='1.0' encoding='UTF-8'?>\n");
			request.p("<!DOCTYPE Request PUBLIC '-//Datawire Communication Networks/NC//TDT VXN XML Version 3.0//EN' ");
			request.p(docType);
			request.p(">\n");
			request.p("<Request Version='3' ClientTimeout='");
			request.w(R());
			request.p("'>\n");
			request.p("<ReqClientID>\n");
			BitPad auth = new BitPad();
			auth.k(base.w());
			auth.m('|');
			auth.p(this.F());
			cwf.J(request, "DID", d());
			cwf.J(request, "App", base.h());
			cwf.J(request, "Auth", auth.o());
			cwf.J(request, "ClientRef", Sc());
			request.p("</ReqClientID>\n");
			return 0;
		}

		/// <summary>
		/// Three posted round trips, each sent by base.B with mode 1. The request must be answered
		/// with ACK (6). EOT is then sent and its reply parsed by w(). Finally ACK is sent and EOT
		/// (4) is expected. i() advances the sequence before each send and after the last reply.
		/// </summary>
		public int w(FieldList request)
		{
			int result = 0;
			FieldList control = new FieldList();
			base.b.h();
			base.B("", 0, 0);
			if (G)
				B(request);
			else
				this.i(request.F(), request.i());
			this.i();
			base.B(request.u(), request.i(), 1);
			R(base.b.u(), (byte) 6);
			if (G)
				Q(base.b.F(), base.b.i());
			else
				this.C(base.b.F(), base.b.i());
			this.i();
			control.h();
			control.E(4);
			if (G)
				B(control);
			else
				this.i(control.F(), control.i());
			base.B(control.u(), control.i(), 1);
			w();
			if (G)
				Q(base.b.F(), base.b.i());
			else
				this.C(base.b.F(), base.b.i());
			this.i();
			control.h();
			control.E(6);
			if (G)
				B(control);
			else
				this.i(control.F(), control.i());
			base.B(control.u(), control.i(), 1);
			R(base.b.u(), (byte) 4);
			if (G)
				Q(base.b.F(), base.b.i());
			else
				this.C(base.b.F(), base.b.i());
			this.i();
			base.B("", 0, 2);
			return result;
		}

		/// <summary>
		/// Increments the numeric part before the first 'V' and keeps the suffix. Values above
		/// 9999998 wrap to 0. Example: "0905230V016XX0" becomes "0905231V016XX0".
		/// </summary>
		protected internal int i()
		{
			int sequence = 0;
			FieldList buffer = new FieldList();
			BitPad suffix = new BitPad();
			suffix.k(Sc());
			int position = suffix.qp('V');
			suffix.l(position);
			buffer.d(Sc(), position);
			sequence = buffer.s();
			if (sequence > 9999998)
				sequence = - 1;
			buffer.h();
			cwf.u(buffer, sequence = sequence + 1, 7);
			cwf.h(buffer, suffix);
			Sc(buffer.u());
			return 0;
		}

		/// <summary>
		/// Runs under lock bga: connect, wait for ENQ (5), send the request and wait for ACK (6),
		/// then send EOT and wait for ETX (3). A failure disconnects and rethrows. On success, g
		/// acknowledges and w parses.
		/// </summary>
		public int n(FieldList request)
		{
			base.b.h();
			BF(1000);
			lock (bga)
			{
				try
				{
					base.Y(this.mm(), this.mr());
					base.vW(true);
					p(5);
					this.L(request, 6);
					FieldList eot = new FieldList();
					eot.E(4);
					this.L(eot, 3);
				}
				catch
				{
					base.i(false, false);
					base.Uf(false);
					Bo(false);
					throw;
				}
				g();
				w();
			}

			return 0;
		}

		/// <summary>
		/// Loops until q holds the terminator. A false UU() or a lone NAK gives 595. A failure in
		/// a() disconnects and becomes 301 Timeout, and W false becomes 301 Interrupted.
		/// </summary>
		public int p(byte terminator)
		{
			while (terminator == 0?q.i() > 0:q.n(terminator) == - 1)
			{
				if (!UU())
					throw new ru(595, "Bad MerchantBankId (BIN) or Host Disconnect.");
				if (q.i() == 1 && q.Qx(0) == 21)
					throw new ru(595, "Negative Acknowledge received from host.");
				try
				{
					a();
				}
				catch (ru)
				{
					base.i(false, false);
					base.Uf(false);
					Bo(false);
					throw new ru(301, "Timeout.");
				}
				if (!W)
					throw new ru(301, "Interrupted.");
			}
			return 0;
		}

		public int L(FieldList data, byte terminator)
		{
			this.C(data);
			p(terminator);
			return 0;
		}

		/// <summary>
		/// q is cleared before the write, so the next wait in p sees only bytes arriving after this
		/// send.
		/// </summary>
		public int C(FieldList data)
		{
			if (G)
				B(data);
			if (!G)
				this.i(data.F(), data.i());
			q.h();
			base.vU(data.F());
			return 0;
		}

		/// <summary>
		/// Copies the reply from q into base.b before sending ACK. A missing EOT only raises f
		/// rather than throwing, and the connection is closed either way.
		/// </summary>
		public virtual int g()
		{
			int result = 0;
			FieldList ack = new FieldList();
			base.b.Y(q);
			ack.E(6);
			try
			{
				this.L(ack, 4);
			}
			catch (ru ex)
			{
				f(ex.u(), "Timeout: EOT not received after transmitting ACK.");
			}
			base.i(false, false);
			base.Uf(false);
			Bo(false);
			return result;
		}

		/// <summary>
		/// Positions base.b at the first STX, or at 0 when none is found. It then checks the frame
		/// with s and passes the bytes to Dm.
		/// </summary>
		public int w()
		{
			int result = 0;
			int start = base.b.u((byte) 2);
			if (start == - 1)
				start = 0;
			base.b.Ql(start);
			this.s();
			this.Dm(base.b.u());
			return result;
		}

		/// <summary>
		/// Only the first byte is compared. NAK (21) raises 595; any other byte raises 531, with
		/// that byte shown readable.
		/// </summary>
		public int R(string response, byte expected)
		{
			FieldList received = new FieldList();
			received.V(response);
			if (received.Qx(0) == expected)
				return 0;
			else
			{
				if (received.Qx(0) == 21)
					throw new ru(595, "Negative Acknowledge received from host.");
				FieldList readable = new FieldList();
				received.J(0, 1);
				o(readable,received);
				received.h();
				received.V("Invalid response received from host.  Return Code: ");
				received.x(readable.u());
				throw new ru(531, received.u());
			}
		}

		public virtual int s()
		{
			int result = 0;
			int length = base.b.i();
			w(base.b.F(), length);
			return result;
		}

		public override int Sf()
		{
			if (base.q.J() == 0)
				throw new ru(593, "You must specify a MerchantNumber (MID).");
			if (t.J() == 0)
				throw new ru(593, "You must specify a MerchantTerminalId (TID).");
			return 0;
		}

		/// <summary>
		/// The XOR of the bytes after STX through ETX must equal the byte at length - 1. Example:
		/// STX, 'A' (65), ETX expects 65 ^ 3 = 66. No leading STX returns 519; reaching length
		/// without ETX throws 519.
		/// </summary>
		public int w(byte[] data, int length)
		{
			byte lrc = 0;
			if (data[length - 1] == 3 && !(data[length - 2] == 3))
				length++;
			if (!(data[0] == 2))
				return 519;
			else
			{
				int index = 0;
				do 
				{
					index++;
					if (index > length)
						throw new ru(519, "No ETX found before end of response data.");
					lrc ^= data[index];
				}
				while (!(data[index] == 3));
				if (!(lrc == data[length - 1]))
					throw new ru(519, "LRC Check failed");
				return 0;
			}
		}

		public int Q(byte[] data, int length)
		{
			FieldList readable = new FieldList();
			FieldList raw = new FieldList();
			raw.k(data, length);
			o(readable,raw);
			this.C(readable.F(), readable.i());
			return 0;
		}

		public int B(FieldList data)
		{
			FieldList readable = new FieldList();
			o(readable,data);
			this.i(readable.F(), readable.i());
			return 0;
		}

		/// <summary>
		/// Builds the key frame with o and passes it to h, which requires MID (base.q) and TID (t)
		/// before calling St.
		/// </summary>
		public int J()
		{
			int result = 0;
			FieldList request = new FieldList();
			o(request);
			this.h(request.u(), request.i());
			return result;
		}

		/// <summary>
		/// Frame order is STX, "*", cwf.u(request, 4, 1), czx's fields, t, base.w(), FS, "@", "0",
		/// "K", FS, ETX.
		/// </summary>
		private int o(FieldList request)
		{
			int result = 0;
			cwf.i(request,(byte) 2);
			cwf.u(request,"*");
			cwf.u(request, 4, 1);
			czx.p(request);
			cwf.u(request, this.u());
			cwf.u(request, base.w());
			cwf.i(request, (byte) 28);
			cwf.u(request, "@");
			cwf.u(request, "0");
			cwf.u(request, "K");
			cwf.i(request, (byte) 28);
			cwf.i(request, (byte) 3);
			return result;
		}

		private int h(string request, int length)
		{
			int result = 0;
			if (base.q.x(""))
				throw new ru(593, "You must specify a MerchantNumber (MID).");
			if (t.x(""))
				throw new ru(593, "You must specify a MerchantTerminalId (TID).");
			St();
			return result;
		}

		protected internal override int St()
		{
			return 0;
		}

		/// <summary>
		/// Any byte below 32 or above 126 is bracketed, by name for the listed codes and otherwise
		/// through output.o. Printable bytes are copied. Example: 2, 'A', 3 gives "[STX]A[ETX]".
		/// </summary>
		public int o(FieldList output, FieldList input)
		{
			for (int index = 0; index < input.i(); index++)
			{
				byte value = (byte) input.Qx(index);
				if (A(value))
				{
					output.w('[');
					int code = value;
					switch (code)
					{
							case 2:
								output.x("STX");
								break;
							
							case 3:
								output.x("ETX");
								break;
							
							case 5:
								output.x("ENQ");
								break;
							
							case 28:
								output.x("FS");
								break;
							
							case 31:
								output.x("US");
								break;
							
							case 35:
								output.x("SEP");
								break;
							
							case 6:
								output.x("ACK");
								break;
							
							case 21:
								output.x("NAK");
								break;
							
							case 4:
								output.x("EOT");
								break;
							
							default:
								output.o(value);
								break;
							
					}
					output.w(']');
				}
				else
					output.E(value);
			}
			return 0;
		}

		public string u(string text, int length)
		{
			return B(text, length, false);
		}

		/// <summary>
		/// Copies at most length characters into l, clamped to the text's length, and trims when
		/// asked. Example: ("12345", 3) gives "123"; ("abc", 10) gives "abc".
		/// </summary>
		public string B(string text, int length, bool trim)
		{
			l.h();
			int available = q(text);
			if (length > available)
				length = available;
			for (int index = 0; index < length; ++index)
			{
				l.w(text[index]);
			}
			if (trim)
				l.g();
			return l.u();
		}

		/// <summary>
		/// Appends the text before each match, then the replacement, and resumes one past the
		/// previous match. The rest is appended after the loop. Amount parsing calls it with ","
		/// and "".
		/// </summary>
		public int F(BitPad text, string search, string replacement)
		{
			int result = 0;
			BitPad work = new BitPad();
			work.k(text.o());
			BitPad output = new BitPad();
			int found;
			int start = 0;
			found = work.z(search);
			while (!(found < 0))
			{
				work.E(start, found);
				output.p(work.o());
				output.p(replacement);
				start = found;
				work.k(text.o());
				found = work.r(search, start + 1);
			}
			if (start > 0)
				start++;
			work.l(start);
			output.p(work.o());
			text.k(output.o());
			return result;
		}

		/// <summary>
		/// SK, E and R pass limits 19, 9 and 4 to cwf.F through n with flags 0.
		/// </summary>
		public int M(BitPad target, string value, int limit)
		{
			return this.n(target, value, limit, 0);
		}

		public int n(BitPad target, string value, int limit, int flags)
		{
			return cwf.F(target, value, limit, flags);
		}

		/// <summary>
		/// The range 32 to 126 is printable ASCII; o brackets everything outside it.
		/// </summary>
		public bool A(byte value)
		{
			if (value < 32 || value > 126)
				return true;
			else
				return false;
		}
	}

}
