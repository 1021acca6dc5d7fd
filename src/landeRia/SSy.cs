/*
 * Runs registration, activation, service discovery and ping exchanges against an XML service.
 * BuildRequest builds each request by wrapping the packet name and ServiceID. The reply text is
 * taken from ff() and parsed with ki, and AA then handles the parsed response. Results are kept
 * for the caller: primary and secondary URLs, the ID in cqz, the client reference E, the
 * discovered URLs and ping timing. TB sets the defaults: 20 retries, a 2-second interval and a
 * default service URL.
 */
using System;

namespace landeRia
{
	internal sealed class SSy : zj
	{
		/// <summary>
		/// Both are set through TT; retryInterval is in seconds and is multiplied by 1000 before
		/// TX.
		/// </summary>
		private int numRetries;
		private int retryInterval;
		private SRv component = null;
		private vj primaryUrl = new vj();
		private vj secondaryUrl = new vj();
		private vj pingServiceId = new vj();
		private vj pingTransactionTime = new vj();
		private vt discoveredUrls = new vt();
		public vj E = new vj();
		
		public SSy(System.Object parent, System.Object context):base(parent, context)
		{
			if (parent is SRv) component = (SRv) parent;
			
			try
			{
				TB();
			}
			catch (vC)
			{
			
			}
		}
		
		public override void  BL(System.String message)
		{
			if (component != null)component.FireStatus(message);
		}
		
		public override void  B(int code, System.String description)
		{
			if (component != null)component.FireError(code, description);
		}
		
		public override void  v(int code, System.String description)
		{
			if (component != null)component.FireConnected(code, description);
		}
		
		public override void  y(int code, System.String description)
		{
			if (component != null)component.FireDisconnected(code, description);
		}
		
		public override void  BI(byte[] data)
		{
			if (component != null)component.FireDataPacketIn(data);
		}
		
		public override void  BB(byte[] data)
		{
			if (component != null)component.FireDataPacketOut(data);
		}
		
		public System.String Bk()
		{
			return primaryUrl.K();
		}
		
		public System.String BW()
		{
			return secondaryUrl.K();
		}
		
		public int BQ()
		{
			return pingTransactionTime.h();
		}
		
		public System.String[] BA()
		{
			return discoveredUrls.h();
		}
		
		public System.String BZ()
		{
			return E.K();
		}
		
		public override System.String BH()
		{
			return BZ();
		}
		
		public int BU(System.String clientRef)
		{
			return J.z(E, clientRef, 14);
		}
		
		/// <summary>
		/// Sends the registration repeatedly while the status is Retry (1); any other status ends
		/// the loop. If every attempt returns Retry, it throws 530. If numRetries is 0, the loop
		/// never runs, status stays 0, and parsing goes ahead on whatever ff() holds.
		/// </summary>
		public int XJ()
		{
			Br();
			
			BL("Registering Merchant");
			
			// build the XML request
			vj request = new vj();
			this.BuildRequest(request, "Registration", "'http://www.datawire.net/xmldtd/srs.dtd'");
			
			System.Int32 status = 0;
			
			// send the request
			System.Int32 attempt;
			for (attempt = 0; attempt < numRetries; attempt++)
			{
				BL("Sending Registration Request");
				if (this.m()) BL(request.K());
				
				q(request);
				If(((iv) this).h());
				
				BL("Response received from server.");
				if (this.m()) BL(ff());
				
				status = ParseStatusCode();
				
				vj message = new vj();
				switch (status)
				{
					
					case 1:  
						message.TI("Retry response received. ");
						message.A("Retries left: ");
						// For example, with 20 retries, attempt 0 reports "Retries left: 19".
						message.TJ(numRetries - attempt - 1);
						break;
					
					case 0:  
						message.TI("Okay response received after ");
						message.TJ(attempt);
						message.A(" retries.");
						break;
					
					case 2:  
						message.TI("Error parsing response.");
						break;
					
					case 3:  
						message.TI("Server returned XML Error response.");
						break;
					
					default: 
						break;
					
				}
				
				BL(message.K());
				
				if (!(status == 1))
				{
					break; // for
				}
				
				BL("Sleeping 2 seconds");
				TX(retryInterval * 1000);
			}
			
			if (status == 1) throw new vC(530, "Unable to register merchant - out of retries.");
			
			// parse the return
			ParseRegistrationResponse(ff());
			
			return 0;
		}
		
