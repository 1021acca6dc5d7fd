/*
 * Builds the card transaction requests from the inherited card t, the amount dxo and six local
 * string fields, and passes each one to M. n, F, C, V, V(...) and R each set a different A10 code;
 * L(string, string) builds through g instead. All of them except L call
 * ValidateTransaction(false), then B for the A21 element and o for the card or token fields. j
 * maps property names onto the local fields and onto the R call. LW and LL derive default codes
 * from transactionType unless an explicit value is present. A token from ii() changes several
 * outputs: it replaces the card fields in o, forces the B3 default in B, and in most builders
 * fills A79.
 */
using ibc007m;
using ibc046m;
using calvirix;
using ibc179m;
using ibc200m;
using ibc203m;
using ibc214m;
using ibc217m;
using ibc225m;
using ibc229m;
using ibc235m;
using ibc336m1420;
using ibc37m;
using ibc41m;

namespace calvirix
{
	internal sealed class WFK : WFW
	{
		/// <summary>
		/// Set only when the source is a WEP; otherwise f drops errors.
		/// </summary>
		private WEP owner = null;
		/// <summary>
		/// Kept in 0..3 by E(int), and it drives LW, LL, B's indicator and whether o writes A31.
		/// </summary>
		private int transactionType = 0;
		private BitPad eci = new BitPad();
		private BitPad cavv = new BitPad();
		private BitPad xid = new BitPad();
		private BitPad posEnvironmentIndicator = new BitPad();
		private BitPad ucafSecurityLevel = new BitPad();
		private BitPad ucafData = new BitPad();

		public WFK(object source, object context) : base(source, context)
		{
			if (source is WEP)
			{
				owner = (WEP)source;
			}

			try {
				z();
			}
			catch (ru) {
			}
		}

		public override void f(int code, string message)
		{
			if (owner != null) owner.FireError(code, message);
		}

		public int L()
		{
			return transactionType;
		}

		public string J()
		{
			return eci.o();
		}

		public string i()
		{
			return cavv.o();
		}

		public string p()
		{
			return xid.o();
		}

		public string Y()
		{
			return posEnvironmentIndicator.o();
		}

		public string E()
		{
			return ucafSecurityLevel.o();
		}

		public string A()
		{
			return ucafData.o();
		}

		/// <summary>
		/// Reads reply field A90 through V; there is no setter for it in this class.
		/// </summary>
		public string T()
		{
			return V("A90");
		}

		public string B()
		{
			return V("A39");
		}

		public WFb u()
		{
			return this.iL();
		}

		public int E(int value)
		{
			// For example, 4 throws ru 503, and 3 is accepted here, unlike WFE's card-type limit
			// of 2.
			if (value < 0 || value > 3)
			{
				throw new ru(503, "Invalid TransactionType.");
			}

			transactionType = value;
			return 0;
		}

		public int R(string value)
		{
			return eci.k(value);
		}

		public int k(string value)
		{
			return cavv.k(value);
		}

		public int w(string value)
		{
			return xid.k(value);
		}

		public int n(string value)
		{
			return posEnvironmentIndicator.k(value);
		}

		public int p(string value)
		{
			return ucafSecurityLevel.k(value);
		}

		public int C(string value)
		{
			return ucafData.k(value);
		}

		public override void z()
		{
			// After the base reset, each local field goes through its own setter, so the type
			// returns to 0 and the six strings to "", and then Y(false) is called.
			base.z();

			this.E(0);
			R("");
			k("");
			w("");
			this.n("");
			p("");
			this.C("");
			Y(false);
		}

		/// <summary>
		/// For each of the six fields, e() selects a read that returns the current value; otherwise
		/// F() is stored and "" is returned. The two Response entries are read-only, and anything
		/// unmatched goes to the base class.
		/// </summary>
		protected internal override string j(FunctionArguments property)
		{
			if (property.E("ECI"))
			{
				if (property.e())
				{
					return this.J();
				}
				else
				{
					R(property.F());
					return "";
				}
			}

			else if (property.E("CAVV"))
			{
				if (property.e())
				{
					return this.i();
				}
				else
				{
					k(property.F());
					return "";
				}
			}

			else if (property.E("XID"))
			{
				if (property.e())
				{
					return p();
				}
				else
				{
					w(property.F());
					return "";
				}
			}

			else if (property.E("POSEnvironmentIndicator"))
			{
				if (property.e())
				{
					return Y();
				}
				else
				{
					this.n(property.F());
					return "";
				}
			}

			else if (property.E("UCAFSecurityLevel"))
			{
				if (property.e())
				{
					return this.E();
				}
				else
				{
					p(property.F());
					return "";
				}
			}

			else if (property.E("UCAFData"))
			{
				if (property.e())
				{
					return A();
				}
				else
				{
					this.C(property.F());
					return "";
				}
			}

			else if (property.E("ResponseCAVV"))
			{
				return T();
			}

			else if (property.E("ResponseUCAF"))
			{
				return B();
			}

			else if (property.E("RetrieveToken"))
			{
				// Running this property starts the R request, so validation or M failures surface
				// from what looks like a property access.
				R();
				return "";
			}

			else
			{
				return base.j(property);
			}
		}

