/*
 * Keeps the data for adjusting an earlier transaction, and wV builds and passes on one request per
 * indexed entry followed by one order-level request. Most getters and setters hand straight
 * through to the WFO in details. The card type and the retrieval number are kept in this class's
 * own fields. wV requires the retrieval number and wK() to be set, then calls SendLineItem for
 * each index below wt() and SendEnhancedData last. Before each request it clears response, and cy
 * fills response again from reply fields A80 to A86. Two logs collect the base.h() and base.o()
 * text for each step and are handed to n and x only if every step succeeds.
 */
using System;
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
	/// <summary>
	/// Adds fields for the owner, the card type, the details record, the response and the retrieval
	/// number on top of WFy.
	/// </summary>
	internal sealed class WFE : WFy
	{
		/// <summary>
		/// Set only when the constructor's source is a WEr; otherwise it stays null and f drops
		/// errors.
		/// </summary>
		private WEr owner = null;
		private int counter = 0;
		/// <summary>
		/// cz limits this to 0..2, but SendLineItem accepts only 0 or 1.
		/// </summary>
		private int cardType = 0;
		private WFO details = new WFO();
		private Wns response = new Wns();
		/// <summary>
		/// Kept outside details: ty writes it, Z reads it, and both request builders copy it into
		/// A86.
		/// </summary>
		private BitPad retrievalNumber = new BitPad();

		public WFE(object source, object context) : base(source, context)
		{
			if (source is WEr)
			{
				owner = (WEr)source;
			}

			// z resets both the inherited state and the local state; an ru thrown during that
			// reset is swallowed so that construction still completes.
			try {
				z();
			}
			catch (ru) {
			}
		}

		public override void f(int code, string message)
		{
			// Errors are forwarded only when an owner was captured, so an instance built from
			// another source type reports nothing.
			if (owner != null) owner.FireError(code, message);
		}

		public string d()
		{
			return details.EN();
		}

		public string w()
		{
			return details.Ey();
		}

		public int p()
		{
			return cardType;
		}

		public string V()
		{
			return details.Ep();
		}

		public string o()
		{
			return details.EG();
		}

		public string J()
		{
			return details.Ef();
		}

		public string n()
		{
			return details.h();
		}

		public string x()
		{
			return details.EU();
		}

		public string i()
		{
			return details.R();
		}

		public string h()
		{
			return details.Ev();
		}

		public string s()
		{
			return details.EI();
		}

		public string C()
		{
			return details.EM();
		}

		public string F()
		{
			return details.M();
		}

		public string R()
		{
			return details.Ea();
		}

		public string Z()
		{
			return retrievalNumber.o();
		}

		public string wd()
		{
			return details.Z();
		}

		public string ww()
		{
			return details.El();
		}

		public string wK()
		{
			return details.E();
		}

		public string wp()
		{
			return details.k();
		}

		/// <summary>
		/// The entry count; it bounds the loop in wV and is sent as B7 of the order-level request.
		/// </summary>
		public int wt()
		{
			return details.ED();
		}

		/// <summary>
		/// The index is passed on to details unchecked; any range rule lies in WFO.
		/// </summary>
		public string cb(int index)
		{
			return details.ib(index);
		}

		public string cW(int index)
		{
			return details.iL(index);
		}

		public string cP(int index)
		{
			return details.iY(index);
		}

		public int cy(int index)
		{
			return details.ip(index);
		}

		public string cG(int index)
		{
			return details.iC(index);
		}

		public string cO(int index)
		{
			return details.ik(index);
		}

		public string cN(int index)
		{
			return details.iO(index);
		}

		public string cH(int index)
		{
			return details.@in(index);
		}

		public string ce(int index)
		{
			return details.iv(index);
		}

		public string cl(int index)
		{
			return details.iu(index);
		}

		public string cI(int index)
		{
			return details.iF(index);
		}

		public string cr(int index)
		{
			return details.iW(index);
		}

		public bool cj(int index)
		{
			return details.ij(index);
		}

		public string cm(int index)
		{
			return details.iE(index);
		}

		public Wns wq()
		{
			// Returns the field itself, and wV clears it before each request, so after wV it holds
			// only the reply to the last request made.
			return response;
		}

		public Wbm wU()
		{
			return details.EX();
		}

		public int cq(string value)
		{
			return details.ih(value);
		}

		public int ca(string value)
		{
			return details.ix(value);
		}

		public int cz(int value)
		{
			// For example, 3 or -1 throws ru 503, while 2 is stored here but later fails
			// SendLineItem with 605.
			if (value < 0 || value >= 3) throw new ru(503, "Invalid CardType.");
			cardType = value;
			return 0;
		}

		public int tX(string value)
		{
			return details.ii(value);
		}

		public int tU(string value)
		{
			return details.iM(value);
		}

		public int tf(string value)
		{
			return details.n(value);
		}

		public int tK(string value)
		{
			return details.C(value);
		}

		public int tD(string value)
		{
			return details.id(value);
		}

		public int tS(string value)
		{
			return details.Y(value);
		}

		public int tc(string value)
		{
			return details.iq(value);
		}

		public int tt(string value)
		{
			return details.ia(value);
		}

		public int tv(string value)
		{
			return details.ig(value);
		}

		public int tb(string value)
		{
			return details.Z(value);
		}

		public int tW(string value)
		{
			return details.g(value);
		}

		public int tP(string value)
		{
			return details.it(value);
		}

		public int ty(string value)
		{
			return retrievalNumber.k(value);
		}

		public int tG(string value)
		{
			return details.k(value);
		}

		public int tO(string value)
		{
			return details.M(value);
		}

		public int tN(string value)
		{
			return details.p(value);
		}

		public int wV()
		{
			int result = 0;

			// Both preconditions are checked before any request is built, so a missing value
			// throws without touching response or the logs.
			if (q(this.Z()) == 0)
			{
				throw new ru(593, "You must specify the RetrievalNumber of the transaction you want to adjust.");
			}

			if (q(wK()) == 0)
			{
				throw new ru(593, "You must specify the OriginalAmount of the transaction you want to adjust.");
			}

			BitPad firstLog = new BitPad();
			BitPad secondLog = new BitPad();
			// With wt() at 0 the loop is skipped and only the order-level request is made.
			for (int index = 0; index < wt(); index++)
			{
				// Clearing first makes the check below see only the reply to this entry's request,
				// as filled in by cy.
				response.Wa();
				SendLineItem(index);
				// Each log section is a separator line, "Line Item " with the index, another
				// separator, then the text from base.h() (first log) or base.o() (second log).
				firstLog.p("====================================================\r\n");
				firstLog.p("Line Item ");
				firstLog.w(index);
				firstLog.p("\r\n");
				firstLog.p("====================================================\r\n");
				firstLog.p(base.h());
				firstLog.p("\r\n\r\n");
				secondLog.p("====================================================\r\n");
				secondLog.p("Line Item ");
				secondLog.w(index);
				secondLog.p("\r\n");
				secondLog.p("====================================================\r\n");
				secondLog.p(base.o());
				secondLog.p("\r\n\r\n");
				// This stops at the first entry whose response.u() is not accepted by F against
				// "200". For example, with three entries and the second failing, ru 610 reads
				// "LineItem Index: 1. ...", the third entry and the order-level request never run,
				// and n and x never receive the logs.
				if (this.F(response.u(), "200") != 0)
				{
					BitPad message = new BitPad();
					message.k("LineItem Index: ");
					message.w(index);
					message.p(". Check ResponseCode and ResponseText for further details.");
					throw new ru(610, message.o());
				}
			}
			// This step is reached only after every entry has passed, and the reply to this
			// request is not checked here.
			response.Wa();
			SendEnhancedData();
			firstLog.p("====================================================\r\n");
			firstLog.p("Enhanced Data\r\n");
			firstLog.p("====================================================\r\n");
			firstLog.p(base.h());

			secondLog.p("====================================================\r\n");
			secondLog.p("Enhanced Data\r\n");
			secondLog.p("====================================================\r\n");
			secondLog.p(base.o());
			// The logs are handed over only on full success, and result is always 0.
			this.n(firstLog.o());
			x(secondLog.o());
			return result;
		}

		public override void z()
		{
			// The base reset runs first, and then the local fields return to their starting state.
			base.z();

			details.ER();
			counter = 0;
			retrievalNumber.N();
			response.Wa();
		}

		protected internal override int cy()
		{
			int result = 0;

			// Only A80 is converted through rP's n before storing; the other reply values are
			// stored as the strings V returns.
			response.R(((rP)this).n(V("A80")));
			response.M(V("A81"));
			response.p(V("A82"));
			response.V(V("A86"));
			response.lq(V("A17"));
			response.k(V("A83"));
			response.E(V("A85"));
			return result;
		}

		/// <summary>
		/// Builds one request: the common header with A10 set to "105", A15 set to the original
		/// amount and A86 set to the retrieval number, then an A105 element holding B1 to B17 taken
		/// from entry index.
		/// </summary>
		private int SendLineItem(int index)
		{
			int result = 0;

			BitPad request = new BitPad();

			// The card type is checked here rather than in wV, so entries before a failing one are
			// not affected.
			if (p() != 0 && p() != 1) throw new ru(605, "Invalid CardType.");

			WbK.q(request, "A1", g());
			WbK.q(request, "A3", base.x());
			WbK.q(request, "A10", "105");
			WbK.q(request, "A15", wK());
			WbK.q(request, "A19", T());
			WbK.q(request, "A86", this.Z());
			BitPad indicator = new BitPad();
			// The indicator is "N" when q gives 0 for ce(index) or B(ce(index), "0") returns 0,
			// and "Y" otherwise; for example, an empty ce(index) gives "N".
			if (q(ce(index)) == 0 || B(ce(index), "0") == 0)
			{
				indicator.k("N");
			} else {
				indicator.k("Y");
			}
			// The element tags are written by hand, so the closing "</A105>" below must stay in
			// step with this opening tag.
			request.m('<');
			request.p("A105");
			request.m('>');

			WbK.q(request, "B1", cb(index));
			WbK.q(request, "B2", cW(index));
			WbK.q(request, "B3", cP(index));
			WbK.h(request, "B4", cy(index));
			WbK.q(request, "B5", cG(index));
			WbK.q(request, "B6", cO(index));
			WbK.q(request, "B7", ce(index));
			// cl(index) is written twice, as B8 and again as B14.
			WbK.q(request, "B8", cl(index));
			// B9 takes the order-level w() rather than a per-entry value.
			WbK.q(request, "B9", w());
			WbK.q(request, "B10", cH(index));
			WbK.q(request, "B11", cI(index));
			WbK.q(request, "B12", cN(index));
			WbK.q(request, "B13", cj(index) ? "Y" : "N");
			WbK.q(request, "B14", cl(index));
			WbK.q(request, "B15", cr(index));
			WbK.q(request, "B16", indicator.o());
			WbK.q(request, "B17", cm(index));

			request.p("</");
			request.p("A105");
			request.m('>');

			M(request);
			return result;
		}

		/// <summary>
		/// Uses the same header as SendLineItem but with A10 set to "104", followed by an A104
		/// element of order-level values from details.
		/// </summary>
		private int SendEnhancedData()
		{
			int result = 0;

			BitPad request = new BitPad();

			WbK.q(request, "A1", g());
			WbK.q(request, "A3", base.x());
			WbK.q(request, "A10", "104");
			WbK.q(request, "A15", wK());
			WbK.q(request, "A19", T());
			WbK.q(request, "A86", this.Z());

			request.m('<');
			request.p("A104");
			request.m('>');

			WbK.q(request, "B1", this.F());
			WbK.q(request, "B2", this.i());
			WbK.q(request, "B3", wp());
			WbK.q(request, "B4", wd());
			WbK.q(request, "B5", this.n());
			WbK.q(request, "B6", this.J());
			// The entry count goes out as a number through WbK.h rather than as a string.
			WbK.h(request, "B7", wt());
			WbK.q(request, "B8", this.C());
			WbK.q(request, "B9", o());
			WbK.q(request, "B10", V());
			WbK.q(request, "B11", x());
			WbK.q(request, "B12", ww());
			WbK.q(request, "B13", R());
			WbK.q(request, "B14", this.h());
			WbK.q(request, "B15", this.s());
			WbK.q(request, "B16", d());

			request.p("</");
			request.p("A104");
			request.m('>');

			M(request);
			return result;
		}
	}
}