		/// <summary>
		/// Throws 593 before any exchange when cqz is empty; the reply is only checked through AA.
		/// </summary>
		public int XT()
		{
			BL("Activating Merchant.");
			
			// verify required fields
			if (cqz.g() == 0) throw new vC(593, "You must specify the DatawireId (DID) before calling the Activate method.");
			
			// exchange packets
			j("Activation", ((iv) this).h(), "'http://www.datawire.net/xmldtd/srs.dtd'");
			
			// parse the response
			ki parser = new ki(null, new System.Object());
			parser.Wd(true);
			
			BL("Parsing Activation response.");
			parser.j(ff());
			
			this.AA(parser);
			
			return 0;
		}
		
		public int Bc(System.String url)
		{
			BL("Beginning Service Discovery.");
			
			// clear out service discover response
			discoveredUrls.Y();
			
			// check url to see if they specified the ServiceId
			BL("Checking url.");
			vj fullUrl = new vj();
			fullUrl.TI(url);
			
			vj serviceId = new vj();
			serviceId.TI(this.s());
			
			if (this.D(serviceId.K(), "160") != 0)
			{
				if (!fullUrl.Tp(serviceId.K()))
				{
					
					if (!fullUrl.Tp("/"))
					{
						fullUrl.TX('/');
					}
					
					fullUrl.A(this.s());
					BL("Appended ServiceId to url.");
				}
			}
			
			// begin request
			vj message = new vj();
			message.TI("Getting ");
			message.A(fullUrl.K());
			BL(message.K());
			
			// send the request
			Iv(fullUrl.K());
			BL("Response received from server.");
			if (this.m()) BL(ff());
			
			// parse the response
			BL("Parsing Service Discovery Response.");
			ki parser = new ki(null, new System.Object());
			parser.Wd(true);
			
			try
			{
				parser.j(ff());
			}
			catch (vC)
			{
				// A parse failure becomes error 519, replacing the parser's own vC.
				throw new vC(519, "Service Discovery Response is invalid.");
			}
			
			this.AA(parser);
			parser.Wk("/Response/ServiceDiscoveryResponse");
			System.Int32 count = parser.IE();
			
			// get each URL node
			for (int index = 0; index < count; index++)
			{
				// Each child of ServiceDiscoveryResponse adds its URL node to discoveredUrls, in
				// order.
				discoveredUrls.t(crd.P(parser, "/Response/ServiceDiscoveryResponse/[%i]/URL", index));
			}
			
			// if ServiceId specified, set the URL
			if (this.D(serviceId.K(), "160") == 0 && discoveredUrls.P() > 0)
			{
				// Only with service ID "160" and at least one result does the first discovered URL
				// become active through vv.
				this.vv(discoveredUrls.s(0));
			}
			
			return 0;
		}
		
		public int Bk(System.String url)
		{
			vj message = new vj();
			message.TI("Pinging ");
			message.A(url);
			BL(message.K());
			
			// clear ping info
			pingServiceId.A();
			pingTransactionTime.A();
			
			// exchange packets
			j("Ping", url, "'http://www.datawire.net/xmldtd/dwxmlapi3.dtd'");
			
			// parse the response
			ParsePingResponse(ff());
			
			return 0;
		}
		
		
		public override void  TB()
		{
			base.TB();
			
			numRetries = 20;
			retryInterval = 2;
			
			primaryUrl.A();
			secondaryUrl.A();
			pingServiceId.A();
			pingTransactionTime.A();
			discoveredUrls.Y();
			
			// default to support at Datawire
			this.vv("https://support.datawire.net/production_expresso/SRS.do");
		}
		
		
		/// <summary>
		/// Shared send path: Br(), build, q(request), then send to url. The caller reads the reply
		/// from ff() afterwards.
		/// </summary>
		public int j(System.String packetName, System.String url, System.String dtd)
		{
			Br();
			
			vj request = new vj();
			this.BuildRequest(request, packetName, dtd);
			
			q(request);
			
			BL("Sending Request");
			if (this.m()) BL(request.K());
			
			If(url);
			BL("Response received from server.");
			if (this.m()) BL(ff());
			
			return 0;
		}
		
		
		/// <summary>
		/// TI writes the opening with the DTD. The packet element then wraps ServiceID, followed by
		/// the closing Request tag; for "Ping" the body is &lt;Ping&gt; with ServiceID, then
		/// &lt;/Ping&gt; and &lt;/Request&gt;.
		/// </summary>
		private int BuildRequest(vj request, System.String packetName, System.String dtd)
		{
			J.P(true);
			
			vj message = new vj();
			message.TI("Building ");
			message.A(packetName);
			message.A(" packet.");
			BL(message.K());
			
			// build the XML request
			TI(request, dtd);
			request.TX('<');
			request.A(packetName);
			request.A(">\n");
			J.q(request, "ServiceID", this.s());
			request.A("</");
			request.A(packetName);
			request.A(">\n</Request>");
			
			return 0;
		}
		
		
		/// <summary>
		/// This function returns the status message from
		/// the Gateway response.
		/// 
		/// NOTE: Buffer must already be setup.
		/// </summary>
		/// <returns>
		/// returns 0 on success
		/// returns 1 for a retry response.
		/// returns 2 for a parsing error.
		/// returns 3 for an XML error.
		/// </returns>
		private int ParseStatusCode()
		{
			// Any exception during parsing yields 2. Q keeps the status text, which is then
			// compared with Retry, OK and XMLError; any other text is also 2.
			BL("Parsing Status Code");
			try
			{
				ki parser = new ki(null, new System.Object());
				parser.Wd(true);
				parser.j(ff());
				parser.Wk("/Response/Status");
				Q.TI(parser.u(0));
			}
			catch (System.Exception)
			{
				return 2;
			}
			
			if (Q.Ty("Retry")) return 1;
			else if (Q.Ty("OK")) return 0;
			else if (Q.Ty("XMLError")) return 3;
			else
				return 2;
		}
		
