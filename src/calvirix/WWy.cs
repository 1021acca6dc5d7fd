/*
 * Runs registration, activation, service discovery and ping exchanges, and forwards callbacks to a
 * Wan owner. Requests are built as XML by BuildRequest, either directly or through q, and passed
 * to DK, or to DU for discovery. Replies are read from Y() with a Cu parser, and each response
 * parser hands the document to x before reading fields. Registration repeats while the status is
 * Retry. Results land in cvy, dgl, the two URL fields, serviceUrls and the ping fields. z sets 20
 * retries, an interval of 2 and a default endpoint through hO.
 */
using System;

namespace calvirix
{
	internal sealed class WWy : Za
	{
		/// <summary>
		/// With 0, w sends nothing; ad stays 0, so it goes straight to parsing Y().
		/// </summary>
		private int numRetries;
		private int retryInterval;
		private Wan owner = null;
		private BitPad primaryUrl = new BitPad();
		private BitPad secondaryUrl = new BitPad();
		private BitPad pingServiceId = new BitPad();
		private BitPad transactionTimeMs = new BitPad();
		private StringList serviceUrls = new StringList();
		/// <summary>
		/// Written by n(), which passes 14 to cwf.m, and by the ping reply's ClientRef. Sc returns
		/// it.
		/// </summary>
		public BitPad dgl = new BitPad();
		/// <summary>
		/// Alias for the inherited statusCode, which ParseStatusCode writes.
		/// </summary>
		private BitPad S { get { return statusCode; } }
		public WWy(object ac, object ad) : base(ac, ad)
		{
			if (ac is Wan)
			owner = (Wan) ac;
			try
			{
				z();
			}
			catch (ru)
			{
			}
		}
		public override void Dq(string ac)
		{
			if (owner != null) owner.FireStatus(ac);
		}
		public override void f(int ac, string ad)
		{
			if (owner != null) owner.FireError(ac, ad);
		}
		public override void D(int ac, string ad)
		{
			if (owner != null) owner.FireConnected(ac, ad);
		}
		public override void t(int ac, string ad)
		{
			if (owner != null) owner.FireDisconnected(ac, ad);
		}
		public override void Da(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketIn(ac);
		}
		public override void Dz(byte[] ac)
		{
			if (owner != null) owner.FireDataPacketOut(ac);
		}
		public string h()
		{
			return primaryUrl.o();
		}
		public string R()
		{
			return secondaryUrl.o();
		}
		public int d()
		{
			return transactionTimeMs.C();
		}
		public string[] k()
		{
			return serviceUrls.N();
		}
		public string J()
		{
			return dgl.o();
		}
		public override string Sc()
		{
			return this.J();
		}
		public int n(string ac)
		{
			return cwf.m(dgl, ac, 14);
		}
		/// <summary>
		/// Sf runs first, then the same request is resent on each attempt.
		/// </summary>
		public int w()
		{
			Sf();
			this.Dq("Registering Merchant");
			BitPad ac = new BitPad();
			this.BuildRequest(ac, "Registration", "'http://www.datawire.net/xmldtd/srs.dtd'");
			int ad = 0;
			// Only status 1 (Retry) loops, with UX(retryInterval * 1000) between tries. Results 0,
			// 2 and 3 stop at once. For example, an OK on the third attempt reports "after 2
			// retries".
			for (int ae = 0;ae < numRetries;ae++)
			{
				this.Dq("Sending Registration Request");
				if (base.k()) this.Dq(ac.o());
				this.J(ac);
				this.DK(ot());
				this.Dq("Response received from server.");
				if (base.k()) this.Dq(Y());
				ad = ParseStatusCode();
				BitPad af = new BitPad();
				switch (ad)
				{
				case 1:
				af.k("Retry response received. ");
				af.p("Retries left: ");
				af.w(numRetries - ae - 1);
				break;

				case 0:
				af.k("Okay response received after ");
				af.w(ae);
				af.p(" retries.");
				break;

				case 2:
				af.k("Error parsing response.");
				break;

				case 3:
				af.k("Server returned XML Error response.");
				break;
				} //end switch
				this.Dq(af.o());
				if (!(ad == 1))
				{
					break;
				} //end if
				this.Dq("Sleeping 2 seconds");
				UX(retryInterval * 1000);
			} //end for
			// A Retry on the last attempt throws 530. Results 2 and 3 still fall through to
			// ParseRegistrationResponse.
			if (ad == 1) throw new ru(530, "Unable to register merchant - out of retries.");
			this.ParseRegistrationResponse(Y());
			return 0;
		}
		/// <summary>
		/// cvy must already hold the DID, normally from registration or ping. The request goes to
		/// ot().
		/// </summary>
		public int s()
		{
			this.Dq("Activating Merchant.");
			if (cvy.J() == 0) throw new ru(593, "You must specify the DatawireId (DID) before calling the Activate method.");
			q("Activation", ot(), "'http://www.datawire.net/xmldtd/srs.dtd'");
			Cu ac = new Cu(null, new object());
			ac.vD(true);
			this.Dq("Parsing Activation response.");
			ac.vG(Y());
			x(ac);
			return 0;
		}
		public int F(string ac)
		{
			this.Dq("Beginning Service Discovery.");
			serviceUrls.e();
			this.Dq("Checking url.");
			BitPad ad = new BitPad();
			ad.k(ac);
			BitPad ae = new BitPad();
			ae.k(base.V());
			// When B(...) is non-zero, base.V() is appended to the URL, with a '/' added if
			// ad.F("/") is false, unless ad.F(V()) already holds.
			if (B(ae.o(), "160") != 0)
			{
				if (!ad.F(ae.o()))
				{
					if (!ad.F("/"))
					{
						ad.m('/');
					} //end if
					ad.p(base.V());
					this.Dq("Appended ServiceId to url.");
				} //end if
			} //end if
			BitPad af = new BitPad();
			af.k("Getting ");
			af.p(ad.o());
			this.Dq(af.o());
			DU(ad.o());
			this.Dq("Response received from server.");
			if (base.k()) this.Dq(Y());
			this.Dq("Parsing Service Discovery Response.");
			Cu ag = new Cu(null, new object());
			ag.vD(true);
			int ak = 0;
			try
			{
				ag.vG(Y());
			}
			catch (ru)
			{
				throw new ru(519, "Service Discovery Response is invalid.");
			}
			// Each child of the discovery node adds its URL to serviceUrls in order. The list was
			// emptied at the start, so it reflects only this reply.
			x(ag);
			ag.vH("/Response/ServiceDiscoveryResponse");
			ak = ag.cl();
			for (int be = 0;be < ak;be++)
			{
				serviceUrls.J(cwg.F(ag, "/Response/ServiceDiscoveryResponse/[%i]/URL", be));
			} //end for
			// Only when B(...) is 0 is the first discovered URL passed to hO, and only if at least
			// one was found.
			if (B(ae.o(), "160") == 0 && serviceUrls.j() > 0)
			{
				this.hO(serviceUrls.o(0));
			} //end if
			return 0;
		}
		public int E(string ac)
		{
			BitPad ad = new BitPad();
			ad.k("Pinging ");
			ad.p(ac);
			this.Dq(ad.o());
			pingServiceId.N();
			transactionTimeMs.N();
			q("Ping", ac, "'http://www.datawire.net/xmldtd/dwxmlapi3.dtd'");
			this.ParsePingResponse(Y());
			return 0;
		}
		public override void z()
		{
			base.z();
			numRetries = 20;
			retryInterval = 2;
			primaryUrl.N();
			secondaryUrl.N();
			pingServiceId.N();
			transactionTimeMs.N();
			serviceUrls.e();
			this.hO("https://support.datawire.net/production_expresso/SRS.do");
		}
		/// <summary>
		/// Sf, then the build, then J(af), then DK(ad). Callers read the reply from Y() afterwards.
		/// </summary>
		public int q(string ac, string ad, string ae)
		{
			Sf();
			BitPad af = new BitPad();
			this.BuildRequest(af, ac, ae);
			this.J(af);
			this.Dq("Sending Request");
			if (base.k()) this.Dq(af.o());
			this.DK(ad);
			this.Dq("Response received from server.");
			if (base.k()) this.Dq(Y());
			return 0;
		}
		/// <summary>
		/// Writes whatever UU produces, then &lt;ad&gt;, a ServiceID element from base.V(),
		/// &lt;/ad&gt; and &lt;/Request&gt;.
		/// </summary>
		private int BuildRequest(BitPad ac, string ad, string ae)
		{
			cwf.h(true);
			BitPad af = new BitPad();
			af.k("Building ");
			af.p(ad);
			af.p(" packet.");
			this.Dq(af.o());
			UU(ac, ae);
			ac.m('<');
			ac.p(ad);
			ac.p(">\n");
			cwf.J(ac, "ServiceID", base.V());
			ac.p("</");
			ac.p(ad);
			ac.p(">\n</Request>");
			return 0;
		}
		/// <summary>
		/// Maps the status text: Retry gives 1, OK gives 0, XMLError gives 3. Any exception while
		/// parsing Y(), or any other text, gives 2.
		/// </summary>
		private int ParseStatusCode()
		{
			this.Dq("Parsing Status Code");
			try
			{
				Cu ac = new Cu(null, new object());
				ac.vD(true);
				ac.vG(Y());
				ac.vH("/Response/Status");
				S.k(ac.vf(0));
			}
			catch (Exception)
			{
				return 2;
			}

			if (S.i("Retry"))
				return 1;
			else if (S.i("OK"))
				return 0;
			else if (S.i("XMLError"))
				return 3;
			return 2;
		}
		private int ParsePingResponse(string ac)
		{
			this.Dq("Parsing Ping Response.");
			Cu ad = new Cu(null, new object());
			ad.vD(true);
			ad.vG(ac);
			x(ad);
			cvy.k(cwg.L(ad, "/Response/RespClientID/DID"));
			dgl.k(cwg.L(ad, "/Response/RespClientID/ClientRef"));
			pingServiceId.k(cwg.L(ad, "/Response/PingResponse/ServiceCost/ServiceId"));
			transactionTimeMs.k(cwg.L(ad, "/Response/PingResponse/ServiceCost/TransactionTimeMs"));
			return 0;
		}
		/// <summary>
		/// cvy and both URLs are cleared first, so values from an earlier registration are not
		/// kept.
		/// </summary>
		private int ParseRegistrationResponse(string ac)
		{
			this.Dq("Parsing Registration Response.");
			Cu ad = new Cu(null, new object());
			ad.vD(true);
			ad.vG(ac);
			x(ad);
			cvy.N();
			primaryUrl.N();
			secondaryUrl.N();
			ad.vH("/Response/RegistrationResponse");
			int ae = ad.cl();
			StringList af = new StringList();
			// Children are indexed from 1 here. Only those named URL are kept, in order; the first
			// becomes primaryUrl and the second secondaryUrl.
			for (int ag = 1;!(ag > ae);ag++)
			{
				ad.vH("/Response/RegistrationResponse/[" + ag.ToString() + "]");
				if (B(ad.cE(), "URL") == 0)
				{
					af.J(ad.cW());
				} //end if
			} //end for
			primaryUrl.k(af.o(0));
			secondaryUrl.k(af.o(1));
			cvy.k(cwg.L(ad, "/Response/RegistrationResponse/DID"));
			return 0;
		}
		/// <summary>
		/// NumRetries, RetryInterval and GroupId can be read or written.
		/// </summary>
		protected internal override string j(FunctionArguments ac)
		{
			if (ac.E("NumRetries"))
			{
				if (ac.e()) return numRetries.ToString() ?? "";
				numRetries = ac.q();
				return "";
			}
			else if (ac.E("RetryInterval"))
			{
				if (ac.e()) return retryInterval.ToString() ?? "";
				retryInterval = ac.q();
				return "";
			}
			else if (ac.E("GroupId"))
			{
				if (ac.e()) return this.i() ?? "";
				T(ac.x());
				return "";
			}
			else
			{
				// RawRequest and RawResponse are read-only. A write falls through to base.j.
				// RawResponse joins oz(), Wt() and Wy() with rP.i.
				if (ac.E("RawRequest"))
				{
					if (ac.e())
					{
						BitPad bc = new BitPad();
						bc.j(cif);
						bc.p(oI());
						return bc.o();
					} //end if
				} //end if
				if (ac.E("RawResponse"))
				{
					if (ac.e())
					{
						BitPad bf = new BitPad();
						bf.k(oz());
						bf.q(rP.i);
						bf.p(this.Wt());
						bf.q(rP.i);
						bf.q(this.Wy());
						return bf.o();
					} //end if
				} //end if
				return base.j(ac);
			}
		}
	}
}