		public int n()
		{
			int result = 0;

			BitPad request = new BitPad();

			// The amount check runs before ValidateTransaction, so a zero amount is reported even
			// when other required data is missing.
			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "10");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", base.T());

			// B writes A21 before o writes the card or token fields; o throws when neither a token
			// nor both card number and expiry are present.
			B(request);
			o(request);

			WbK.q(request, "A32", this.LW());
			WbK.q(request, "A33", p());
			WbK.q(request, "A34", this.i());

			// A39 and A40 are added only when dg(t) is 2.
			if (dg(t) == 2)
			{
				WbK.q(request, "A39", this.E());
				WbK.q(request, "A40", A());
			}

			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());

			// A46 is "A" only when jn() is true and dg(t) is neither 5 nor 6.
			if (jn() && dg(t) != 5 && !(dg(t) == 6))
			{
				WbK.q(request, "A46", "A");
			}

			WbK.q(request, "A48", jC());

			dd(request);

			WbK.q(request, "A64", dq(base.Y()));
			WbK.q(request, "A66", base.n());
			WbK.q(request, "A67", base.u());
			WbK.q(request, "A69", jY());
			// w() of 2 gives A73 "HOLD", and w() of 1 adds A98 "DLY" below; for example, w() of 0
			// gives an empty A73 and no A98.
			WbK.q(request, "A73", w() == 2 ? "HOLD" : "");
			WbK.q(request, "A94", jg());
			// Unlike F, C and V(), this always derives A79 from ij() and ignores any token from
			// ii().
			WbK.q(request, "A79", ij() ? "TKR" : "");

			if (w() == 1)
			{
				WbK.q(request, "A98", "DLY");
			}

			// A99 and A100 are written only when they are positive, so 0 leaves them out.
			if (g() > 0)
			{
				WbK.h(request, "A99", g());
			}

			if (base.p() > 0)
			{
				WbK.h(request, "A100", base.p());
			}

			// A130 needs both a value from jv() that q does not report as 0 and dg(t) equal to 2.
			if (q(jv()) > 0 && dg(t) == 2)
			{
				WbK.q(request, "A130", jv());
			}

			if (q(Y()) > 0 && (dg(t) == 1 || dg(t) == 7))
			{
				WbK.q(request, "A135", Y());
			}