		private int ParsePingResponse(System.String response)
		{
			BL("Parsing Ping Response.");
			ki parser = new ki(null, new System.Object());
			
			parser.Wd(true);
			parser.j(response);
			this.AA(parser);
			
			// A ping reply also refreshes the ID in cqz and the client reference E.
			cqz.TI(crd.P(parser, "/Response/RespClientID/DID"));
			
			E.TI(crd.P(parser, "/Response/RespClientID/ClientRef"));
			
			pingServiceId.TI(crd.P(parser, "/Response/PingResponse/ServiceCost/ServiceId"));
			
			pingTransactionTime.TI(crd.P(parser, "/Response/PingResponse/ServiceCost/TransactionTimeMs"));
			
			return 0;
		}
		
		private int ParseRegistrationResponse(System.String response)
		{
			BL("Parsing Registration Response.");
			ki parser = new ki(null, new System.Object());
			
			parser.Wd(true);
			parser.j(response);
			this.AA(parser);
			
			// reset fields
			cqz.A();
			primaryUrl.A();
			secondaryUrl.A();
			
			parser.Wk("/Response/RegistrationResponse");
			System.Int32 count = parser.IE();
			vt urls = new vt();
			
			// Children are indexed from 1 through count inclusive. Only nodes named "URL" are
			// kept, and the first two become the primary and secondary URLs.
			for (System.Int32 index = 1; !(index > count); index++)
			{
				parser.Wk("/Response/RegistrationResponse/[" + index.ToString() + "]");
				if (this.D(parser.IH(), "URL") == 0)
				{
					urls.t(parser.ID());
				}
			}
			
			primaryUrl.TI(urls.s(0));
			secondaryUrl.TI(urls.s(1));
			
			// parse DID (Datawire ID) of response
			cqz.TI(crd.P(parser, "/Response/RegistrationResponse/DID"));
			
			return 0;
		}
		
		/// <summary>
		/// This function sets and gets custom properties of the class.
		/// 
		/// Properties that are not handled here are passed
		/// on to the base class.
		/// </summary>
		/// <returns>
		/// The property value for get properties,
		/// an empty string for set properties.
		/// </returns>
		protected internal override System.String TT(vE property)
		{
			// NumRetries and RetryInterval are read and written as integers, and GroupId maps to
			// l() and s(). RawRequest and RawResponse are read-only: a set falls through to
			// base.TT.
			if (property.h("NumRetries"))
			{
				if (property.d()) return numRetries.ToString() ?? "";
				else
				{
					numRetries = property.P();
					return "";
				}
			}
			else if (property.h("RetryInterval"))
			{
				if (property.d()) return retryInterval.ToString() ?? "";
				else
				{
					retryInterval = property.P();
					return "";
				}
			}
			else if (property.h("GroupId"))
			{
				if (property.d()) return l() ?? "";
				else
				{
					s(property.g());
					return "";
				}
			}
			else if (property.h("RawRequest"))
			{
				if (property.d())
				{
					
					vj request = new vj();
					// The raw request is ceo followed by the body from @if().
					request.TB(ceo);
					request.A(@if());
					return request.K();
				}
			}
			else if (property.h("RawResponse"))
			{
				if (property.d())
				{
					
					vj response = new vj();
					// The raw response joins iY(), iN() and iD(), with vU.c between each part.
					response.TI(iY());
					response.Z(vU.c);
					response.A(iN());
					response.Z(vU.c);
					response.Z(this.iD());
					return response.K();
				}
			}
			return base.TT(property);
		}
	}
}
