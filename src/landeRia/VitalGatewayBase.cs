/*
 * Holds the gateway connection settings and runs the send-and-parse cycle that the request
 * builders share. Subclasses hand a built vj request to SendRequest. SendRequest checks MerchantId
 * and RoutingId, builds a GF buffer from the H4. prefix, the routing id and the SGREQ-wrapped
 * request, and calls base.If with serverUrl. It then keeps the raw texts, gives the reply to
 * responseParser and calls the virtual ParseResponse. GetResponseValue and HasResponseElement read
 * responseParser under the /SGRSP/ root, so they only give results after a SendRequest.
 */
using landeRia;
using REI.ComInterop;

namespace landeRia
{
	internal class VitalGatewayBase : iv
	{
		private vj genKey = new vj(), merchantData = new vj(), merchantId = new vj(), terminalId = new vj(), routingId = new vj(), rawRequest = new vj(), rawResponse = new vj(), language = new vj();

		private ki responseParser = new ki(null, new object());

		private vj serverUrl = new vj();

		internal SPv formatter = new SPv();

		public VitalGatewayBase(object source, object state) : base(source, state)
		{

		}

		public string GetGenKey()
		{
			return this.genKey.K();
		}
		public string GetMerchantData()
		{
			return this.merchantData.K();
		}
		public string GetTerminalId()
		{
			return terminalId.K();
		}
		public string GetMerchantId()
		{
			return merchantId.K();
		}
		public string GetRoutingId()
		{
			return routingId.K();
		}
		public string GetRawRequest()
		{
			return rawRequest.K();
		}
		public string GetRawResponse()
		{
			return this.rawResponse.K();
		}
		public string GetLanguage()
		{
			return language.K();
		}
		public int SetGenKey(string value)
		{
			return this.genKey.TI(value);
		}
		public int SetMerchantData(string value)
		{
			return this.merchantData.TI(value);
		}
		public int SetTerminalId(string value)
		{
			return terminalId.TI(value);
		}
		public int SetMerchantId(string value)
		{
			return merchantId.TI(value);
		}
		public int SetRoutingId(string value)
		{
			// Accepts only a value with TL of 0 or exactly 6; any other TL throws vC 501 before
			// routingId is touched.
			if (TL(value) == 0)
				return routingId.TI("");
			if (!(TL(value) == 6))
				throw new vC(501, "Routing Id must be exactly six characters in length.");
			return routingId.TI(value);
		}
		protected internal int SetRawRequest(string value)
		{
			return rawRequest.TI(value);
		}
		protected internal int SetRawResponse(string value)
		{
			return this.rawResponse.TI(value);
		}
		protected internal int SetLanguage(string value)
		{
			return language.TI(value);
		}

		public override void TB()
		{
			base.TB();
			V();
			this.genKey.A();
			terminalId.A();
			merchantId.A();
			routingId.A();
			serverUrl.TI("https://ssl2.vitalps.net/scripts/gateway.dll?transact");
			ve("x-Visa-II/x-auth");
			rawRequest.A();
			this.rawResponse.A();
			language.A();
		}

		protected internal override string TT(vE property)
		{
			// When property.d() is true the current value is returned; otherwise property.Q() is
			// stored and "" is returned. RawRequest and RawResponse have no store branch, and
			// unmatched names go to base.TT.
			if(property.h("ServerURL"))
			{
				if (property.d())
					return serverUrl.K();
				else
				{
					serverUrl.TI(property.Q());
					return "";
				}
			}
			else if(property.h("RawRequest"))
			{
				return GetRawRequest();
			}
			else if(property.h("RawResponse"))
			{
				return GetRawResponse();
			}
			else if(property.h("Language"))
			{
				if (property.d())
					return GetLanguage();
				else
				{
					SetLanguage(property.Q());
					return "";
				}
			}
			return base.TT(property);
		}

		protected internal virtual int ParseResponse()
		{
			return 0;
		}

		protected internal int SendRequest(vj request)
		{
			int result = 0;
			GF buffer = new GF();
			responseParser.If();
			// MerchantId and RoutingId are checked only here, after the caller has already built
			// the request, so these errors appear only when a send is attempted.
			if (merchantId.g() == 0)
				throw new vC(593, "You must specify a MerchantId.");
			if (routingId.g() == 0)
				throw new vC(593, "You must specify a RoutingId.");
			vT(0L);
			buffer.b(2);
			buffer.Y('H');
			buffer.Y('4');
			buffer.Y('.');
			buffer.P(GetRoutingId());
			buffer.P("<SGREQ>");
			buffer.P(request.K());
			buffer.P("</SGREQ>");
			buffer.b(3);
			formatter.m(buffer);
			this.vh(buffer.BB());
			base.If(serverUrl.K());
			SetRawRequest(buffer.BI());
			SetRawResponse(GetResponseText());

			// responseParser.j receives the response text before ParseResponse runs, since every
			// GetResponseValue lookup goes through responseParser.
			responseParser.Wd(true);
			responseParser.j(GetResponseText());
			ParseResponse();

			return result;
		}

		protected internal string GetResponseText()
		{
			return landeRia.vk.IC(this.iD());
		}

		/// <summary>
		/// Looks the path up under "/SGRSP/", so "A83" becomes "/SGRSP/A83"; a path that WN does
		/// not find yields "" rather than an error.
		/// </summary>
		protected internal string GetResponseValue(string path)
		{
			vj fullPath = new vj();
			fullPath.TI("/SGRSP/");
			fullPath.A(path);
			if (!(responseParser.WN(fullPath.K())))
				return "";
			responseParser.Wk(fullPath.K());
			return responseParser.ID();
		}

		protected internal bool HasResponseElement(string path)
		{
			vj fullPath = new vj();
			fullPath.TI("/SGRSP/");
			fullPath.A(path);
			if (responseParser.WN(fullPath.K()))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Returns 1, 2 or 3 for the first of "10", "13" and "19" for which n(code, ...) gives 0,
		/// and 0 for anything else, such as "14".
		/// </summary>
		protected internal int MapTransactionCode(string code)
		{
			int result = 0;
			if(this.n(code, "10") == 0)
			{
				result = 1;
			}
			else if(this.n(code, "13") == 0)
			{
				result = 2;
			}
			else if(this.n(code, "19") == 0)
			{
				result = 3;
			}
			return result;
		}

	}
}