			M(request);
			return result;
		}

		/// <summary>
		/// A10 is "20". There is no amount check, and A32, A69, A73, A98, A99 and A100 are left
		/// out.
		/// </summary>
		public int F()
		{
			int result = 0;

			BitPad request = new BitPad();

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "20");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", base.T());

			B(request);
			o(request);

			WbK.q(request, "A33", p());
			WbK.q(request, "A34", this.i());

			if (dg(t) == 2)
			{
				WbK.q(request, "A39", this.E());
				WbK.q(request, "A40", A());
			}

			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());

			if (jn() && dg(t) != 5 && !(dg(t) == 6))
			{
				WbK.q(request, "A46", "A");
			}

			WbK.q(request, "A48", jC());

			dd(request);

			WbK.q(request, "A64", dq(base.Y()));
			WbK.q(request, "A66", base.n());
			WbK.q(request, "A67", base.u());
			WbK.q(request, "A94", jg());
			// A token from ii() takes A79 when present; otherwise A79 falls back to "TKR" or "",
			// depending on ij().
			if (q(this.ii()) > 0)
				WbK.q(request, "A79", this.ii());
			else
				WbK.q(request, "A79", ij() ? "TKR" : "");
			if (q(Y()) > 0 && (dg(t) == 1 || dg(t) == 7))
			{
				WbK.q(request, "A135", Y());
			}

			M(request);
			return result;
		}

		/// <summary>
		/// The same layout as n, with A10 "10", plus A11 "Y" and an A22 "B" placed between the A21
		/// element and the card fields.
		/// </summary>
		public int C()
		{
			int result = 0;

			BitPad request = new BitPad();

			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "10");
			WbK.q(request, "A11", "Y");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", base.T());

			B(request);
			WbK.q(request, "A22", "B");

			o(request);

			WbK.q(request, "A32", this.LW());
			WbK.q(request, "A33", p());
			WbK.q(request, "A34", this.i());

			if (dg(t) == 2)
			{
				WbK.q(request, "A39", this.E());
				WbK.q(request, "A40", A());
			}

			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());

			if (jn() && dg(t) != 5 && !(dg(t) == 6))
			{
				WbK.q(request, "A46", "A");
			}

			WbK.q(request, "A48", jC());

			dd(request);

			WbK.q(request, "A64", dq(base.Y()));
			WbK.q(request, "A66", base.n());
			WbK.q(request, "A67", base.u());
			WbK.q(request, "A69", jY());
			WbK.q(request, "A73", w() == 2 ? "HOLD" : "");

			WbK.q(request, "A94", jg());
			if (q(this.ii()) > 0)
				WbK.q(request, "A79", this.ii());
			else
				WbK.q(request, "A79", ij() ? "TKR" : "");

			if (w() == 1)
			{
				WbK.q(request, "A98", "DLY");
			}

			if (g() > 0)
			{
				WbK.h(request, "A99", g());
			}

			if (base.p() > 0)
			{
				WbK.h(request, "A100", base.p());
			}

			if (q(Y()) > 0 && (dg(t) == 1 || dg(t) == 7))
			{
				WbK.q(request, "A135", Y());
			}

			try {
				M(request);
			}
			catch (ru error) {
				// If M throws, dyl is set to false before the ru is passed on to the caller.
				dyl = false;

				throw error;
			}

			return result;
		}

		/// <summary>
		/// A10 is "13", and there is no A21-to-A48 detail block; A32 is written only when a token
		/// is present.
		/// </summary>
		public int V()
		{
			int result = 0;

			BitPad request = new BitPad();

			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "13");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", base.T());

			B(request);
			o(request);

			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A69", jY());

			if (q(this.ii()) > 0) WbK.q(request, "A32", this.LW());

			if (q(this.ii()) > 0)
				WbK.q(request, "A79", this.ii());
			else
				WbK.q(request, "A79", ij() ? "TKR" : "");
			if (q(Y()) > 0 && (dg(t) == 1 || dg(t) == 7))
			{
				WbK.q(request, "A135", Y());
			}

			M(request);
			return result;
		}

		/// <summary>
		/// A10 is "19". The three arguments go to A84, A81 and A82 unchanged, and A60 comes from
		/// WFy's p().
		/// </summary>
		public int V(string field84, string field81, string field82)
		{
			int result = 0;

			BitPad request = new BitPad();

			if (!(dxo.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "19");
			WbK.q(request, "A12", "C");
			WbK.q(request, "A14", o() ? "RPT" : "");
			WbK.q(request, "A15", base.L());
			WbK.q(request, "A16", "");
			WbK.h(request, "A17", base.R());
			WbK.q(request, "A18", base.J());
			WbK.q(request, "A19", base.T());

			B(request);
			o(request);

			WbK.q(request, "A32", this.LW());
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A60", ((WFy)this).p());

			dd(request);

			WbK.q(request, "A67", base.u());
			WbK.q(request, "A69", jY());
			WbK.q(request, "A81", field81);
			WbK.q(request, "A82", field82);
			WbK.q(request, "A84", field84);

			if (q(Y()) > 0 && (dg(t) == 1 || dg(t) == 7))
			{
				WbK.q(request, "A135", Y());
			}

			M(request);
			return result;
		}

		public int L(string retrievalNumber, string amount)
		{
			BitPad request = new BitPad();

			BitPad amountValue = new BitPad();
			amountValue.k(amount);
			// The amount string is loaded into its own holder and rejected when J() is 0 or C() is
			// not above 0.
			if (amountValue.J() == 0 || !(amountValue.C() > 0)) throw new ru(593, "You must send a TransactionAmount that is greater than 0.");
			// Either reference is enough: a retrieval number for which q is not 0, or a nonzero
			// base.R().
			if (q(retrievalNumber) == 0 && base.R() == 0) throw new ru(593, "You must specify either a RetrievalNumber or TransactionNumber.");

			// Passing true limits validation to the GenKey check, since no card or token is needed
			// here.
			ValidateTransaction(true);

			g(request, retrievalNumber, amount);
			M(request);
			return 0;
		}

		/// <summary>
		/// A10 is "5T" and A79 is fixed to "TKR". There is no amount check, and o runs before B,
		/// the reverse of the other builders.
		/// </summary>
		public int R()
		{
			int result = 0;

			BitPad request = new BitPad();

			ValidateTransaction(false);

			WbK.q(request, "A1", ((WFy)this).g());
			WbK.q(request, "A3", x());
			WbK.q(request, "A10", "5T");
			WbK.q(request, "A12", "C");

			o(request);

			B(request);

			WbK.q(request, "A32", this.LW());
			WbK.q(request, "A41", jj());
			WbK.q(request, "A42", ji());
			WbK.q(request, "A48", jC());
			WbK.q(request, "A79", "TKR");

			M(request);
			return result;
		}

		protected internal int B(BitPad request)
		{
			int result = 0;

			string indicator;
			// The default B3 is "1" for type 1 and "S" for other types when t.g() is 4, and "0"
			// when t.g() is anything else.
			if (t.g() == 4)
			{
				if (this.L() == 1)
					indicator = "1";
				else
					indicator = "S";
			}
			else
			{
				indicator = "0";
			}

			// A token overrides all of these defaults with "1".
			if (q(this.ii()) > 0)
			{
				indicator = "1";
			}
			request.m('<');
			request.p("A21");
			request.m('>');

			WbK.q(request, "B1", this.LL());
			// Each B field takes the caller's value when q gives it a length, else a fixed
			// default. For example, t.g() of 4, type 0, no token and an empty jL() give B3 "S";
			// with a token, B3 is "1".
			WbK.q(request, "B2", q(jX()) > 0 ? jX() : "0");
			WbK.q(request, "B3", q(jL()) > 0 ? jL() : indicator);
			WbK.q(request, "B4", q(je()) > 0 ? je() : "0");
			WbK.q(request, "B5", q(jR()) > 0 ? jR() : "0");
			WbK.q(request, "B6", q(jw()) > 0 ? jw() : "1");
			WbK.q(request, "B7", q(jQ()) > 0 ? jQ() : "");
			WbK.q(request, "B8", q(jh()) > 0 ? jh() : "");
			WbK.q(request, "B9", q(jK()) > 0 ? jK() : "0");
			WbK.q(request, "B10", q(jt()) > 0 ? jt() : "");
			WbK.q(request, "B11", q(jo()) > 0 ? jo() : "");
			WbK.q(request, "B12", q(ju()) > 0 ? ju() : "");
			WbK.q(request, "B13", q(jp()) > 0 ? jp() : "");

			request.p("</");
			request.p("A21");
			request.m('>');
			return result;
		}

		public override int cv(BitPad request)
		{
			return B(request);
		}

		protected internal int o(BitPad request)
		{
			int result = 0;

			BitPad formatted = new BitPad();

			// With a token, A110 carries the token and t.F(), and the method returns early,
			// skipping the card checks and A25, A26 and A31.
			if (q(this.ii()) > 0)
			{
				request.m('<');
				request.p("A110");
				request.m('>');

				WbK.q(request, "B1", this.ii());
				WbK.q(request, "B2", t.F());

				request.p("</");
				request.p("A110");
				request.m('>');

				return result;
			}
			else
			{
				if (q(t.C()) == 0)
				{
					throw new ru(593, "A Card Number must be specified.");
				}
				if (q(t.F()) == 0)
				{
					throw new ru(593, "A Card ExpMonth and ExpYear must be specified.");
				}

				WbK.q(request, "A25", t.C());
				WbK.q(request, "A26", t.F());

				di(request);

				// formatted is always filled, but A31 is written only for types 0 and 1; for
				// example, type 2 computes it and leaves it out.
				k(formatted, t.i());

				if (this.L() != 2 && !(this.L() == 3))
				{
					WbK.q(request, "A31", formatted.o());
				}
			}
			return result;
		}

		private int ValidateTransaction(bool referenceOnly)
		{
			// The GenKey check applies in both modes.
			if (q(x()) == 0) throw new ru(593, "A GenKey value must be specified.");

			if (!referenceOnly)
			{
				// Any one of track data, card number or token satisfies this check, and the
				// TransactionNumber must also be nonzero.
				if (q(t.p()) == 0 && q(t.C()) == 0 && q(this.ii()) == 0) throw new ru(593, "You must specify track data, a card number, or a token to authorize a transaction.");
				if (base.R() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
			}

			// After these checks pass, the result of ie() is returned.
			return ie();
		}

		public string LW()
		{
			// An explicit ECI value wins; otherwise the type maps 3 to "3", 1 to "1", 2 to "2" and
			// 0 to "7".
			if (q(this.J()) > 0)
			{
				return this.J();
			}
			else
				switch (this.L())
				{
					case 3:
						return "3";
					case 1:
						return "1";
					case 2:
						return "2";
					case 0:
						return "7";
				}
			return "";
		}

		public string LL()
		{
			// An explicit jm() value wins; otherwise type 0 gives "5", 1 gives "3", 2 gives "4",
			// and anything else, including 3, gives "1".
			if (q(jm()) > 0)
			{
				return jm();
			}
			else
				switch (this.L())
				{
					case 0:
						return "5";
					case 1:
						return "3";
					case 2:
						return "4";
				}
			return "1";
		}
	}
}
