/*
 * Runs HTTP requests for an owning component. A public action sets the URL, and hF loops over send
 * attempts. Each attempt builds headers from the URL, credential, cookie and proxy fields, then
 * sends them over HTTP/1.x on the inherited connection, through http2Client or http3Client, or
 * through HttpWebRequest. Replies arrive through S (HTTP/1.x bytes) or q (HTTP/2 and HTTP/3
 * events), which advance the stage field v and the framing field bodyMode and feed ProcessHeader.
 * CheckStatus turns non-2xx replies into exceptions that hF uses to follow redirects or repeat an
 * authentication handshake. Events go to owner, and settings go through j.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace calvirix
{
	#region OF
	/// <summary>
	/// All per-request and per-connection state lives in the fields below. o() puts them back to
	/// their defaults; the constructor and z() both call it. Requests are not reentrant: hF refuses
	/// a new action while the private action field is non-zero.
	/// </summary>
	internal class OF : sW
	{
		// Properties
		private int action = 0;
		protected internal int v = 0;
		/// <summary>
		/// Body framing. 0 means no length is known yet, so data is read until the connection
		/// closes. 1 means Content-Length, counted down in bytesRemaining. 2 expects a chunk-size
		/// line, 3 is inside chunk data, 4 reads trailer lines after the zero-size chunk, and 5
		/// reads the two bytes that follow each chunk.
		/// </summary>
		private int bodyMode = 0;
		/// <summary>
		/// Destination of received body bytes. 1 appends them to transferredData, 2 hands them to
		/// G, and 0 stops storing after G has thrown.
		/// </summary>
		protected internal int cga = 0;
		/// <summary>
		/// Bytes still expected in the current Content-Length body, chunk or chunk terminator.
		/// ParseNumber only lets non-negative values in.
		/// </summary>
		private long bytesRemaining = 0L;
		/// <summary>
		/// Body bytes as they came off the wire, before any decompression. This is the count given
		/// to progress events and returned by Wf.
		/// </summary>
		private long bytesTransferred = 0L;
		/// <summary>
		/// Total received bytes. Unlike bytesTransferred, this counts the decompressed size where
		/// the response was compressed.
		/// </summary>
		private long bytesReceivedTotal = 0L;
		/// <summary>
		/// When false, HTTP/1.1 and 2.0 requests carry "Connection: close" unless an auth handshake
		/// or an HTTP proxy is in use. The Uf setter refuses changes while connected.
		/// </summary>
		private bool keepAlive = false;
		/// <summary>
		/// Set for the NTLM and Negotiate schemes (4 and 5) and whenever a challenge is parsed. It
		/// holds back "Connection: close" so a multi-leg handshake stays on one connection.
		/// </summary>
		private bool authNeedsConnection = false;
		private bool allowHTTPCompression = true;
		private bool useChunkedEncoding = false;
		private bool useIDNs = false;
		private bool preserveConnection = false;
		private bool alwaysFireStartTransfer = false;
		/// <summary>
		/// When false, bodies of 401 and 407 responses are still stored but raise no progress
		/// events (see authChallengeReceived).
		/// </summary>
		private bool fireTransferForProxyAuthErrors = false;
		/// <summary>
		/// When false, ComputeAuthorization and ComputeProxyAuthorization return at once, so
		/// Authorization values set by the caller go out unchanged.
		/// </summary>
		private bool calculateAuthorization = true;
		private string url = "";
		private string urlScheme = "";
		private string urlServer = "";
		private string urlPath = "";
		private tt urlCodec = null;
		private bool encodeURL = false;
		private bool encodeQueryString = true;
		private bool encodeRedirectLocation = false;
		private bool getOn302Redirect = false;
		/// <summary>
		/// 0 never follows redirects, 1 always follows, and 2 follows only when the Location keeps
		/// the current scheme (see HandleRedirect).
		/// </summary>
		private int followRedirects = 0;
		/// <summary>
		/// Location value. It is captured only for 3xx replies while following is enabled. While it
		/// is non-empty, body bytes are counted but not stored, and start and end transfer events
		/// are mostly skipped.
		/// </summary>
		private string redirectLocation = "";
		private string user = "";
		private string password = "";
		private string authorization = "";
		private string accept = "";
		/// <summary>
		/// Sent as Accept-Encoding only while allowHTTPCompression is true; a matching
		/// Content-Encoding reply switches compressor to decompression.
		/// </summary>
		private string acceptEncoding = "gzip, deflate";
		private string from = "";
		private string ifModifiedSince = "";
		private string referer = "";
		private string pragma = "";
		/// <summary>
		/// Appended verbatim after the generated headers. If it begins with "host:", R leaves out
		/// its own Host header.
		/// </summary>
		private string otherHeaders = "";
		/// <summary>
		/// Status line of the most recent response. hL extracts the code and hd the reason phrase,
		/// and most status decisions in this class parse it again.
		/// </summary>
		protected internal string che = "";
		private string httpVersion = "1.1";
		private string userAgent = "IPWorks HTTP Component - www.nsoftware.com";
		/// <summary>
		/// Copied from httpVersion at the start of each request and dropped to "1.1" when HTTP/2
		/// falls back. The HTTP/1 request line uses it, and S uses it to hand raw bytes to
		/// http2Client.
		/// </summary>
		private string negotiatedHttpVersion = "";
		private bool usePlatformHTTPClient = false;
		private bool interrupted = false;
		/// <summary>
		/// True while the current response is a 401 or 407 whose body should not raise progress
		/// events.
		/// </summary>
		private bool authChallengeReceived = false;
		private bool append = false;
		/// <summary>
		/// Authentication rounds in the current action. hF raises it on each auth retry and hp sets
		/// it back to 0 after every action. Digest retries only while it is 0, and ShouldSendBody
		/// reads it.
		/// </summary>
		private int authAttempts = 0;
		private string wwwAuthenticate = "";
		private string proxyAuthenticate = "";
		private string authChallengeScheme = "NTLM";
		/// <summary>
		/// Token that follows the scheme word in the last NTLM or Negotiate challenge. Empty means
		/// no server token has arrived yet, which marks the first leg of the handshake.
		/// </summary>
		private string authChallengeData = "";
		private bool preAuthenticate = false;
		/// <summary>
		/// When true, ShouldSendBody keeps the request body back until the handshake has reached
		/// the leg that carries credentials.
		/// </summary>
		private bool postDataAfterNegotiate = true;
		private bool dontClearCookiesOnUrlChange = false;
		private bool proxyPreAuthenticate = false;
		private bool reuseDigest = false;
		private tP digestAuth = new tP();
		private tP proxyDigestAuth = new tP();
		private OK http2Client = null;
		private sK http3Client = null;
		/// <summary>
		/// Port, default port and default scheme (cib) that SetUrl and ResetRequestState fall back
		/// to when a URL does not give them.
		/// </summary>
		private int urlPort = 80;
		private int defaultPort = 80;
		protected internal string cib = "http";
		private byte[] postData = rP.W;
		private string range = "";
		private string contentType = "";
		private string returnedContentType = "";
		private string proxyType = "";
		private string methodOverride = "";
		private string lastMethod = "";
		/// <summary>
		/// Cap on bytes kept in transferredData. 0 means no cap, and qg turns negative values into
		/// 0.
		/// </summary>
		private long transferredDataLimit = 0L;
		/// <summary>
		/// Encoded header bytes of the last request. SentHeaders exposes them after
		/// MaskSecureHeaders.
		/// </summary>
		protected internal byte[] cif = null;
		/// <summary>
		/// Optional recorder of uploaded and received bytes. hr (the TransferredRequest setting)
		/// switches it on and off, and r() clears it before each attempt.
		/// </summary>
		protected internal rX cig = null;
		private Wbm cookies = new Wbm();
		private string httpCookies = "";
		private rX transferredHeaders = new rX();
		private rX transferredData = new rX();
		/// <summary>
		/// The two bytes read after each chunk's data. AdvanceChunkState compares them with rP.i
		/// before it accepts the next chunk-size line.
		/// </summary>
		private byte[] chunkTerminator = new byte[2];
		/// <summary>
		/// Proxy settings object. The ProxyServer, ProxyPort, ProxyUser, ProxyPassword and
		/// ProxyAuthScheme settings map onto it, and its K field holds the computed
		/// Proxy-Authorization value.
		/// </summary>
		protected internal tC cil = new tC();
		private bool fallBackToHttpProxy = false;
		private sn owner = null;
		/// <summary>
		/// -1 means unlimited. Otherwise qw stops adding new cookies, and u stops adding new
		/// headers, once the count reaches the limit.
		/// </summary>
		private int maxHTTPCookies = -1;
		private int maxHeaders = -1;
		/// <summary>
		/// Response headers collected by u for the current reply. It is cleared per attempt and
		/// searched for Connection and Proxy-Connection.
		/// </summary>
		protected internal Wbm U = new Wbm();
		/// <summary>
		/// Used in both directions. It decompresses response bodies once ProcessHeader sees gzip or
		/// deflate, and it compresses the request body when its k() is true (the
		/// CompressHTTPRequest setting).
		/// </summary>
		private Oa compressor = new Oa();
		private bool absoluteURI = false;
		private int maxRedirectAttempts = 20;
		/// <summary>
		/// Buffer size for chunked uploads in SendBody. The ChunkSize setting also passes it to
		/// http2Client.
		/// </summary>
		private int chunkSize = 16384;
		/// <summary>
		/// Plain and secure scheme names. PrepareConnection compares the URL scheme with them, and
		/// SetUrl uses them to pick default ports 80 and 443.
		/// </summary>
		protected internal string ex = "HTTP";
		protected internal string ev = "HTTPS";
		private bool allowIdenticalRedirectURL = false;
		/// <summary>
		/// Set from the Negotiate token ComputeAuthorization produced. When true, ShouldSendBody
		/// sends the body under Negotiate without waiting for challenge data.
		/// </summary>
		private bool negotiateUsesNtlm = false;
		/// <summary>
		/// Comma-separated header names whose values MaskSecureHeaders replaces in the SentHeaders
		/// output.
		/// </summary>
		private string secureHeaderFields = "";
		private bool allowNTLMFallback = false;
		private bool allowHTTPFallback = true;
		private bool http2PriorKnowledge = false;
		private bool useInternalKerberos = false;
		private On kerberos = null;
		/// <summary>
		/// After each attempt, hF checks whether this text contains the status code. On a match,
		/// with scheme 5 and allowHTTPFallback set, it switches the challenge to NTLM for the next
		/// pass.
		/// </summary>
		private string retryErrorCodes = "";
		private int logLevel = 1;
		private int lastReceivedLength = 0;
		private bool useProxyAutoConfigURL = true;
		/// <summary>
		/// The reflection lookup of the certificate callback property runs once per instance; the
		/// result is cached in certCallbackProperty.
		/// </summary>
		private bool certCallbackChecked = false;
		private PropertyInfo certCallbackProperty = null;

		// constructor
		public OF(object sender, object prnt) : base(sender, prnt)
		{
			// owner stays null unless the sender is an sn, and every event relay at the end of the
			// class then does nothing.
			if (sender is sn) {
				owner = (sn)sender;
			}
			o();
		}

		/// <summary>
		/// Puts every field back to its default. http2Client is only created when missing, so it
		/// survives resets. urlCodec and kerberos are built again. ResetRequestState runs last,
		/// after preserveConnection has been set false, so it also clears the URL and resets both
		/// HTTP/2 and HTTP/3 sessions.
		/// </summary>
		public void o()
		{
			action = 0;
			v = 0;
			bodyMode = 0;
			cga = 0;
			bytesRemaining = 0L;
			bytesTransferred = 0L;
			bytesReceivedTotal = 0L;
			keepAlive = false;
			authNeedsConnection = false;
			allowHTTPCompression = true;
			useChunkedEncoding = false;
			useIDNs = false;
			preserveConnection = false;
			fireTransferForProxyAuthErrors = false;
			url = "";
			urlScheme = "";
			urlServer = "";
			urlPath = "";
			urlCodec = null;
			encodeURL = false;
			encodeQueryString = true;
			encodeRedirectLocation = false;
			getOn302Redirect = false;
			followRedirects = 0;
			redirectLocation = "";
			user = "";
			password = "";
			authorization = "";
			accept = "";
			acceptEncoding = "gzip, deflate";
			from = "";
			ifModifiedSince = "";
			referer = "";
			pragma = "";
			otherHeaders = "";
			che = "";
			httpVersion = "1.1";
			userAgent = "IPWorks HTTP Component - www.nsoftware.com";
			usePlatformHTTPClient = false;
			interrupted = false;
			authChallengeReceived = false;
			append = false;
			authAttempts = 0;
			wwwAuthenticate = "";
			proxyAuthenticate = "";
			authChallengeScheme = "NTLM";
			authChallengeData = "";
			preAuthenticate = false;
			postDataAfterNegotiate = true;
			dontClearCookiesOnUrlChange = false;
			proxyPreAuthenticate = false;
			reuseDigest = false;
			digestAuth = new tP();
			proxyDigestAuth = new tP();
			urlPort = 80;
			defaultPort = 80;
			cib = "http";
			postData = rP.W;
			range = "";
			contentType = "";
			returnedContentType = "";
			proxyType = "";
			methodOverride = "";
			lastMethod = "";
			transferredDataLimit = 0L;
			cif = null;
			cig = null;
			cookies = new Wbm();
			httpCookies = "";
			transferredHeaders = new rX();
			transferredData = new rX();
			cil = new tC();
			maxHTTPCookies = -1;
			maxHeaders = -1;
			U = new Wbm();
			compressor.o();
			absoluteURI = false;
			maxRedirectAttempts = 20;
			chunkSize = 16384;
			BF(16384);
			ex = "HTTP";
			ev = "HTTPS";
			allowIdenticalRedirectURL = false;
			negotiateUsesNtlm = false;
			secureHeaderFields = "";
			// The URL codec goes to rm.f in ParseUrl. It is rebuilt here with bga and configured
			// with d(3) and F('&', true).
			urlCodec = new tt(null, bga);
			urlCodec.d(3);
			urlCodec.F('&', true);
			if (http2Client == null) http2Client = new OK(this);
			this.vW(false);
			base.k = 80;
			ResetRequestState();
			kerberos = new On(owner, bga, this);
			logLevel = 1;
			lastReceivedLength = 0;
		}

		public override void z()
		{
			o();
		}

		/// <summary>
		/// One pumping step, called over and over by the wait loops in this class. When
		/// http2Client.T() is true, its Z() runs first. Under version 3.0 the http3Client's g()
		/// replaces the inherited step.
		/// </summary>
		public override void a()
		{
			if (http2Client.T()) http2Client.Z();
			if (httpVersion.Equals("3.0")) {
				http3Client.g();
			} else {
				base.a();
			}
		}

		// destructor
		public override void l(bool disposing)
		{
			// Disposal order: the URL codec, the kerberos helper (B() and then Dispose), the
			// HTTP/2 and HTTP/3 clients, and last the inherited resources.
			if (urlCodec != null) {
				urlCodec.Dispose();
			}
			if (kerberos != null) {
				kerberos.B();
				kerberos.Dispose();
			}
			if (http2Client != null) http2Client.A();
			if (http3Client != null) http3Client.T();
			base.l(disposing);
		}

		/// <summary>
		/// Throws 143 while connected, so the Connection header policy cannot change in the middle
		/// of a connection.
		/// </summary>
		public override void Uf(bool value)
		{
			if (UU()) {
				throw new ru(143, "KeepAlive cannot be set while connected.");
			}
			keepAlive = value;
		}

		public override bool Uf()
		{
			return keepAlive;
		}

		/// <summary>
		/// Byte range text. R sends it as "Range: bytes=" plus the value, only for HTTP 1.1 and
		/// 2.0, and CheckStatus then insists on a 206 reply.
		/// </summary>
		public virtual void Y(string value)
		{
			range = value != null ? value : "";
		}

		public virtual string d()
		{
			return range;
		}

		public string J()
		{
			return authorization;
		}

		/// <summary>
		/// Stores a raw Authorization value. ComputeAuthorization may overwrite it on the next
		/// action unless calculateAuthorization is false or the scheme has no case there.
		/// </summary>
		public void h(string value)
		{
			authorization = value;
		}

		/// <summary>
		/// These request entry points share one pattern: set the URL through hO, then run hp with
		/// an action code. The codes are 6 DELETE, 1 GET, 3 HEAD, 2 POST, 5 PUT, and 4 (h below),
		/// which resets without sending.
		/// </summary>
		public virtual void DX(string value)
		{
			this.hO(value);
			hp(6);
		}

		public virtual void DU(string value)
		{
			this.hO(value);
			hp(1);
		}

		public virtual void Df(string value)
		{
			this.hO(value);
			hp(3);
		}

		/// <summary>
		/// Sets the flag that CheckInterrupt polls in the platform-client path, then lets the base
		/// class run its own interruption.
		/// </summary>
		public override void j()
		{
			interrupted = true;
			base.j();
		}

		public virtual void DK(string value)
		{
			this.hO(value);
			hp(2);
		}

		public virtual void L(string value)
		{
			this.hO(value);
			hp(5);
		}

		public virtual void h()
		{
			hp(4);
		}

		/// <summary>
		/// Linear search using OP.Equals. Returns the index of the first match, or -1.
		/// </summary>
		public int d(OP cookie)
		{
			for (int i = 0; i < cookies.Count; i++) {
				if (cookie.Equals(cookies[i])) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// When the target host or port changes, SetUrl calls this to keep only cookies whose J()
		/// is true. It does nothing when dontClearCookiesOnUrlChange is set or the list is empty.
		/// </summary>
		public void C()
		{
			if (dontClearCookiesOnUrlChange || cookies.Count == 0) return;
			Wbm kept = new Wbm();
			for (int i = 0; i < cookies.Count; i++) {
				OP cookie = (OP)cookies[i];
				if (cookie.J()) {
					kept.k(cookie);
				}
			}
			cookies = kept;
		}

		/// <summary>
		/// Adds a cookie by name and value. An existing equal cookie is replaced in place, so the
		/// list never holds two equal entries.
		/// </summary>
		public void E(string name, string value)
		{
			OP cookie = new OP(name, value, "", "", "", false, true);
			int index = d(cookie);
			if (index == -1) {
				cookies.k(cookie);
			} else {
				cookies.u(cookie, index);
			}
		}

		/// <summary>
		/// Passes the stream to the sW version of g, then clears ckj, the attached-file path, so
		/// the stream rather than a file is sent.
		/// </summary>
		public virtual void J(WbZ stream)
		{
			((sW)this).g(stream);
			if (stream != null) ckj = "";
		}

		/// <summary>
		/// Passes the stream to d, then clears base.m, the local file name that GetAppendOffset
		/// opens.
		/// </summary>
		public virtual void g(WbZ stream)
		{
			d(stream);
			if (stream != null) base.m = "";
		}

		/// <summary>
		/// Fills base.q from the proxy list for one scheme. With fallBackToHttpProxy set, an https
		/// lookup that finds no host retries with the http entry. A proxy found by tE.o then
		/// overrides it. The final mode comes from the scheme: http 7, https 1, socks 3. It is 0
		/// when host or port is missing.
		/// </summary>
		private void SetupProxy(string scheme)
		{
			// Clearing a previously set proxy type runs M(), which resets the request state.
			if (proxyType.Length != 0 && scheme.Length == 0) M();
			proxyType = scheme;
			if (base.q == null) base.q = new tF();
			string host = GetProxyHost(scheme);
			if (fallBackToHttpProxy && rm.bp(host) && scheme.Equals("https")) {
				scheme = "http";
				host = GetProxyHost(scheme);
			}
			base.q.J(host);
			base.q.x(this.GetProxyPort(scheme));
			string proxyHost;
			int proxyPort;
			if (rP.E()) {
				if (tE.CV()) {
					string pacHost = "";
					int pacPort = -1;
					tE.o(url, ref pacHost, ref pacPort);
					if (pacHost.Length > 0 && pacPort > -1) {
						base.q.J(pacHost);
						base.q.x(pacPort);
					}
				}
			}
			proxyHost = base.q.J();
			proxyPort = base.q.x();
			if (proxyHost.Length == 0 || proxyPort == 0) {
				base.q.g(0);
			} else if (scheme.Equals("http")) {
				base.q.g(7);
			} else if (scheme.Equals("https")) {
				base.q.g(1);
			} else if (scheme.Equals("socks")) {
				base.q.g(3);
			} else {
				base.q.g(0);
			}
		}

		private string GetProxyHost(string scheme)
		{
			if (!tC.Hk(this.bb)) return "";
			WbL entries = new WbL(tC.Hj(this.bb), ";");
			while (entries.T()) {
				string entry = entries.Y();
				int start = entry.IndexOf("=", StringComparison.Ordinal);
				if (start < 0) {
					start = entry.IndexOf("://", StringComparison.Ordinal);
					if (start >= 0) {
						start += 2;
					}
				}
				int colon = entry.LastIndexOf(":", StringComparison.Ordinal);
				if (start < 0 && colon > -1 && !scheme.Equals("socks")) {
					return rm.h(entry, 0, colon);
				}
				if (colon > -1 && entry.StartsWith(scheme + "=", StringComparison.Ordinal)) {
					return rm.h(entry, start + 1, colon);
				}
				if (colon > 0 && entry.StartsWith(scheme + "://", StringComparison.Ordinal)) {
					return rm.h(entry, start + 1, colon);
				}
			}
			return "";
		}

		/// <summary>
		/// Takes the text after the last colon of the first entry that matches and parses it with
		/// int.Parse; a non-numeric port throws. For "http=a:8080;https=b:8443" and scheme https,
		/// the first entry is skipped and 8443 is returned.
		/// </summary>
		private int GetProxyPort(string scheme)
		{
			if (!tC.Hk(this.bb)) return 0;
			WbL entries = new WbL(tC.Hj(this.bb), ";");
			while (entries.T()) {
				string entry = entries.Y();
				int equals = entry.IndexOf("=", StringComparison.Ordinal);
				int colon = entry.LastIndexOf(":", StringComparison.Ordinal);
				if (colon > -1 && (!(equals >= 0 || scheme.Equals("socks")) || entry.StartsWith(scheme + "=", StringComparison.Ordinal))) {
					return int.Parse(rm.p(entry, colon + 1).Trim());
				}
			}
			return 0;
		}

		/// <summary>
		/// Runs SetupProxy for the scheme, and if nothing was found, tries the socks entry. An http
		/// or https result is moved into cil and base.q is set to mode 0, so requests then take the
		/// cil proxy path in PrepareConnection and R.
		/// </summary>
		public void E(string scheme)
		{
			this.SetupProxy(scheme);
			if (base.q.g() == 0) {
				this.SetupProxy("socks");
			} else if (scheme.Equals("http") || scheme.Equals("https")) {
				cil.B(base.q.J());
				cil.i(base.q.x());
				base.q.g(0);
			}
		}

		/// <summary>
		/// Readies the connection target for one request. It validates the URL, applies any proxy
		/// auto-config result, decides whether the proxy is bypassed, picks the host and port to
		/// connect to (proxy or origin), sets the connection mode for the scheme, maps cil tunnel
		/// settings onto base.q, and logs a summary with passwords masked.
		/// </summary>
		private void PrepareConnection(string method)
		{
			if (urlServer.Length == 0) {
				throw new ru(152, "No server specified in URL.");
			}
			// When ((rP)this).p() matches the literal compared here, only the secure scheme is
			// allowed. Otherwise the scheme must be the plain or the secure one; anything else
			// throws 153.
			if (rm.w(((rP)this).p(), "IPWorksSSL") || !rm.w(urlScheme, ex)) {
				if (!rm.w(urlScheme, ev)) {
					throw new ru(153, "Specified URLScheme (" + urlScheme + ") is invalid.");
				}
			}
			string message = "Sending Request: " + method + " (HTTP " + httpVersion + ") to " + ot();
			string proxyInfo = "";
			string pacProxy = "";
			bool bypassProxy;
			if ((cil.o() || base.q.u()) && this.useProxyAutoConfigURL) {
				BitPad pacLog = new BitPad();
				pacProxy = tC.B(url, pacLog);
				string[] lines = rm.s(pacLog.o(), "\r\n");
				for (int i = 0; i < lines.Length; i++) d(lines[i], "Info");
				if (pacProxy.Length > 0) {
					string[] proxies = rm.s(pacProxy, ";");
					int colon = proxies[0].LastIndexOf(":", StringComparison.Ordinal);
					base.q.x(int.Parse(proxies[0].Substring(colon + 1)));
					if (proxies[0].StartsWith("https://", StringComparison.Ordinal)) {
						int prefix = "https://".Length;
						base.q.J(proxies[0].Substring(prefix, colon - prefix));
						base.q.g(1);
					} else {
						base.q.J(proxies[0].Substring(0, colon));
						base.q.g(3);
					}
					base.q.u(true);
				}
			}
			// Without an auto-config result but with cil.o() true, tC.a decides. If it returns
			// false, E sets up the proxy for the URL scheme; if true, the tunnel mode is dropped
			// and any cil proxy server is cleared.
			if (pacProxy.Length == 0 && cil.o()) {
				if (!tC.a(urlServer, urlPort, urlScheme)) {
					this.E(urlScheme);
				} else {
					if (base.q != null) base.q.g(0);
					if (cil.p().Length > 0) cil.B("");
				}
			}
			// One bypass decision from tC.V is applied to both base.q and cil, so both proxy paths
			// agree for this host.
			bypassProxy = tC.V(A(), urlServer, urlPort, urlScheme);
			if (base.q != null) {
				base.q.eo(!bypassProxy);
			}
			if (cil != null) {
				cil.V(!bypassProxy);
			}
			// An HTTP proxy in cil (k() not 3) means the socket goes to the proxy host and port
			// instead of the origin, and base.q stays off.
			if (cil.p().Length > 0 && cil.k(rm.w(urlScheme, ev)) != 3 && !bypassProxy) {
				base.q.g(0);
				ve(cil.p());
				vN(cil.n());
				proxyInfo = " via proxy server '" + cil.p() + ":" + cil.n().ToString() + "' with credentials '" + cil.B() + "\\" + this.MaskPassword(cil.w()) + "' (" + cil.E() + ")";
			} else {
				ve(urlServer);
				vN(urlPort);
			}
			if (!rm.bp(userAgent)) {
				base.q.w(userAgent);
			}
			// Argument 3 goes to J for the plain scheme and 1 for the secure one. A cil proxy may
			// override this choice below.
			if (rm.w(urlScheme, ex)) {
				this.J(3);
			} else if (rm.w(urlScheme, ev)) {
				this.J(1);
			} else {
				throw new ru(153, "Specified URLScheme is invalid.");
			}
			// cil.k result 1 or 2 replaces the connection mode. Result 3 tunnels through base.q,
			// whose mode comes from cil.R(): 0 and 3 give 1, 1 gives 8 with the URL path from
			// oS(), 4 gives 4 and 5 gives 5. Proxy host, port and credentials are copied across.
			if (cil.p().Length > 0 && !bypassProxy) {
				switch (cil.k(rm.w(urlScheme, ev))) {
				case 1:
					this.J(1);
					break;
				case 2:
					this.J(3);
					break;
				case 3:
					switch (cil.R()) {
					case 0:
					case 3:
						base.q.g(1);
						break;
					case 1:
						base.q.g(8);
						base.q.s(oS());
						break;
					case 4:
						base.q.g(4);
						break;
					case 5:
						base.q.g(5);
						break;
					}
					base.q.J(cil.p());
					base.q.x(cil.n());
					base.q.C(cil.B());
					base.q.F(cil.w());
					break;
				}
			}
			if (base.q.g() != 0 && !bypassProxy) {
				proxyInfo = " via proxy server '" + base.q.J() + ":" + base.q.x().ToString() + "' with credentials '" + base.q.C() + "\\" + this.MaskPassword(base.q.F()) + "' (" + cil.E() + ")";
			}
			this.qE(message + proxyInfo);
		}

		public virtual string k(string method)
		{
			return R(method, true);
		}

		/// <summary>
		/// Builds the request header block: an optional request line, then Host, auth, content
		/// negotiation, cookie, caller and body headers, and a closing blank line. It records
		/// method in lastMethod for Digest. It also consumes the one-shot httpCookies value, so
		/// calling it twice changes the second result.
		/// </summary>
		public virtual string R(string method, bool withRequestLine)
		{
			lastMethod = method;
			// Ports are omitted only when they match the default for the mode: 80 when Ch() is 3,
			// 443 otherwise. An http URL on 8080 yields "Host: server:8080".
			bool defaultPortUsed = urlPort == 80;
			if (this.Ch() != 3) {
				defaultPortUsed = urlPort == 443;
			}
			WbJ headers = new WbJ();
			string prefix;
			if (withRequestLine) {
				headers.cb(method + " ");
				bool bypassProxy = tC.V(A(), urlServer, urlPort, urlScheme);
				// When a cil HTTP proxy applies, the request line carries scheme and server, plus
				// the port when it is not the default, before the path.
				if (cil.p().Length > 0 && cil.k(rm.w(urlScheme, ev)) != 3 && !bypassProxy) {
					headers.cb(urlScheme + "://" + urlServer);
					if (!defaultPortUsed) {
						headers.cb(":" + urlPort.ToString());
					}
				}
				if (absoluteURI) {
					headers.cb(url);
				} else {
					headers.cb(urlPath);
				}
				// The negotiated version wins once set; otherwise the configured version is used.
				headers.cb(" HTTP/" + (rm.bp(negotiatedHttpVersion) ? httpVersion : negotiatedHttpVersion) + "\r\n");
			}
			// Only the first five characters of otherHeaders are checked, via rm.w against
			// "host:", so a caller-supplied Host header must come first.
			prefix = otherHeaders.Length > 4 ? rm.h(otherHeaders, 0, 5) : "";
			if (!rm.w(prefix, "host:") && !absoluteURI) {
				headers.cb("Host: " + urlServer);
				if (!defaultPortUsed) {
					headers.cb(":" + urlPort.ToString());
				}
				headers.cb("\r\n");
			}
			if (authorization.Length > 0) {
				headers.cb("Authorization: " + authorization + "\r\n");
			}
			if (cil.k().Length > 0) {
				headers.cb("Proxy-Authorization: " + cil.k() + "\r\n");
			}
			if (accept.Length > 0) {
				headers.cb("Accept: " + accept + "\r\n");
			}
			if (allowHTTPCompression && acceptEncoding.Length > 0) {
				headers.cb("Accept-Encoding: " + acceptEncoding + "\r\n");
			}
			if (from.Length > 0) {
				headers.cb("From: " + from + "\r\n");
			}
			if (userAgent.Length > 0) {
				headers.cb("User-Agent: " + userAgent + "\r\n");
			}
			if (ifModifiedSince.Length > 0) {
				headers.cb("If-Modified-Since: " + ifModifiedSince + "\r\n");
			}
			if (referer.Length > 0) {
				headers.cb("Referer: " + referer + "\r\n");
			}
			if (pragma.Length > 0) {
				headers.cb("Pragma: " + pragma + "\r\n");
			}
			// Range and Connection: close only apply to 1.1 and 2.0; 1.0 instead asks for
			// Keep-Alive explicitly.
			if (httpVersion.Equals("1.1") || httpVersion.Equals("2.0")) {
				if (range.Length > 0) {
					headers.cb("Range: bytes=" + range + "\r\n");
				}
				if (!keepAlive && !authNeedsConnection && cil.p().Length == 0) {
					headers.cb("Connection: close\r\n");
				}
			} else if (httpVersion.Equals("1.0")) {
				if (keepAlive) headers.cb("Connection: Keep-Alive\r\n");
			}
			// httpCookies is sent once and cleared. Otherwise every stored cookie is written in
			// list order, separated by "; ".
			if (httpCookies.Length > 0) {
				headers.cb("Cookie: ").cb(httpCookies).cb("\r\n");
				httpCookies = "";
			} else if (cookies.Count > 0) {
				headers.cb("Cookie: ").cb(this.qn(0).ToString());
				for (int count = cookies.Count, i = 1; i < count; i++) {
					headers.cb("; ").cb(this.qn(i).ToString());
				}
				headers.cb("\r\n");
			}
			// Lets a subclass append headers before the body headers and otherHeaders.
			B(headers);
			// A body is assumed when there is post data, an upload stream (cuS), an attached file
			// (ckj), or the action is POST (2) or PUT (5). GET, HEAD and DELETE never get body
			// headers.
			bool hasBody = (postData != null && postData.Length != 0) || base.cuS != null || (ckj != null && ckj.Length > 0) || action == 2 || action == 5;
			if (hasBody && action != 1 && action != 3 && action != 6) {
				// On a held-back handshake leg, Content-Length 0 is sent and the real body follows
				// on a later attempt.
				if (!this.ShouldSendBody()) {
					headers.cb("Content-Length: 0\r\n");
				} else {
					if (contentType.Length > 0) {
						headers.cb("Content-Type: " + contentType + "\r\n");
					}
					if (useChunkedEncoding) {
						headers.cb("Transfer-Encoding: chunked\r\n");
					} else {
						if (compressor.k()) {
							headers.cb("Content-encoding: gzip\r\n");
							headers.cb("Content-Length: " + GetCompressedLength().ToString() + "\r\n");
						} else {
							// Without compression or chunking, the length is the post data plus
							// g().
							headers.cb("Content-Length: " + (postData.Length + g()).ToString() + "\r\n");
						}
					}
				}
			}
			if (otherHeaders.Length > 0) {
				headers.cb(otherHeaders);
			}
			headers.cb("\r\n");
			return headers.i();
		}

		/// <summary>
		/// Decides whether this pass carries the body. Digest (1) waits for an auth attempt, or for
		/// reuseDigest with an existing Authorization. NTLM and Negotiate (4, 5) wait for server
		/// challenge data, except that Negotiate sends at once when its token was NTLM-based. Other
		/// schemes, the platform client and postDataAfterNegotiate=false always send.
		/// </summary>
		private bool ShouldSendBody()
		{
			if (!postDataAfterNegotiate) return true;
			if (usePlatformHTTPClient) return true;
			int scheme = base.x;
			if (scheme == 1) {
				return authAttempts > 0 || reuseDigest && authorization.Length > 0;
			}
			if (scheme == 4 || scheme == 5) {
				if (base.x == 5 && this.negotiateUsesNtlm) return true;
				return authChallengeData != null && authChallengeData.Length > 0;
			}
			return true;
		}

		/// <summary>
		/// Copies the header text with selected header values replaced by "******"; for
		/// "Authorization" the line becomes "Authorization: ******". The request line is split off
		/// only when the first line break comes before the first colon. The original text comes
		/// back unchanged when nothing matched or anything throws.
		/// </summary>
		private string MaskSecureHeaders(string headers, string fields)
		{
			if (rm.bp(fields)) return headers;
			try {
				string[] names = rm.c(fields, ",", true);
				if (names.Length == 0) return headers;
				int lineEnd = headers.IndexOf("\r\n", StringComparison.Ordinal);
				int colon = headers.IndexOf(":", StringComparison.Ordinal);
				string requestLine = "";
				string headerLines = headers;
				if (lineEnd < colon) {
					requestLine = rm.h(headers, 0, lineEnd + "\r\n".Length);
					headerLines = rm.p(headers, lineEnd + "\r\n".Length);
				}
				Wbm parsed = new Wbm();
				th.n(parsed, headerLines);
				bool masked = false;
				WbJ result;
				for (int i = 0; i < parsed.Count; i++) {
					tK header = (tK)parsed[i];
					for (int j = 0; j < names.Length; j++) {
						if (header.d(names[j])) {
							header.h("******");
							masked = true;
							break;
						}
					}
				}
				if (!masked) return headers;
				result = new WbJ();
				result.cb(requestLine);
				for (int i = 0; i < parsed.Count; i++) {
					tK header = (tK)parsed[i];
					result.cb(header.n());
					result.cb(": ");
					result.cb(header.F());
					result.cb("\r\n");
				}
				result.cb("\r\n");
				return result.i();
			} catch (Exception) {
				return headers;
			}
		}

		/// <summary>
		/// Builds the flat name/value list for HTTP/2. The :method (upper-cased), :scheme, :path
		/// and :authority pseudo-headers come first, then every header from R(method, false) except
		/// Host. :authority gets the port appended unless it is 80. cif ends up as the text of
		/// these pairs rather than the HTTP/1 form.
		/// </summary>
		private Wbm BuildHttp2Headers(string method)
		{
			Wbm headers = new Wbm();
			headers.Add(":method");
			headers.Add(method.ToUpper(CultureInfo.InvariantCulture));
			headers.Add(":scheme");
			headers.Add(urlScheme);
			headers.Add(":path");
			if (absoluteURI) {
				headers.Add(url);
			} else {
				headers.Add(urlPath);
			}
			headers.Add(":authority");
			if (urlPort == 80) {
				headers.Add(urlServer);
			} else {
				headers.Add(urlServer + ":" + urlPort.ToString());
			}
			cif = V(method);
			string[] lines = rm.s(R(method, false), "\r\n");
			string sent;
			int index = 0;
			// Lines without a colon, such as the closing blank line, are skipped; names and values
			// are trimmed.
			while (index < lines.Length) {
				string line = lines[index];
				int colon = line.IndexOf(":", StringComparison.Ordinal);
				if (colon >= 0) {
					string name = rm.h(line, 0, colon).Trim();
					string value = rm.p(line, colon + 1).Trim();
					if (!rm.w(name, "Host")) {
						headers.Add(name);
						headers.Add(value);
					}
				}
				index++;
			}
			sent = "";
			for (int i = 0; i < headers.Count; i += 2) {
				sent = sent + (string)headers[i] + ": " + (string)headers[i + 1] + "\r\n";
			}
			cif = bfv.s(sent);
			return headers;
		}

		/// <summary>
		/// Encodes the full header block, request line included, through bfv.s; this also runs R's
		/// side effects on lastMethod and httpCookies.
		/// </summary>
		protected internal byte[] V(string method)
		{
			return bfv.s(k(method));
		}

		protected internal virtual void B(WbJ headers)
		{
		}

		/// <summary>
		/// Sends the request through HttpWebRequest instead of the inherited connection. Headers
		/// from R are copied onto the request, the body is uploaded in 4096-byte writes, and the
		/// response is read into transferredData or G. Both async steps are polled so events and
		/// interrupts keep working. Status and headers go through N and ProcessHeader, and
		/// CheckStatus runs at the end.
		/// </summary>
		private void SendPlatformRequest(string method, bool sendBody)
		{
			// These constants are the SecurityProtocolType values for Ssl3, Tls, Tls11 and Tls12.
			// Only protocols whose bits are all set in Cx() are enabled.
			const int ssl3 = 48;
			const int tls = 192;
			const int tls11 = 768;
			const int tls12 = 3072;
			int timeout = B() * base.W;
			int protocols = 0;
			int enabled = Cx();
			if ((ssl3 & enabled) == ssl3) {
				protocols |= ssl3;
			}
			if ((tls & enabled) == tls) {
				protocols |= tls;
			}
			// Enum.IsDefined skips protocol values that the running framework does not define.
			if (Enum.IsDefined(typeof(SecurityProtocolType), tls11)) {
				if ((tls11 & enabled) == tls11) {
					protocols |= tls11;
				}
			}
			if (Enum.IsDefined(typeof(SecurityProtocolType), tls12)) {
				if ((tls12 & enabled) == tls12) {
					protocols |= tls12;
				}
			}
			if (protocols != 0) {
				// ServicePointManager.SecurityProtocol is process-wide, so this choice applies to
				// every HttpWebRequest in the process.
				ServicePointManager.SecurityProtocol = (SecurityProtocolType)protocols;
			}
			string requestUrl = urlScheme + "://" + urlServer + ":" + urlPort.ToString() + urlPath;
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(requestUrl));
			request.Method = method;
			bool sendAuthorizationHeader = false;
			// Scheme 2 sends the stored Authorization value as is. With no user, schemes 4 and 5
			// use the process's default credentials. A user name gives NetworkCredential with
			// domain bic. Otherwise, for schemes other than 2, the computed Authorization header
			// is let through the copy loop below.
			if (base.x == 2) {
				request.Headers["Authorization"] = authorization;
			}
			if ((user == null || user.Length == 0) && (base.x == 4 || base.x == 5)) {
				request.Credentials = CredentialCache.DefaultCredentials;
			} else if (user != null && user.Length != 0) {
				request.Credentials = new NetworkCredential(user, password, bic);
			} else if (base.x != 2) {
				sendAuthorizationHeader = true;
			}
			request.AllowAutoRedirect = followRedirects != 0;
			request.SendChunked = useChunkedEncoding;
			request.KeepAlive = keepAlive;
			request.PreAuthenticate = preAuthenticate;
			if (allowHTTPCompression) {
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
			}
			// A zero timeout maps to -1, which HttpWebRequest treats as infinite.
			request.Timeout = timeout == 0 ? -1 : timeout;
			request.ReadWriteTimeout = timeout == 0 ? -1 : timeout;
			AttachCertificateValidation(request);
			if (contentType != null && contentType.Length > 0) {
				request.ContentType = contentType;
			}
			// With write buffering off, HttpWebRequest needs ContentLength or SendChunked before
			// the body is written; the Content-Length case in the loop below supplies the length.
			request.AllowWriteStreamBuffering = false;
			cif = V(method);
			Wbm headers = new Wbm();
			th.n(headers, R(method, false));
			bool proxySet;
			IAsyncResult asyncResult;
			Ob asyncState;
			int statusCode;
			string statusDescription;
			HttpWebResponse response;
			ru error;
			// Headers that HttpWebRequest controls go through its properties instead of Headers.
			// Connection, Host, Proxy-Authorization and Transfer-Encoding are dropped, and
			// Authorization passes only when sendAuthorizationHeader is set. Content-Length and
			// If-Modified-Since are parsed, so malformed values throw.
			foreach (tK header in headers) {
				switch (header.n()) {
				case "Authorization":
					if (sendAuthorizationHeader) {
						break;
					}
					continue;
				case "Connection":
				case "Host":
				case "Proxy-Authorization":
				case "Transfer-Encoding":
					continue;
				case "Accept":
					request.Accept = header.F();
					continue;
				case "Content-Type":
					request.ContentType = header.F();
					continue;
				case "Content-Length":
					request.ContentLength = long.Parse(header.F());
					continue;
				case "If-Modified-Since":
					request.IfModifiedSince = DateTime.Parse(header.F());
					continue;
				case "Referer":
					request.Referer = header.F();
					continue;
				case "User-Agent":
					request.UserAgent = header.F();
					continue;
				}
				request.Headers[header.n()] = header.F();
			}
			proxySet = false;
			// base.q.u() selects the system default proxy. Modes 1, 4 and 5 become a WebProxy with
			// the given or default credentials, and any other non-zero mode throws 118.
			if (base.q.u()) {
				request.Proxy = WebProxy.GetDefaultProxy();
				proxySet = true;
			} else {
				switch (base.q.g()) {
				case 1:
				case 4:
				case 5:
					request.Proxy = new WebProxy(base.q.J(), base.q.x());
					proxySet = true;
					if (base.q.C() != null && base.q.C().Length > 0) request.Proxy.Credentials = new NetworkCredential(base.q.C(), base.q.F()); else request.Proxy.Credentials = CredentialCache.DefaultCredentials;
					break;
				case 0:
					break;
				default:
					throw new ru(118, "Only HTTP/NTLM/NEGOTIATE firewall tunnels are support with platform client.");
				}
			}
			// With no tunnel proxy set, the cil settings apply: cil.o() selects the system default
			// proxy, and a cil server selects a WebProxy with its credentials.
			if (!proxySet) {
				if (cil.o()) request.Proxy = WebProxy.GetDefaultProxy(); else if (!rm.bp(cil.p())) {
					request.Proxy = new WebProxy(cil.p(), cil.n());
					if (!rm.bp(cil.B())) request.Proxy.Credentials = new NetworkCredential(cil.B(), cil.w()); else request.Proxy.Credentials = CredentialCache.DefaultCredentials;
				}
			}
			asyncResult = null;
			asyncState = new Ob();
			if (sendBody) {
				Stream requestStream = null;
				try {
					// OnAsyncComplete sets asyncState.f. Until then the loop checks for
					// interruption and pumps a(), so Abort can end a stalled request.
					asyncResult = request.BeginGetRequestStream(new AsyncCallback(this.OnAsyncComplete), asyncState);
					while (!asyncState.f) {
						CheckInterrupt(request);
						a();
					}
					requestStream = request.EndGetRequestStream(asyncResult);
					BN(null);
				} catch (WebException e) {
					ru streamError = new ru(e, 151, "Cannot get HTTP request stream: " + ru.F(e));
					BN(streamError);
					throw streamError;
				}
				using (requestStream) {
					Stream uploadStream = null;
					bool closeUpload = false;
					string uploadName = "";
					// A compressed body replaces both the post data and the streams. Otherwise the
					// post data goes first, followed by the upload stream, or else the attached
					// file.
					if (compressor.k()) {
						uploadStream = (Stream)GetCompressedBody();
						closeUpload = true;
						uploadName = "DeflateStream";
					} else {
						uploadStream = (Stream)base.cuS;
						closeUpload = biv;
						uploadName = "UploadStream";
						if (uploadStream == null && ckj != null && ckj.Length > 0) {
							try {
								uploadStream = new FileStream(ckj, FileMode.Open, FileAccess.Read);
								uploadName = "AttachedFile";
								closeUpload = true;
							} catch (IOException e) {
								throw new ru(e, 151, "Cannot open AttachedFile: " + ru.F(e));
							}
						}
						// The upload total set in ckn[0].n is what O turns into percent. The start
						// and end events fire only when there is something to send or
						// alwaysFireStartTransfer is set.
						ckm = 0L;
						ckn[0].n = 0L;
						if (postData != null) ckn[0].n += postData.Length;
						if (uploadStream != null) ckn[0].n += uploadStream.Length;
						if (ckn[0].n > 0L || alwaysFireStartTransfer) DS(0);
						if (postData != null) {
							try {
								int remaining = postData.Length;
								int offset = 0;
								int count = Math.Min(remaining, 4096);
								while (count > 0) {
									CheckInterrupt(request);
									requestStream.Write(postData, offset, count);
									if (cig != null) {
										cig.C(postData, offset, count);
									}
									ckm += count;
									O(0, ckm, postData);
									remaining -= count;
									offset += count;
									count = Math.Min(remaining, 4096);
								}
							} catch (IOException e) {
								throw new ru(e, 151, "Cannot upload data: " + ru.F(e));
							}
						}
					}
					if (uploadStream != null) {
						try {
							try {
								int read = 0;
								byte[] buffer = new byte[4096];
								while ((read = uploadStream.Read(buffer, 0, buffer.Length)) > 0) {
									CheckInterrupt(request);
									requestStream.Write(buffer, 0, read);
									if (cig != null) {
										cig.C(buffer, 0, read);
									}
									ckm += read;
									R(0, ckm, buffer, 0, read);
								}
							} catch (IOException e) {
								throw new ru(e, 151, "Cannot upload " + uploadName + ": " + ru.F(e));
							}
						} finally {
							// The caller's upload stream is closed only when biv is set; a stream
							// or file opened here is always closed.
							if (closeUpload) uploadStream.Close();
						}
					}
					if (ckn[0].n > 0L || alwaysFireStartTransfer) Dc(0);
				}
			} else {
				if (alwaysFireStartTransfer) {
					DS(0);
					Dc(0);
				}
			}
			statusCode = 0;
			statusDescription = "";
			// The same state object is reused for the response wait, so its flag must be cleared
			// first.
			asyncState.f = false;
			response = null;
			error = null;
			try {
				asyncResult = request.BeginGetResponse(new AsyncCallback(this.OnAsyncComplete), asyncState);
				while (!asyncState.f) {
					CheckInterrupt(request);
					a();
				}
				response = (HttpWebResponse)request.EndGetResponse(asyncResult);
			} catch (WebException e) {
				// HttpWebRequest throws WebException for error status codes. Taking e.Response
				// treats those as normal replies, so CheckStatus and the retry logic in hF see
				// them.
				if (e.Response != null) {
					response = (HttpWebResponse)e.Response;
				} else {
					error = new ru(e, 151, "Cannot retrieve HTTP response: " + ru.F(e));
				}
			} catch (ru e) {
				error = e;
			} catch (Exception e) {
				error = new ru(e, 151, "Cannot retrieve HTTP response: " + ru.F(e));
			}
			if (!sendBody) {
				BN(error);
			}
			if (error != null) throw error;
			using (response) {
				statusCode = (int)response.StatusCode;
				statusDescription = response.StatusDescription;
				N(Wo(), statusCode, statusDescription);
				// The status line is rebuilt from the configured version, because the platform
				// response exposes only the code and description.
				che = "HTTP/" + Wo() + " " + statusCode.ToString() + " " + statusDescription;
				headers.Clear();
				transferredHeaders.e();
				// Every value of a repeated header is logged and processed on its own, so each
				// Set-Cookie or challenge is seen.
				foreach (string name in response.Headers.Keys) {
					foreach (string value in response.Headers.GetValues(name)) {
						transferredHeaders.g(rm.bb(name + ": " + value + "\r\n", bfv.h()));
						ProcessHeader(name, value);
					}
				}
				try {
					try {
						using (Stream responseStream = response.GetResponseStream()) {
							w();
							transferredData.o();
							// When this.i() is true the body goes to G, starting at
							// GetAppendOffset() whenever base.m names a file. Otherwise it is
							// stored in transferredData.
							if (this.i()) {
								cga = 2;
								if (base.m != null && base.m.Length > 0) {
									p(GetAppendOffset());
								}
							} else {
								cga = 1;
							}
							int read = 0;
							byte[] buffer = new byte[4096];
							DS(1);
							while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0) {
								CheckInterrupt(request);
								bytesTransferred += read;
								bytesReceivedTotal += read;
								if (cga == 1) {
									// Stores only up to transferredDataLimit. The progress event
									// still receives the bytes passed to rm.n.
									if (transferredDataLimit > 0L) {
										read = Math.Min(read, (int)(transferredDataLimit - transferredData.F()));
									}
									if (read > 0) {
										transferredData.C(buffer, 0, read);
									}
									O(1, bytesTransferred, rm.n(buffer, 0, read));
								} else if (cga == 2) {
									try {
										G(buffer, 0, read, rP.W);
										O(1, bytesTransferred, rP.W);
									} catch (ru e) {
										// After a failure in G, storing stops (cga 0) and the
										// error is recorded through Q and reported through m while
										// reading goes on.
										cga = 0;
										((rP)this).Q(e);
										m(e);
									}
								}
							}
							Dc(1);
						}
						Bc(null);
					} catch (Exception e) {
						ru readError = new ru(e, 163, "HTTP protocol error. Cannot read reply: " + ru.F(e));
						Bc(readError);
						throw readError;
					}
				} finally {
					// CheckStatus runs even after a read failure, so a non-2xx status still
					// becomes the reported error when the body read succeeded.
					CheckStatus();
				}
			}
		}

		/// <summary>
		/// The ServerCertificateValidationCallback property is looked up by reflection once and
		/// cached. When it exists, every request gets the validation callback and a status message
		/// says the event will fire; otherwise a message says it will not.
		/// </summary>
		private void AttachCertificateValidation(HttpWebRequest request)
		{
			if (!this.certCallbackChecked) {
				this.certCallbackChecked = true;
				certCallbackProperty = typeof(HttpWebRequest).GetProperty("ServerCertificateValidationCallback");
			}
			if (certCallbackProperty != null) {
				certCallbackProperty.SetValue(request, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
				FireSSLStatus(".NET 4.5 or higher is present on this system. The SSLServerAuthentication event will be fired.");
			} else {
				FireSSLStatus(".NET 4.5 or higher is not present on this system. The SSLServerAuthentication event will not be fired.");
			}
		}

		/// <summary>
		/// Acceptance starts as "no policy errors", and the event may flip accepted[0]. The lock on
		/// bga keeps callbacks from several threads from raising the event at once.
		/// </summary>
		private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			bool[] accepted = new bool[] { errors == SslPolicyErrors.None };
			lock (bga) {
				FireSSLServerAuthentication(certificate.GetRawCertData(), certificate.Subject, certificate.Issuer, "SslPolicyErrors." + errors.ToString(), accepted);
			}
			return accepted[0];
		}

		/// <summary>
		/// Once j() has set interrupted, the request is aborted and EE() is called before any
		/// further waiting or writing.
		/// </summary>
		private void CheckInterrupt(HttpWebRequest request)
		{
			if (interrupted) {
				request.Abort();
				this.EE();
			}
		}

		/// <summary>
		/// Runs on the callback thread and only sets the flag that the polling loops in
		/// SendPlatformRequest read.
		/// </summary>
		private void OnAsyncComplete(IAsyncResult result)
		{
			Ob state = result.AsyncState as Ob;
			state.f = true;
		}

		protected internal void n(string method, bool sendBody)
		{
			this.qt(httpVersion);
			d("HTTP Method: " + method, "Info");
			d("HTTP Version: " + httpVersion, "Info");
			negotiatedHttpVersion = httpVersion;
			if (!UU()) base.F("");
			this.J("UsePlatformHTTPClient: " + usePlatformHTTPClient.ToString(), "Info");
			this.J("UseInternalSecurityAPI: " + (httpVersion.Equals("3.0") || base.M()).ToString(), "Info");
			if (httpVersion.Equals("2.0")) this.C(method, sendBody); else if (httpVersion.Equals("3.0")) I(method, sendBody); else p(method, sendBody);
		}

		/// <summary>
		/// HTTP/1.x send path. Proxy selection in PrepareConnection runs only for a new connection,
		/// so a kept-alive connection reuses its earlier route. Errors while sending are held until
		/// ReceiveResponse has run in the finally block, so a reply already sent by the server is
		/// still read before the error is rethrown.
		/// </summary>
		protected internal void p(string method, bool sendBody)
		{
			ckn[1].n = 0L;
			che = "";
			this.wwwAuthenticate = "";
			proxyAuthenticate = "";
			U.Clear();
			transferredHeaders.e();
			if (!UU()) {
				PrepareConnection(method);
			} else {
				this.qE("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + ot());
			}
			// The override replaces the verb only after PrepareConnection, so logs and auth state
			// up to here use the original method.
			if (methodOverride.Length > 0) {
				method = methodOverride;
			}
			if (usePlatformHTTPClient) {
				interrupted = false;
				SendPlatformRequest(method, sendBody);
			} else {
				if (!UU()) {
					((sW)this).h();
					this.J("Remote Host IP: " + this.mh(), "Info");
				}
				string headers = k(method);
				cif = bfv.s(headers);
				this.J("Sending Headers", "Info");
				if (logLevel >= 3) {
					headers = this.ht(headers);
					this.J(headers, "RequestHeaders");
				}
				Exception error = null;
				try {
					try {
						K(cif, 1);
						if (useChunkedEncoding) vc(true);
						long uploadSize = 0L;
						// The upload size stays 0 when sendBody is false or ShouldSendBody holds
						// the body back. A POST on a first NTLM leg therefore sends headers with
						// Content-Length 0 and no body.
						if (sendBody && this.ShouldSendBody()) {
							if (compressor.k()) {
								uploadSize = GetCompressedLength();
							} else {
								uploadSize = g() + postData.Length;
							}
						}
						// Chunked uploads with the Transfer-Encoding header are sent even when the
						// size is 0, because a stream's length need not be known.
						if (uploadSize > 0L || useChunkedEncoding && headers.Contains("Transfer-Encoding: chunked")) {
							d("Upload Size: " + uploadSize.ToString(), "Info");
							ckn[0].n = uploadSize;
							ckm = 0L;
							// Upload start and end events are skipped while a redirect is being
							// followed, unless alwaysFireStartTransfer is set.
							if (redirectLocation.Length == 0 || alwaysFireStartTransfer) {
								DS(0);
							}
							if (compressor.k()) {
								this.SendBody(GetCompressedBody(), "DeflateStream", true);
							} else {
								if (postData.Length != 0) {
									d("Preparing PostData", "Info");
									this.SendBody(new WPW(postData), "PostData", true);
								}
								if (base.cuS != null) {
									this.SendBody(base.cuS, "UploadStream", biv);
									// A stream that SendBody has closed is dropped, so a retry in
									// hF cannot send it again.
									if (biv) {
										base.cuS = null;
									}
								} else if (ckj != null && ckj.Length > 0) {
									try {
										this.SendBody((WbZ)(Stream)new WbC(new WPy(ckj)), "AttachedFile", true);
									} catch (IOException e) {
										throw new ru(e, 151, "Cannot open AttachedFile: " + ru.F(e));
									}
								}
							}
							if (useChunkedEncoding) {
								// The zero-size chunk ends a chunked body.
								j("0\r\n\r\n", 1);
								d("Sending Chunk: 0\r\n\r\n", "Info");
							}
							if (redirectLocation.Length == 0 || alwaysFireStartTransfer) {
								Dc(0);
							}
						} else {
							if (alwaysFireStartTransfer) {
								DS(0);
								Dc(0);
							}
						}
						d("Request Sent", "Info");
					} catch (Exception e) {
						error = e;
					}
				} finally {
					this.ReceiveResponse(error);
					vc(false);
				}
				if (error != null) {
					throw new ru(error);
				}
			}
		}

		/// <summary>
		/// HTTP/2 send path. After connecting, ALPN must report "h2" (or prior knowledge must apply
		/// to a plain connection). Otherwise it falls back to p() over HTTP/1.1 on secure
		/// connections, or throws 161. On success the headers and body go through http2Client, and
		/// the call waits for q to set v to 4 before CheckStatus.
		/// </summary>
		protected internal void C(string method, bool sendBody)
		{
			U.Clear();
			transferredHeaders.e();
			if (!UU()) {
				PrepareConnection(method);
			} else {
				this.qE("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + ot());
			}
			if (methodOverride.Length > 0) {
				method = methodOverride;
			}
			if (!UU()) {
				// Bit 4 of bgb is set only around the connect, and only when Xh.cdv is false; the
				// finally block clears it again.
				if (!Xh.cdv) bgb |= 4;
				try {
					((sW)this).h();
					this.J("Remote Host IP: " + this.mh(), "Info");
					if (keepAlive) http2Client.vv();
				} finally {
					bgb &= ~4;
				}
			}
			bool http2Supported = false;
			bool hasUpload;
			if (((tE)this).h().Length > 0) {
				d("Received ALPN: " + ((tE)this).h(), "Info");
				string[] protocols = rm.s(((tE)this).h(), ",");
				for (int i = 0; i < protocols.Length; i++) {
					if (protocols[i].Equals("h2")) {
						http2Supported = true;
						break;
					}
				}
			} else if (http2PriorKnowledge && !this.Cr()) {
				http2Supported = true;
			}
			if (!http2Supported) {
				if (!this.allowHTTPFallback) throw new ru(161, "Server does not support HTTP/2 and AllowHTTPFallback is False.");
				// Fallback requires a secure connection; a plaintext URL without h2 support throws
				// 161 instead of downgrading.
				if (this.Cr()) FireSSLStatus("Server does not support ALPN protocol h2. Falling back to HTTP/1.1"); else throw new ru(161, "Plaintext URLs are not supported over HTTP/2.");
				negotiatedHttpVersion = "1.1";
				p(method, sendBody);
			} else {
				R(false);
				this.vZ(rP.W);
				hasUpload = false;
				try {
					if (!http2Client.T()) http2Client.J();
					if (useChunkedEncoding) vc(true);
					long uploadSize = 0L;
					if (sendBody && this.ShouldSendBody()) {
						uploadSize = g() + postData.Length;
					}
					Wbm headers = this.BuildHttp2Headers(method);
					// The second argument is true when there is no upload, so the header frame
					// alone completes the request.
					http2Client.g(headers, uploadSize == 0L);
					hasUpload = uploadSize > 0L || useChunkedEncoding && base.cuS != null;
					if (hasUpload) {
						d("Upload Size: " + uploadSize.ToString(), "Info");
						ckn[0].n = uploadSize;
						ckm = 0L;
						if (redirectLocation.Length == 0 || alwaysFireStartTransfer) {
							DS(0);
						}
						if (postData.Length != 0) {
							d("Preparing PostData", "Info");
							SendHttp2Body(new WPW(postData), "PostData", true);
						}
						if (base.cuS != null) {
							SendHttp2Body(base.cuS, "UploadStream", biv);
							if (biv) {
								base.cuS = null;
							}
						} else if (ckj != null && ckj.Length > 0) {
							try {
								SendHttp2Body((WbZ)(Stream)new WbC(new WPy(ckj)), "AttachedFile", true);
							} catch (IOException e) {
								throw new ru(e, 151, "Cannot open AttachedFile: " + ru.F(e));
							}
						}
						// An empty final write with the last flag set closes the request side
						// after the body parts.
						http2Client.v(null, 0, 0, true);
					} else {
						if (alwaysFireStartTransfer) DS(0);
					}
					d("Request Sent", "Info");
					this.vW(true);
					while (UU() && v != 4) {
						a();
					}
				} catch (Exception e) {
					// Any failure while sending or waiting runs http2Client.s() before the
					// exception is rethrown as ru.
					http2Client.s();
					throw new ru(e);
				}
				try {
					http2Client.vK();
					if (!keepAlive) http2Client.vv();
					CheckStatus();
				} finally {
					// The upload end event fires even when CheckStatus throws, matching the start
					// event raised earlier.
					if ((hasUpload && redirectLocation.Length == 0) || alwaysFireStartTransfer) Dc(0);
				}
			}
		}

		/// <summary>
		/// Under version 3.0 the connected state comes from http3Client; otherwise from the
		/// inherited connection.
		/// </summary>
		public override bool UU()
		{
			if (httpVersion.Equals("3.0")) {
				return http3Client.A();
			} else {
				return base.UU();
			}
		}

		public override void UU(bool value)
		{
			if (httpVersion.Equals("3.0")) {
				http3Client.F(value);
			} else {
				base.UU(value);
			}
		}

		/// <summary>
		/// Relay that lets another object raise this component's SSL status event.
		/// </summary>
		public void hq(string message)
		{
			FireSSLStatus(message);
		}

		/// <summary>
		/// Relay for the server certificate event. Handlers decide acceptance through accept[0].
		/// </summary>
		public void O(byte[] certificate, string subject, string issuer, string status, bool[] accept)
		{
			FireSSLServerAuthentication(certificate, subject, issuer, status, accept);
		}

		/// <summary>
		/// HTTP/3 send path. Only secure URLs are allowed (166). http3Client builds the header list
		/// itself from scheme, method and path, and the request goes on a stream from
		/// http3Client.s(). The call then waits for q to set v to 4 before CheckStatus. V(method)
		/// still runs first for its side effects, and cif is replaced by the sent pairs.
		/// </summary>
		protected internal void I(string method, bool sendBody)
		{
			U.Clear();
			transferredHeaders.e();
			if (!UU()) {
				PrepareConnection(method);
			} else {
				this.qE("Already Connected. Sending Request: " + method + " (HTTP " + httpVersion + ") to " + ot());
			}
			if (methodOverride.Length > 0) {
				method = methodOverride;
			}
			if (!this.Cr()) throw new ru(166, "Plaintext URLs are not supported over HTTP/3.");
			if (!UU()) {
				http3Client.d();
				this.J("Remote Host IP: " + http3Client.E(), "Info");
			}
			bool hasUpload = false;
			long streamId = -1L;
			try {
				long uploadSize = 0L;
				if (sendBody && this.ShouldSendBody()) {
					uploadSize = g() + postData.Length;
				}
				Wbm headers = http3Client.n(urlScheme, method, absoluteURI ? url : urlPath);
				streamId = http3Client.s();
				cif = V(method);
				string sent = "";
				for (int i = 0; i < headers.Count; i += 2) {
					sent = sent + (string)headers[i] + ": " + (string)headers[i + 1] + "\r\n";
				}
				cif = bfv.s(sent);
				this.J("Sending Headers", "Info");
				if (logLevel >= 3) {
					sent = this.ht(sent);
					this.J(sent, "RequestHeaders");
				}
				hasUpload = uploadSize > 0L || useChunkedEncoding && base.cuS != null;
				// The last argument marks the header frame as final when no body follows.
				http3Client.F(streamId, headers, !hasUpload);
				if (hasUpload) {
					d("Upload Size: " + uploadSize.ToString(), "Info");
					ckn[0].n = uploadSize;
					ckm = 0L;
					if (redirectLocation.Length == 0 || alwaysFireStartTransfer) {
						DS(0);
					}
					if (postData.Length != 0) {
						d("Preparing PostData", "Info");
						http3Client.a(streamId, new WPW(postData), true);
					}
					if (base.cuS != null) {
						http3Client.a(streamId, base.cuS, biv);
						if (biv) {
							base.cuS = null;
						}
					} else if (ckj != null && ckj.Length > 0) {
						try {
							http3Client.a(streamId, (WbZ)(Stream)new WbC(new WPy(ckj)), true);
						} catch (IOException e) {
							throw new ru(e, 151, "Cannot open AttachedFile: " + ru.F(e));
						}
					}
				} else {
					if (alwaysFireStartTransfer) DS(0);
				}
				d("Request Sent", "Info");
				this.vW(true);
				while (UU() && v != 4) {
					a();
				}
			} catch (Exception e) {
				// A failure runs http3Client.L() before rethrowing.
				http3Client.L();
				throw new ru(e);
			}
			try {
				if (streamId >= 0L) http3Client.o(streamId);
				if (!keepAlive) http3Client.h();
				CheckStatus();
			} finally {
				if ((hasUpload && redirectLocation.Length == 0) || alwaysFireStartTransfer) Dc(0);
			}
		}

		/// <summary>
		/// Writes one body source to the connection. Each read is sent through o(). In chunked mode
		/// each piece is framed by a size line made by rm.bs(read) and then rP.i, and the buffer is
		/// chunkSize bytes (8192 otherwise). Any failure becomes error 151 naming the source, and
		/// the source is closed in finally when asked, ignoring IOException.
		/// </summary>
		private void SendBody(WbZ source, string name, bool closeSource)
		{
			try {
				try {
					int read = 0;
					byte[] buffer = null;
					if (useChunkedEncoding && chunkSize > 0) {
						buffer = new byte[chunkSize];
					} else {
						buffer = new byte[8192];
					}
					d("Sending Body", "Info");
					while ((read = source.c(buffer, 0, buffer.Length)) > 0) {
						if (useChunkedEncoding) {
							if (logLevel >= 3) {
								this.J(rm.bs(read) + "\r\n", "RequestBody");
							}
							j(rm.bs(read) + "\r\n", 1);
						}
						if (logLevel >= 3) {
							this.J(rm.s(buffer, 0, read), "RequestBody");
						}
						o(buffer, 0, read, 2);
						if (useChunkedEncoding) {
							if (logLevel >= 3) {
								this.J("\r\n", "RequestBody");
							}
							K(rP.i, 1);
						}
					}
				} catch (Exception e) {
					string message = "Cannot upload " + name + ": " + ru.F(e);
					throw new ru(e, 151, message);
				}
			} finally {
				if (closeSource) {
					try {
						source.US();
					} catch (IOException) {
					}
				}
			}
		}

		/// <summary>
		/// HTTP/2 version of SendBody. Pieces are sized by http2Client.L() and sent without the
		/// last flag; C sends the final empty frame afterwards.
		/// </summary>
		private void SendHttp2Body(WbZ source, string name, bool closeSource)
		{
			try {
				try {
					d("Sending Body", "Info");
					int read = 0;
					byte[] buffer = null;
					buffer = new byte[http2Client.L()];
					while ((read = source.c(buffer, 0, buffer.Length)) > 0) {
						if (logLevel >= 3) {
							this.J(rm.bm(rm.A(8, buffer, 0, read, true)), "RequestBody");
						}
						http2Client.v(buffer, 0, read, false);
					}
				} catch (Exception e) {
					string message = "Cannot upload " + name + ": " + ru.F(e);
					throw new ru(e, 151, message);
				}
			} finally {
				if (closeSource) {
					try {
						source.US();
					} catch (IOException) {
					}
				}
			}
		}

		/// <summary>
		/// Skips the first WbL token and returns the second; callers trim it and parse it as the
		/// status code. A tokenizing failure throws 163 with the line quoted.
		/// </summary>
		protected internal string hL(string statusLine)
		{
			try {
				WbL tokens = new WbL(statusLine);
				tokens.Y();
				return tokens.Y();
			} catch (Exception) {
				string message = "Http protocol error. Cannot parse status line";
				if (statusLine != null) {
					message = message + " \"" + statusLine + "\"";
				}
				message += ".";
				throw new ru(163, message);
			}
		}

		/// <summary>
		/// Returns the text after the code. For "HTTP/1.1 404 Not Found" the code "404" is at 9, so
		/// the text from 13 on, "Not Found", is returned. Any failure gives "".
		/// </summary>
		protected internal string hd(string statusLine)
		{
			try {
				WbL tokens = new WbL(statusLine);
				tokens.Y();
				string code = tokens.Y();
				return rm.p(statusLine, statusLine.IndexOf(code, StringComparison.Ordinal) + code.Length + 1);
			} catch (Exception) {
				return "";
			}
		}

		/// <summary>
		/// Hook applied to header and Authorization text before logging; the base version returns
		/// it unchanged.
		/// </summary>
		protected internal virtual string ht(string text)
		{
			return text;
		}

		/// <summary>
		/// Reads an HTTP/1.x reply. It loops over status lines until one is not informational, lets
		/// S move v through headers and body, and then checks that framed bodies arrived complete.
		/// sendError is rethrown only when no status line came back, so a server reply takes
		/// precedence over the send failure.
		/// </summary>
		private void ReceiveResponse(Exception sendError)
		{
			try {
				bib.fv(true);
				v = 0;
				A(true, 0L);
				while (UU() && v == 0) {
					d("Response Received", "Info");
					che = a(0, Y());
					try {
						string code = this.hL(che);
						string reason = hd(che);
						N(Wo(), int.Parse(code.Trim()), reason);
						d("Status Line: " + che, "Info");
					} catch (Exception) {
						// An unparseable status line switches to body mode so the rest of the
						// reply is drained into transferredData before 163 is thrown.
						v = 2;
						cga = 1;
						R(false);
						S(rm.bb(che + "\r\n", Y()), false);
						this.vZ(rP.W);
						this.vW(true);
						while (UU() && v == 2) a();
						throw new ru(163, "Http protocol error. Cannot parse response code in \"" + bkt + "\".");
					}
					che = bkt;
					transferredHeaders.e();
					U.Clear();
					v = 1;
					this.vW(true);
					// S resets v to 0 after a 1xx header block (except 101), which sends the outer
					// loop back for the next status line.
					while (UU() && v == 1) {
						a();
					}
				}
				// bfw holds an error recorded while receiving. It is raised only when sending
				// itself did not fail.
				if (sendError == null && bfw != null) throw bfw;
				while (UU()) {
					// HEAD replies stop at stage 2 because no body follows.
					if (v == 3 || action == 3 && v == 2) {
						break;
					}
					a();
				}
				// When the connection drops before stage 3, chunked bodies fail with 164 and
				// Content-Length bodies with bytes still owed fail with 165. Bodies of unknown
				// length (bodyMode 0) end normally on close.
				if (v != 3 && (action != 3 || v != 2)) {
					if (bodyMode == 3 || bodyMode == 2) {
						throw new ru(164, "Connection was closed before all chunked data was received. Chunked data is incomplete.");
					}
					if (bodyMode == 1 && bytesRemaining > 0L) {
						throw new ru(165, "Connection was closed before all data was received. Http response data is incomplete.");
					}
				}
				d("Transfer Complete", "Info");
				this.qE("Response: " + che + ", " + bytesTransferred.ToString() + " Bytes Transferred");
				if (sendError != null && rm.bp(che)) {
					throw new ru(sendError);
				}
				CheckStatus();
			} finally {
				this.vW(false);
				bib.fv(false);
				int code = -1;
				try {
					code = int.Parse(this.hL(che).Trim());
				} catch (Exception) {
				}
				// For 401 and 407 without a redirect, the end-of-download event fires in finally,
				// even if CheckStatus throws. The normal path raises it after the finally.
				if ((code == 401 || code == 407) && redirectLocation.Length == 0) {
					Dc(1);
				}
			}
			if (redirectLocation.Length == 0) {
				Dc(1);
			}
		}

		/// <summary>
		/// Turns the current status into exceptions. A challenge under auth scheme "none" (3)
		/// throws 160. A Range request without 206 throws 151. Any other non-2xx code except 101
		/// throws 151, or 157 for 407. hF catches these and decides on redirects and auth retries.
		/// </summary>
		private void CheckStatus()
		{
			string code = this.hL(che);
			if (this.wwwAuthenticate.Length > 0 && base.x == 3) {
				throw new ru(160, "Server requires authentication and AuthScheme was set to authNone.");
			}
			if (proxyAuthenticate.Length > 0 && cil.R() == 3) {
				throw new ru(160, "Server requires proxy authentication and proxy AuthScheme was set to authNone.");
			}
			if (range.Length > 0 && !code.Equals("206")) {
				string message = "HTTP protocol error. " + code + " " + hd(che);
				throw new ru(151, message);
			}
			if (!code.StartsWith("2", StringComparison.Ordinal) && !code.Equals("101")) {
				// For GET and HEAD, 304 and 305 are not redirects, so any captured Location is
				// dropped.
				if ((action == 1 || action == 3) && (code.Equals("304") || code.Equals("305"))) {
					redirectLocation = "";
				}
				string error;
				// 303, or 302 with getOn302Redirect, turns the follow-up into a GET. Post data and
				// the upload stream are dropped, and the stream is closed first when biv is set.
				if (code.Equals("303") || code.Equals("302") && getOn302Redirect) {
					action = 1;
					postData = rP.W;
					if (biv && base.cuS != null) {
						try {
							base.cuS.US();
						} catch (IOException) {
						}
					}
					base.cuS = null;
				}
				// The message uses the status line after its first space: "HTTP/1.1 500 Server
				// Error" gives "HTTP protocol error. 500 Server Error.".
				error = "HTTP protocol error. " + rm.p(che, che.IndexOf(' ') + 1) + ".";
				if (code.Equals("407")) throw new ru(157, "Proxy error: " + error);
				throw new ru(151, error);
			}
		}

		/// <summary>
		/// Parses Content-Length (radix 10) or chunk sizes (radix 16); "1a" in radix 16 gives 26.
		/// Negative values and parse failures both throw 151 with the text quoted.
		/// </summary>
		private long ParseNumber(string text, int radix)
		{
			string message;
			try {
				long value = radix != 10 ? Convert.ToInt64(text, radix) : long.Parse(text);
				if (value >= 0L) {
					return value;
				}
			} catch (Exception) {
			}
			message = "HTTP protocol error. Value " + text + " not valid.";
			throw new ru(151, message);
		}

		/// <summary>
		/// Any non-empty challenge sets authNeedsConnection. For NTLM and Negotiate the first token
		/// becomes the scheme (case kept) and the second the challenge data, so "Negotiate abc"
		/// yields "Negotiate" and "abc", and a bare "NTLM" yields empty data.
		/// </summary>
		private void ParseAuthChallenge(string challenge)
		{
			if (challenge.Length != 0) {
				authNeedsConnection = true;
				string lower = challenge.ToLower(CultureInfo.InvariantCulture);
				if (lower.StartsWith("ntlm", StringComparison.Ordinal) || lower.StartsWith("negotiate", StringComparison.Ordinal)) {
					WbL tokens = new WbL(challenge);
					authChallengeScheme = tokens.Y();
					if (tokens.T()) {
						authChallengeData = tokens.Y();
					} else {
						authChallengeData = "";
					}
				}
			}
		}

		/// <summary>
		/// Stores the raw header through u, then acts on it by lower-cased name prefix. It covers
		/// HTTP/2 and HTTP/3 :status, redirects, server and proxy challenges, content encoding,
		/// body framing, content type and cookies.
		/// </summary>
		private void ProcessHeader(string name, string value)
		{
			this.u(name, value);
			name = name.ToLower(CultureInfo.InvariantCulture);
			// HTTP/2 and HTTP/3 carry the status as a header, so the status line is rebuilt from
			// the code and Os.J's text.
			if (name.Equals(":status")) {
				int code = int.Parse(value.Trim());
				string reason = Os.J(code);
				che = "HTTP/" + Wo() + " " + value + " " + reason;
				N(Wo(), code, reason);
			} else if (name.StartsWith("location", StringComparison.Ordinal) && followRedirects != 0) {
				try {
					if (this.hL(che).StartsWith("3", StringComparison.Ordinal)) {
						redirectLocation = value;
					}
				} catch (ru) {
				}
			} else if (name.StartsWith("www-authenticate", StringComparison.Ordinal)) {
				// A challenge is kept only if it fits the configured scheme: 0 Basic, 1 Digest
				// (given to digestAuth), 4 NTLM, 5 Negotiate, with 7 accepting any. Under 7, each
				// matching header overwrites the last, so "Negotiate" followed by "NTLM" leaves
				// "NTLM".
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if ((base.x == 7 || base.x == 0) && lower.IndexOf("basic", StringComparison.Ordinal) > -1) {
					this.wwwAuthenticate = value;
					ParseAuthChallenge(this.wwwAuthenticate);
				} else if ((base.x == 7 || base.x == 1) && lower.IndexOf("digest", StringComparison.Ordinal) > -1) {
					this.wwwAuthenticate = value;
					digestAuth.u(this.wwwAuthenticate);
				} else if ((base.x == 7 || base.x == 4) && lower.IndexOf("ntlm", StringComparison.Ordinal) > -1) {
					this.wwwAuthenticate = value;
					ParseAuthChallenge(this.wwwAuthenticate);
				} else if ((base.x == 7 || base.x == 5) && lower.IndexOf("negotiate", StringComparison.Ordinal) > -1) {
					this.wwwAuthenticate = value;
					ParseAuthChallenge(this.wwwAuthenticate);
				} else if (allowNTLMFallback && base.x == 5 && rm.bp(this.wwwAuthenticate) && lower.IndexOf("ntlm", StringComparison.Ordinal) > -1) {
					this.wwwAuthenticate = value;
					if (authorization.ToLower(CultureInfo.InvariantCulture).StartsWith("negotiate", StringComparison.Ordinal)) authorization = "";
					ParseAuthChallenge(this.wwwAuthenticate);
				}
			} else if (name.StartsWith("proxy-authenticate", StringComparison.Ordinal)) {
				// Proxy challenges follow the proxy scheme: 0 Basic, 1 Digest, 4 either NTLM or
				// Negotiate, with 6 accepting any.
				int proxyScheme = cil.R();
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if ((proxyScheme == 6 || proxyScheme == 0) && lower.IndexOf("basic", StringComparison.Ordinal) > -1) {
					proxyAuthenticate = value;
					ParseAuthChallenge(proxyAuthenticate);
				} else if ((proxyScheme == 6 || proxyScheme == 1) && lower.IndexOf("digest", StringComparison.Ordinal) > -1) {
					proxyAuthenticate = value;
					proxyDigestAuth.u(proxyAuthenticate);
				} else if ((proxyScheme == 6 || proxyScheme == 4) && (lower.IndexOf("ntlm", StringComparison.Ordinal) > -1 || lower.IndexOf("negotiate", StringComparison.Ordinal) > -1)) {
					proxyAuthenticate = value;
					ParseAuthChallenge(proxyAuthenticate);
				}
			} else if (allowHTTPCompression && name.StartsWith("content-encoding", StringComparison.Ordinal)) {
				string lower = value.ToLower(CultureInfo.InvariantCulture);
				if (lower.IndexOf("gzip", StringComparison.Ordinal) > -1) {
					compressor.F("gzip");
				} else if (lower.IndexOf("deflate", StringComparison.Ordinal) > -1) {
					compressor.F("deflate");
				}
			} else if (name.StartsWith("content-length", StringComparison.Ordinal) && bodyMode == 0) {
				try {
					bytesRemaining = ParseNumber(value.Trim(), 10);
					ckn[1].n = bytesRemaining;
					bodyMode = 1;
				} catch (ru e) {
					m(e);
					try {
						UU(false);
					} catch (ru) {
					}
					((rP)this).Q(e);
				}
			} else if (name.StartsWith("transfer-encoding", StringComparison.Ordinal)) {
				if (rm.w(value.Trim(), "chunked")) bodyMode = 2;
			} else if (name.StartsWith("content-type", StringComparison.Ordinal)) {
				// Parameters are cut at the first ';', so "text/html; charset=utf-8" is stored as
				// "text/html".
				int semicolon = value.IndexOf(";", StringComparison.Ordinal);
				if (semicolon == -1) {
					semicolon = value.Length;
				}
				returnedContentType = rm.h(value, 0, semicolon);
			} else if (name.StartsWith("set-cookie", StringComparison.Ordinal)) {
				OP cookie = OP.g(value);
				if (cookie != null) {
					qw(cookie);
				}
			}
		}

		/// <summary>
		/// Receives HTTP/1.x data from the connection, either one line (lineMode) or a block. While
		/// v is 1 it handles headers and chooses the body strategy; while v is 2 it walks the
		/// chunked or length-counted body, decompresses it and delivers it. When HTTP/2 was
		/// negotiated, the raw bytes go to http2Client instead.
		/// </summary>
		public override void S(byte[] data, bool lineMode)
		{
			// When bh is set, only bkw bytes of the array count; otherwise the whole array does.
			int length = this.bh ? bkw : data.Length;
			if (httpVersion.Equals("2.0") && negotiatedHttpVersion.Equals("2.0")) {
				http2Client.L(data, length, lineMode);
			} else {
				switch (v) {
				case 1:
					if (length > 0) {
						transferredHeaders.C(data, 0, length).s(rP.i);
						string line = rm.g(data, 0, length);
						string name = th.F(line);
						string value = th.h(line);
						this.J(line, "ResponseHeaders");
						ProcessHeader(name, value);
					} else {
						int code;
						try {
							// An empty status or a 1xx other than 101 resets to stage 0, so
							// ReceiveResponse reads the next status line.
							if (che.Length == 0 || this.hL(che).StartsWith("1", StringComparison.Ordinal) && !this.hL(che).StartsWith("101", StringComparison.Ordinal)) {
								bodyMode = 0;
								v = 0;
								this.vW(false);
								return;
							}
						} catch (ru e) {
							m(e);
						}
						code = int.Parse(this.hL(che).Trim());
						authChallengeReceived = (code == 401 || code == 407) && !fireTransferForProxyAuthErrors;
						// Content-Length 0, 204, 304 and 101 have no body, so the reply is
						// complete here.
						bool noBody = (bodyMode == 1 && bytesRemaining == 0L) || code == 204 || code == 304 || code == 101;
						if (noBody) {
							if (bodyMode == 1 && bytesRemaining == 0L && alwaysFireStartTransfer) DS(1);
							v = 3;
							A(true, 0L);
							return;
						}
						v = 2;
						if (redirectLocation.Length == 0) {
							bool toFile = this.i();
							// Only 200, 201 and 206, or any code when a Range was requested, are
							// written through G. Other replies, such as error pages, go to
							// transferredData.
							bool discard = code != 200 && code != 201 && code != 206 && range.Length == 0;
							if (discard) {
								toFile = false;
							}
							if (toFile) {
								cga = 2;
								if (base.m.Length != 0) {
									try {
										p(GetAppendOffset());
									} catch (ru e) {
										((rP)this).Q(e);
										m(e);
									}
								}
							} else {
								cga = 1;
							}
							DS(1);
						}
						// A Content-Length body shorter than mD() is read as exactly
						// bytesRemaining bytes, so nothing after it is taken as body. Chunked
						// bodies stay in line mode for the size line.
						if (bodyMode != 2) {
							if (bodyMode == 1 && bytesRemaining < this.mD()) {
								A(false, bytesRemaining);
							} else {
								A(false, this.mD());
							}
						}
					}
					return;
				case 2:
					break;
				default:
					return;
				}
				// Chunk-size line. Extensions after ';' are dropped before parsing, so "1A;x=y"
				// gives 26 bytes in mode 3. Size 0 moves to trailer mode 4. A bad size closes the
				// connection, and an empty line raises 164.
				if (bodyMode == 2 && lineMode) {
					if (length > 0) {
						try {
							string sizeLine = rm.g(data, 0, length).Trim();
							if (logLevel >= 3) {
								this.J(sizeLine, "ResponseBody");
							}
							int semicolon = sizeLine.IndexOf(";", StringComparison.Ordinal);
							if (semicolon > 0) {
								sizeLine = rm.h(sizeLine, 0, semicolon);
							}
							bytesRemaining = ParseNumber(sizeLine, 16);
							if (bytesRemaining == 0L) {
								bodyMode = 4;
							} else {
								bodyMode = 3;
								A(false, bytesRemaining);
							}
						} catch (ru e) {
							try {
								this.i(false, false);
							} catch (ru) {
							}
							((rP)this).Q(e);
						}
					} else {
						ru error = new ru(164, "Illegal or missing hexadecimal sequence in chunked-encoding.");
						f(error.u(), error.F());
						((rP)this).Q(error);
					}
				} else if (bodyMode == 4) {
					// Trailer lines are stored and passed to u unless a redirect is pending; the
					// blank line ends the reply.
					if (length > 0) {
						transferredHeaders.C(data, 0, length).s(rP.i);
						string line = rm.g(data, 0, length);
						string name = th.F(line);
						string value = th.h(line);
						this.J("Header: " + line, "ResponseHeaders");
						if (redirectLocation.Length == 0) {
							this.u(name, value);
						}
					} else {
						v = 3;
					}
				} else if (bodyMode == 5) {
					// The two bytes after a chunk may arrive singly. With 2 expected and one byte
					// received, bytesRemaining falls to 1 and the byte goes to index 0; the next
					// byte goes to index 1.
					bytesRemaining -= (int)Math.Min((long)length, bytesRemaining);
					if (length == 1) {
						chunkTerminator[1 - (int)bytesRemaining] = data[0];
					}
					if (length > 1) {
						chunkTerminator[0] = data[0];
						chunkTerminator[1] = data[1];
					}
					AdvanceChunkState();
				} else {
					if (redirectLocation.Length == 0) {
						int count = length;
						// For Content-Length and chunk bodies, no more than bytesRemaining bytes
						// are taken as data.
						if (bodyMode == 3 || bodyMode == 1) {
							count = (int)Math.Min((long)count, bytesRemaining);
							bytesRemaining -= count;
						}
						int consumed = count;
						if (compressor.F() != null) {
							// When decompression produces no output yet, only the framing state
							// advances and nothing is delivered.
							if (!compressor.F(data, 0, length)) {
								AdvanceChunkState();
								return;
							}
							data = compressor.x();
							length = compressor.g();
							if (!this.bh && data.Length != length) {
								data = compressor.C();
							}
						}
						// Progress counts the wire bytes consumed; bytesReceivedTotal counts what
						// decompression produced.
						bytesTransferred += consumed;
						bytesReceivedTotal += data.Length;
						if (logLevel >= 3) {
							this.J(rm.bn(data, length), "ResponseBody");
						}
						if (cga == 1) {
							count = length;
							if (transferredDataLimit > 0L) {
								count = Math.Min(count, (int)(transferredDataLimit - transferredData.F()));
							}
							if (count > 0) {
								transferredData.C(data, 0, count);
							}
							if (this.bh) lastReceivedLength = length;
							// Progress events are skipped for suppressed 401 and 407 bodies and
							// for empty pieces.
							if (!authChallengeReceived && length > 0) O(1, bytesTransferred, data);
						} else if (cga == 2) {
							try {
								G(data, 0, length, rP.W);
								if (!authChallengeReceived && length > 0) O(1, bytesTransferred, rP.W);
							} catch (ru e) {
								cga = 0;
								((rP)this).Q(e);
								m(e);
							}
						}
					} else {
						// During a redirect the body is counted and logged but never stored.
						if (bodyMode == 3 || bodyMode == 1) {
							bytesRemaining -= (int)Math.Min((long)length, bytesRemaining);
						}
						bytesTransferred += length;
						bytesReceivedTotal += length;
						if (logLevel >= 3) {
							this.J(rm.bn(data, length), "ResponseBody");
						}
					}
					AdvanceChunkState();
				}
			}
		}

		/// <summary>
		/// Receives HTTP/2 and HTTP/3 events by kind. 0 is a header given as a [name, value] list,
		/// 1 is the end of headers (body strategy chosen as in S, with only 200 and 206 written
		/// through G unless a Range was set), 2 is body bytes, and 3 ends the stream by setting v
		/// to 4, which releases the wait loops in C and I.
		/// </summary>
		public void q(int kind, object data)
		{
			if (kind == 0) {
				string name = (string)((Wbm)data)[0];
				string value = (string)((Wbm)data)[1];
				byte[] line = rm.bg(name + ":" + value);
				transferredHeaders.g(line).s(rP.i);
				if (logLevel >= 3) {
					this.J(rm.bm(line), "ResponseHeaders");
				}
				ProcessHeader(name, value);
			} else if (kind == 1) {
				d("Response: " + che, "Info");
				int code = int.Parse(this.hL(che).Trim());
				authChallengeReceived = (code == 401 || code == 407) && !fireTransferForProxyAuthErrors;
				bool noBody = (bodyMode == 1 && bytesRemaining == 0L) || code == 204 || code == 304 || code == 101;
				if (noBody) {
					if (bodyMode == 1 && bytesRemaining == 0L && alwaysFireStartTransfer) DS(1);
					v = 3;
				}
				if (redirectLocation.Length == 0) {
					bool toFile = this.i();
					bool discard = code != 200 && code != 206 && range.Length == 0;
					if (discard) {
						toFile = false;
					}
					if (toFile) {
						cga = 2;
						if (base.m.Length != 0) {
							try {
								p(GetAppendOffset());
							} catch (ru e) {
								((rP)this).Q(e);
								m(e);
							}
						}
					} else {
						cga = 1;
					}
					DS(1);
				}
			} else if (kind == 2) {
				byte[] body = (byte[])data;
				if (redirectLocation.Length == 0) {
					int received = body.Length;
					int count = body.Length;
					if (compressor.F() != null) {
						compressor.F(body, 0, body.Length);
						body = compressor.x();
						count = compressor.g();
						if (!this.bh && body.Length != count) {
							body = compressor.C();
						}
					}
					if (logLevel >= 3) {
						this.J(rm.bn(body, count), "ResponseBody");
					}
					bytesTransferred += received;
					// With decompression active and output present, the total counts decompressed
					// bytes; otherwise it counts what arrived.
					bytesReceivedTotal += (compressor.F() != null && count > 0) ? count : received;
					if (cga == 1) {
						int stored = count;
						if (transferredDataLimit > 0L) {
							stored = Math.Min(stored, (int)(transferredDataLimit - transferredData.F()));
						}
						if (stored > 0) {
							transferredData.C(body, 0, stored);
						}
						if (this.bh) lastReceivedLength = count;
						if (!authChallengeReceived && count > 0) O(1, bytesTransferred, body);
					} else if (cga == 2) {
						try {
							G(body, 0, count, rP.W);
							if (!authChallengeReceived && count > 0) O(1, bytesTransferred, rP.W);
						} catch (ru e) {
							cga = 0;
							((rP)this).Q(e);
							m(e);
						}
					}
				} else {
					bytesTransferred += body.Length;
					bytesReceivedTotal += body.Length;
				}
			} else if (kind == 3) {
				v = 4;
				d("Response Received", "Info");
				this.qE("Response:" + che + ", " + this.Wy().Length.ToString() + " Bytes Transferred");
				Dc(1);
			}
		}

		/// <summary>
		/// Runs after body bytes are consumed. A finished chunk switches to mode 5 and reads
		/// exactly 2 bytes, and a finished Content-Length body ends the reply. When fewer bytes
		/// remain than mD(), the next read shrinks to that size; with 100 bytes left and an mD() of
		/// 16384, A(false, 100) is called.
		/// </summary>
		private void AdvanceChunkState()
		{
			switch (bodyMode) {
			case 3:
				if (bytesRemaining == 0L) {
					bodyMode = 5;
					bytesRemaining = 2L;
					chunkTerminator = new byte[2];
					A(false, 2L);
				} else if (bytesRemaining < this.mD()) {
					A(false, bytesRemaining);
				}
				break;
			case 1:
				if (bytesRemaining == 0L) {
					v = 3;
					A(true, 0L);
				} else if (bytesRemaining < this.mD()) {
					A(false, bytesRemaining);
				}
				break;
			case 5:
				if (bytesRemaining == 0L) {
					// The bytes after a chunk must equal rP.i; otherwise 164 is raised and
					// recorded. Either way the next line is read as a chunk size.
					if (!rX.r(chunkTerminator, rP.i)) {
						ru error = new ru(164, "Malformed encoding found in chunked-encoding.");
						f(error.u(), error.F());
						((rP)this).Q(error);
					}
					bodyMode = 2;
					A(true, 0L);
				} else if (bytesRemaining < this.mD()) {
					A(false, bytesRemaining);
				}
				break;
			}
		}

		/// <summary>
		/// Switches between line and block reading. Receiving is paused with vW(false) while R, vZ
		/// and bib.ft(size) change the mode, then the earlier me() state is restored.
		/// </summary>
		protected internal void A(bool lineMode, long size)
		{
			bool wasReceiving = me();
			this.vW(false);
			R(lineMode);
			this.vZ(lineMode ? rP.i : rP.W);
			bib.ft((int)size);
			this.vW(wasReceiving);
		}

		/// <summary>
		/// Default reset hook; SetupProxy and the reset action (4) in hF call it.
		/// </summary>
		protected internal virtual void M()
		{
			ResetRequestState();
		}

		/// <summary>
		/// With append set, the body starts at file.p() when Wbr's F() is true for the local file
		/// base.m. Without append, or when the check throws, it starts at 0.
		/// </summary>
		private long GetAppendOffset()
		{
			if (append) {
				try {
					Wbr file = new Wbr(base.m);
					return file.F() ? file.p() : 0L;
				} catch (Exception) {
					return 0L;
				}
			} else return 0L;
		}

		/// <summary>
		/// Clears everything tied to one request: headers, body sources, auth state, proxy
		/// credentials and cookies. With preserveConnection set, the URL scheme, server and port
		/// and the open HTTP/2 and HTTP/3 sessions are kept. User and password survive only when
		/// kerberos.bt() and preAuthenticate are both true.
		/// </summary>
		private void ResetRequestState()
		{
			if (!preserveConnection) {
				urlPort = defaultPort;
				urlScheme = cib;
				urlServer = "";
			}
			postData = rP.W;
			lastMethod = "";
			range = "";
			redirectLocation = "";
			methodOverride = "";
			base.m = "";
			ckj = "";
			che = "";
			otherHeaders = "";
			pragma = "";
			referer = "";
			ifModifiedSince = "";
			from = "";
			accept = "";
			returnedContentType = "";
			contentType = "";
			urlPath = "";
			url = "";
			digestAuth.F();
			proxyDigestAuth.F();
			authNeedsConnection = base.x == 4 || base.x == 5;
			proxyAuthenticate = "";
			wwwAuthenticate = "";
			authChallengeData = "";
			authAttempts = 0;
			cil.d("");
			cil.p("");
			cil.K = "";
			if (!(kerberos != null && kerberos.bt()) || !preAuthenticate) {
				password = "";
				user = "";
			}
			authorization = "";
			cookies.Clear();
			U.Clear();
			if (!preserveConnection) {
				http2Client.s();
				if (http3Client != null) http3Client.L();
			}
			compressor.o();
		}

		/// <summary>
		/// Compresses the post data together with the upload stream (or attached file) once, and
		/// caches the result in compressor.u(). The source is closed per biv. A failure raises
		/// event 305 and returns null, and callers then see length 0.
		/// </summary>
		private WbZ GetCompressedBody()
		{
			if (compressor.u() == null) {
				try {
					WbZ source = base.cuS;
					bool closeSource = biv;
					if (source == null && !rm.bp(ckj)) {
						source = (WbZ)(Stream)new WbC(new WPy(ckj));
						closeSource = true;
					}
					try {
						compressor.L(postData, source);
					} finally {
						if (closeSource) {
							try {
								source.US();
							} catch (Exception) {
							}
						}
					}
				} catch (Exception e) {
					f(305, "Faield to compress the post data: " + ru.F(e));
					return null;
				}
			}
			return compressor.u();
		}

		/// <summary>
		/// Length of the cached compressed body for Content-Length; 0 when compression failed or
		/// threw.
		/// </summary>
		private int GetCompressedLength()
		{
			try {
				WbZ compressed = GetCompressedBody();
				return compressed == null ? 0 : compressed.Ut();
			} catch (Exception) {
				return 0;
			}
		}

		public virtual int oy()
		{
			return action;
		}

		/// <summary>
		/// Clears per-attempt counters and the request recorder before each pass of hF.
		/// </summary>
		internal override void r()
		{
			base.r();
			bytesRemaining = 0L;
			bytesTransferred = 0L;
			bytesReceivedTotal = 0L;
			bodyMode = 0;
			cga = 0;
			if (cig != null) {
				cig.o();
			}
		}

		/// <summary>
		/// Returns true when a new URL was set and hF should send again. With mode 2 the Location
		/// is parsed with the current URL parts as defaults, so a relative path keeps the current
		/// scheme. When no redirects are left, error 310 is recorded. The l event can veto the
		/// target.
		/// </summary>
		private bool HandleRedirect(int redirectsLeft)
		{
			if (redirectLocation.Length != 0) {
				bool follow = false;
				switch (followRedirects) {
				case 1:
					follow = true;
					break;
				case 2: {
					string[] scheme = new string[] { urlScheme };
					string[] server = new string[] { urlServer };
					int[] port = new int[] { urlPort };
					string[] path = new string[] { urlPath };
					string[] userName = new string[] { user };
					string[] userPassword = new string[] { password };
					ParseUrl(redirectLocation, scheme, server, path, userName, userPassword, port, true);
					follow = rm.w(urlScheme, scheme[0]);
					break;
				}
				default:
					follow = false;
					break;
				}
				if (follow) {
					if (redirectsLeft > 0) {
						bool[] allowed = new bool[] { true };
						l(redirectLocation, allowed);
						if (allowed[0]) {
							((rP)this).Q(null);
							SetUrl(redirectLocation, true);
							a();
						}
						return allowed[0];
					}
					((rP)this).Q(null);
					((rP)this).Q(new ru(310, "There were too many redirects."));
					return false;
				}
			} else {
				string code = "";
				try {
					code = this.hL(che);
				} catch (Exception) {
				}
				// A 3xx (other than 304 and 305) without Location, for GET, HEAD or POST with
				// following on, becomes error 151.
				if (followRedirects != 0 && (action == 1 || action == 3 || action == 2) && (code.StartsWith("3", StringComparison.Ordinal) && !code.Equals("304")) && !code.Equals("305")) {
					((rP)this).Q(null);
					((rP)this).Q(new ru(151, "HTTP protocol error. Expected header 'redirectlocation' was not found."));
				}
			}
			return false;
		}

		/// <summary>
		/// Returns true when another authentication round is due. Digest retries once, while
		/// authAttempts is 0. NTLM and Negotiate retry while no Authorization exists yet or the
		/// server sent challenge data. For proxies, Proxy-Connection: close forces the connection
		/// to close; for servers, closeConnection[0] is set false so the handshake stays on one
		/// connection.
		/// </summary>
		private bool HandleAuthRetry(bool[] closeConnection)
		{
			bool retry = false;
			if (this.wwwAuthenticate.Length != 0 || proxyAuthenticate.Length != 0) {
				bool isProxy = this.wwwAuthenticate.Length == 0;
				string challenge = isProxy ? proxyAuthenticate.ToLower(CultureInfo.InvariantCulture) : this.wwwAuthenticate.ToLower(CultureInfo.InvariantCulture);
				int scheme = isProxy ? cil.R() : base.x;
				switch (scheme) {
				case 0:
				case 2:
				case 6:
					break;
				case 1:
					if (challenge.StartsWith("digest", StringComparison.Ordinal)) {
						if (authAttempts == 0) {
							((rP)this).Q(null);
							retry = true;
						}
					}
					break;
				case 4:
				case 5:
					if (challenge.StartsWith("ntlm", StringComparison.Ordinal) || challenge.StartsWith("negotiate", StringComparison.Ordinal)) {
						if (isProxy) {
							if (cil.K.Length == 0 || authChallengeData.Length != 0) {
								((rP)this).Q(null);
								retry = true;
							}
							tK header = th.o(U, "Proxy-Connection");
							closeConnection[0] = header != null && rm.w(header.F(), "close");
						} else if (authorization.Length == 0 || authChallengeData.Length != 0) {
							((rP)this).Q(null);
							retry = true;
							closeConnection[0] = false;
						}
					}
					break;
				case 7:
					break;
				}
			}
			return retry;
		}

		/// <summary>
		/// authAttempts is reset after every action, even a failed one, so the next action starts a
		/// fresh handshake.
		/// </summary>
		public virtual void hp(int requestAction)
		{
			try {
				this.hF(requestAction);
			} finally {
				authAttempts = 0;
			}
		}

		/// <summary>
		/// Runs one action until it settles. Each pass clears response state, computes credentials,
		/// sends, then looks at the recorded error: 151, 157 and 32000 may trigger a redirect or an
		/// auth retry. An NTLM POST typically takes three passes: no Authorization, then an
		/// empty-challenge token, then the token built from the server's data, with the body.
		/// </summary>
		public void hF(int requestAction)
		{
			if (requestAction == 0) {
				m();
			} else {
				if (action != 0) {
					throw new ru(143, "Busy performing other action.");
				}
				d("URL: " + ot(), "Info");
				this.J("UseFIPSComplaintAPI: " + rP.bfr.ToString(), "Info");
				action = requestAction;
				int redirectsLeft = maxRedirectAttempts;
				bool closeConnection = false;
				try {
					while (true) {
						r();
						U.Clear();
						compressor.o();
						che = "";
						redirectLocation = "";
						returnedContentType = "";
						v = 0;
						transferredHeaders.e();
						Wd();
						bool keepConnection;
						bool[] mustClose;
						bool retry, authRetry;
						try {
							if (action != 4) {
								ComputeAuthorization(true);
								ComputeProxyAuthorization();
							}
							// A challenge with no credentials to answer it records 160 instead of
							// sending a request that would fail again.
							if (action != 4 && this.wwwAuthenticate.Length > 0 && authorization.Length == 0) {
								string message = "Server requires authentication but valid authorization credentials could not be found.";
								((rP)this).Q(new ru(160, message));
							} else if (action != 4 && proxyAuthenticate.Length > 0 && cil.K.Length == 0) {
								string message = "Server requires proxy authentication but valid proxy authorization credentials could not be found.";
								((rP)this).Q(new ru(160, message));
							} else {
								switch (action) {
								case 1:
									this.n("GET", false);
									break;
								case 2:
									this.n("POST", true);
									break;
								case 5:
									this.n("PUT", true);
									break;
								case 3:
									this.n("HEAD", false);
									break;
								case 6:
									this.n("DELETE", false);
									break;
								case 4:
									M();
									return;
								}
							}
						} catch (ru e) {
							((rP)this).Q(new ru((Exception)e));
						}
						if (retryErrorCodes.Length > 0 && retryErrorCodes.Contains(this.hL(che)) && this.allowHTTPFallback && oU() == 5) {
							if (authorization.ToLower(CultureInfo.InvariantCulture).StartsWith("negotiate", StringComparison.Ordinal)) authorization = "";
							this.wwwAuthenticate = "NTLM";
						}
						// The connection is kept only when keepAlive is on and the server did not
						// answer "Connection: close". An auth retry also keeps it for the next
						// leg.
						keepConnection = keepAlive;
						if (keepConnection) {
							tK header = th.o(U, "Connection");
							keepConnection = header == null || !rm.w(header.F(), "close");
						}
						mustClose = new bool[] { !keepConnection };
						retry = false;
						authRetry = false;
						if (bfw != null) {
							switch (bfw.u()) {
							case 151:
							case 157:
							case 32000:
								if (HandleRedirect(redirectsLeft)) {
									redirectsLeft--;
									authAttempts = 0;
									retry = true;
								} else if (this.HandleAuthRetry(mustClose)) {
									authAttempts++;
									retry = true;
									authRetry = true;
								}
								break;
							case 201:
								mustClose[0] = true;
								break;
							}
						}
						closeConnection = !(keepConnection || mustClose[0] || authRetry);
						if (mustClose[0]) {
							this.i(false, false);
							closeConnection = true;
						}
						if (closeConnection) {
							// Closing waits by pumping until both the connection and base.q.k()
							// report done.
							while (UU() || base.q != null && base.q.k()) {
								a();
							}
						}
						if (!retry) {
							break;
						}
					}
				} finally {
					// On every exit the action is released, challenges and the redirect target are
					// cleared and compression state is reset.
					if (closeConnection) {
						((tE)this).w();
					}
					action = 0;
					I();
					redirectLocation = "";
					this.wwwAuthenticate = "";
					proxyAuthenticate = "";
					compressor.o();
					w();
				}
				this.EE();
			}
		}

		public virtual string ot()
		{
			return url;
		}

		public virtual void hO(string value)
		{
			SetUrl(value, false);
		}

		/// <summary>
		/// Applies a new URL. Empty input restores defaults. A redirect may not repeat the current
		/// URL unless allowIdenticalRedirectURL is set, and it uses the current parts as defaults.
		/// Changing scheme, server or port drops the connection. Host or port changes clear
		/// challenges and, outside redirects, non-kept cookies.
		/// </summary>
		private void SetUrl(string newUrl, bool redirect)
		{
			int[] port = new int[1];
			string[] scheme = new string[] { "" };
			string[] server = new string[] { "" };
			string[] path = new string[] { "" };
			string[] userName = new string[] { "" };
			string[] userPassword = new string[] { "" };
			string oldServer = urlServer;
			int oldPort = urlPort;
			if (newUrl.Length == 0) {
				url = "";
				urlScheme = cib;
				urlServer = "";
				urlPort = defaultPort;
				urlPath = "";
				user = "";
				password = "";
			} else {
				bool reconnect;
				if (redirect) {
					if (!allowIdenticalRedirectURL && newUrl.Equals(url)) {
						this.i(false, false);
						string message = "Attempting to redirect to identical URL.  Aborting connection.";
						throw new ru(151, message);
					}
					scheme[0] = urlScheme;
					server[0] = urlServer;
					port[0] = urlPort;
					path[0] = urlPath;
				} else {
					string upper = newUrl.ToUpper(CultureInfo.InvariantCulture);
					if (upper.StartsWith(ex + ":", StringComparison.Ordinal)) {
						defaultPort = 80;
					} else if (upper.StartsWith(ev + ":", StringComparison.Ordinal)) {
						defaultPort = 443;
					}
					port[0] = defaultPort;
					scheme[0] = cib;
				}
				url = newUrl;
				ParseUrl(newUrl, scheme, server, path, userName, userPassword, port, redirect);
				urlPath = path[0];
				reconnect = false;
				if (!(rm.w(urlScheme, scheme[0]) && rm.w(urlServer, server[0])) || urlPort != port[0]) {
					this.i(false, false);
					reconnect = true;
				}
				if (scheme[0].Length > 0) {
					urlScheme = scheme[0];
				}
				if (server[0].Length > 0) {
					this.SetServer(server[0]);
				}
				if (port[0] != 0) {
					urlPort = port[0];
				}
				if (reconnect || !reuseDigest) digestAuth.F();
				proxyDigestAuth.F();
				urlScheme = scheme[0];
				this.SetServer(server[0]);
				urlPort = port[0];
				// Credentials come from the URL when it carries a user name or password. Under
				// followRedirects other than 1, a redirect always replaces them, possibly with
				// empty values.
				if (!((!redirect || followRedirects == 1) && userName[0].Length <= 0) || userPassword[0].Length > 0) {
					user = userName[0];
					password = userPassword[0];
				}
				if (!redirect) {
					if (urlPort != oldPort || !rm.w(urlServer, oldServer)) {
						this.C();
					}
				}
				if (urlPort != oldPort || !rm.w(urlServer, oldServer)) {
					proxyAuthenticate = "";
					this.wwwAuthenticate = "";
					authChallengeData = "";
				}
				// Authorization is recomputed without logging, so on() and the next action see
				// values for the new target.
				ComputeAuthorization(false);
				authAttempts = 0;
			}
		}

		/// <summary>
		/// Splits the URL through rm.f with default ports 80 and 443, then puts any query back onto
		/// the path after '?'.
		/// </summary>
		private void ParseUrl(string newUrl, string[] scheme, string[] server, string[] path, string[] userName, string[] userPassword, int[] port, bool redirect)
		{
			bool[] parseFlag = new bool[1];
			string[] query = new string[] { "" };
			rm.f(newUrl, scheme, server, path, query, userName, userPassword, port, parseFlag, redirect, encodeQueryString, encodeRedirectLocation, encodeURL, ex, 80, ev, 443, ((rP)this).Z(), urlCodec);
			if (parseFlag[0]) {
				((tE)this).p(true);
			}
			if (query[0].Length > 0) {
				path[0] = path[0] + "?" + query[0];
			}
		}

		public string of()
		{
			return urlServer;
		}

		private void SetServer(string server)
		{
			// With useIDNs set, the server name is converted by rm.k unless rm.bR accepts it as
			// given.
			if (useIDNs && !rm.bR(server)) {
				urlServer = rm.k(server);
			} else {
				urlServer = server;
			}
		}

		public int od()
		{
			return urlPort;
		}

		public string oS()
		{
			return urlPath;
		}

		public tC oJ()
		{
			return cil;
		}

		public void hm(tC proxy)
		{
			cil = proxy;
		}

		public byte[] oh()
		{
			return postData;
		}

		public void hw(byte[] data)
		{
			postData = rm.A(data);
		}

		public virtual string oC()
		{
			return contentType;
		}

		public virtual void ha(string value)
		{
			contentType = value != null ? value : "";
		}

		public string oK()
		{
			return returnedContentType;
		}

		/// <summary>
		/// Switching on always starts a new, empty recorder.
		/// </summary>
		public void hr(bool enabled)
		{
			if (enabled) {
				cig = new rX();
			} else {
				cig = null;
			}
		}

		public string oI()
		{
			if (cig == null) {
				return "";
			} else return rm.bc(cig.J());
		}

		public bool oq()
		{
			return allowHTTPCompression;
		}

		public void hI(bool value)
		{
			allowHTTPCompression = value;
		}

		public bool oP()
		{
			return useChunkedEncoding;
		}

		public void hk(bool value)
		{
			useChunkedEncoding = value;
		}

		public virtual string on()
		{
			ComputeAuthorization(false);
			return authorization;
		}

		/// <summary>
		/// Logs show only the secret's length: "secret" is logged as "xxxxxx".
		/// </summary>
		private string MaskPassword(string secret)
		{
			BitPad masked = new BitPad();
			masked.p(secret.Length, 'x');
			return masked.o();
		}

		/// <summary>
		/// Builds cil.K for the proxy scheme. 0 sends Basic whenever a user or password is set. 1
		/// sends Digest only after a proxy challenge. 4 uses the challenged scheme name once
		/// challenged, or when proxyPreAuthenticate is on and no challenge data exists. 5 sends
		/// Negotiate for the SPN from cil.A() or "HTTP/" plus the server.
		/// </summary>
		private void ComputeProxyAuthorization()
		{
			if (!calculateAuthorization) return;
			string scheme = "";
			switch (cil.R()) {
			case 0:
				cil.K = "";
				if (cil.B().Length != 0 || cil.w().Length != 0) {
					scheme = cil.E();
					d("Proxy AuthScheme: " + scheme, "Info");
					cil.K = "Basic " + rm.E(1, cil.B() + ":" + cil.w());
				}
				break;
			case 1:
				cil.K = "";
				if ((cil.B().Length != 0 || cil.w().Length != 0) && proxyAuthenticate.Length > 0) {
					scheme = cil.E();
					d("Proxy AuthScheme: " + scheme, "Info");
					proxyDigestAuth.o(cil.B(), cil.w());
					proxyDigestAuth.n(lastMethod, oS(), oh());
					cil.K = proxyDigestAuth.i();
				}
				break;
			case 4:
				cil.K = "";
				if (!(!proxyPreAuthenticate || authChallengeData.Length != 0) || proxyAuthenticate.Length != 0) {
					scheme = cil.E();
					d("Proxy AuthScheme: " + scheme, "Info");
					cil.K = authChallengeScheme + " " + e(authChallengeScheme, cil.B(), cil.w(), urlServer, authChallengeData);
					d(this.L(), "ProxyRequest");
				}
				break;
			case 5:
				cil.K = "";
				if (proxyPreAuthenticate || proxyAuthenticate.Length != 0) {
					scheme = cil.E();
					d("Proxy AuthScheme: " + scheme, "Info");
					string spn = cil.A();
					if (rm.bp(spn)) spn = "HTTP/" + urlServer;
					cil.K = "Negotiate " + e("Negotiate", cil.B(), cil.w(), spn, authChallengeData);
					d(this.L(), "ProxyRequest");
				}
				break;
			}
			if (!rm.bp(scheme)) {
				d("Proxy Authorization: " + this.MaskPassword(cil.K), "Info");
				string message = "Authenticating to Proxy: Server '" + cil.p() + "' on port " + cil.n().ToString() + " with AuthScheme " + scheme + ". User:'" + cil.B() + "', Password:'" + this.MaskPassword(cil.w()) + "'";
				d(message, "Info");
			}
		}

		/// <summary>
		/// Builds the Authorization value for the scheme. Basic encodes "user:password", so "a" and
		/// "b" give rm.E(1, "a:b"). Digest needs a challenge or reuseDigest and uses lastMethod
		/// from the previous pass. NTLM and Negotiate follow the challenge or preAuthenticate.
		/// Scheme 2 has no case, so a caller-set value is kept.
		/// </summary>
		private void ComputeAuthorization(bool log)
		{
			if (!calculateAuthorization) return;
			this.negotiateUsesNtlm = false;
			int scheme = base.x;
			// With allowNTLMFallback, a kept NTLM challenge under Negotiate computes an NTLM value
			// instead.
			if (allowNTLMFallback && scheme == 5 && this.wwwAuthenticate.ToLower(CultureInfo.InvariantCulture).IndexOf("ntlm", StringComparison.Ordinal) > -1) {
				scheme = 4;
			}
			switch (scheme) {
			case 0:
				authorization = "";
				if (user.Length != 0 || password.Length != 0) {
					if (log) d("AuthScheme: Basic", "Info");
					authorization = "Basic " + rm.E(1, user + ":" + password);
				}
				break;
			case 1:
				authorization = "";
				if ((user.Length != 0 || password.Length != 0) && (this.wwwAuthenticate.Length > 0 || reuseDigest)) {
					if (log) d("AuthScheme: Digest", "Info");
					digestAuth.o(user, password);
					digestAuth.n(lastMethod, oS(), oh());
					authorization = digestAuth.i();
				}
				break;
			case 4:
				authorization = "";
				if (!(!preAuthenticate || authChallengeData.Length != 0) || this.wwwAuthenticate.Length > 0) {
					if (log) d("AuthScheme: NTLM", "Info");
					authorization = authChallengeScheme + " " + e(authChallengeScheme, user, password, urlServer, authChallengeData);
					if (log) d(this.L(), "Info");
				}
				break;
			case 5:
				authorization = "";
				if (preAuthenticate || this.wwwAuthenticate.Length > 0) {
					if (log) d("AuthScheme: Negotiate", "Info");
					string spn = this.CF();
					if (spn == null || spn.Length == 0) spn = "HTTP/" + urlServer;
					// Kerberos is used when useInternalKerberos is on or kerberos.s() is set. The
					// password goes to it only when both s() and Q() are empty, and the host is
					// bkx when set, else the URL server.
					if (useInternalKerberos || !rm.bp(kerberos.s())) {
						if (rm.bp(kerberos.s()) && rm.bp(kerberos.Q())) {
							kerberos.B(password);
						}
						kerberos.F(spn);
						kerberos.R(user);
						if (!rm.bp(bkx)) {
							kerberos.n(bkx);
						} else {
							kerberos.n(urlServer);
						}
						kerberos.o(true);
						kerberos.bu();
						authorization = rm.bd(kerberos.g());
					} else {
						authorization = e("Negotiate", user, password, spn, authChallengeData);
						if (log) d(this.L(), "Info");
					}
					// The NTLM check runs on the raw token before the "Negotiate " prefix is
					// added; ShouldSendBody reads the result.
					this.negotiateUsesNtlm = tu.h(authorization);
					authorization = "Negotiate " + authorization;
				}
				break;
			}
			if (log) {
				string logged = this.ht(authorization);
				d("Authorization: " + this.MaskPassword(logged), "Info");
			}
		}

		public bool oR()
		{
			return encodeURL;
		}

		public void hB(bool value)
		{
			encodeURL = value;
		}

		public virtual string oG()
		{
			return user;
		}

		public virtual void hU(string value)
		{
			user = rm.o(value);
		}

		public virtual string ol()
		{
			return password;
		}

		public virtual void DD(string value)
		{
			password = rm.o(value);
		}

		/// <summary>
		/// A raw Authorization value switches the scheme to 2 (unless it is 2 or 6), and
		/// ComputeAuthorization has no case for that scheme, so the value is not overwritten.
		/// </summary>
		public virtual void hx(string value)
		{
			authorization = rm.o(value);
			if (base.x != 2 && base.x != 6) {
				base.x = 2;
			}
		}

		public int oU()
		{
			return base.x;
		}

		/// <summary>
		/// Changing the scheme clears user, password and Authorization so no credentials carry
		/// over; authNeedsConnection is recomputed either way.
		/// </summary>
		public void hz(int scheme)
		{
			if (base.x != scheme) {
				base.x = scheme;
				authorization = "";
				password = "";
				user = "";
			}
			authNeedsConnection = base.x == 4 || base.x == 5;
		}

		public virtual string oa()
		{
			return from;
		}

		public virtual void qY(string value)
		{
			from = value != null ? value : "";
		}

		public string oM()
		{
			return userAgent;
		}

		public void qh(string value)
		{
			userAgent = value != null ? value : "";
		}

		public string ob()
		{
			return ifModifiedSince;
		}

		public void qq(string value)
		{
			ifModifiedSince = value != null ? value : "";
		}

		public virtual string oV()
		{
			return otherHeaders;
		}

		public virtual void qL(string value)
		{
			otherHeaders = sW.Y(value);
		}

		public string oz()
		{
			return che;
		}

		public bool We()
		{
			return usePlatformHTTPClient;
		}

		public void qd(bool value)
		{
			usePlatformHTTPClient = value;
		}

		public string Wo()
		{
			return httpVersion;
		}

		/// <summary>
		/// Validation only. Anything but exactly "1.0", "1.1", "2.0" or "3.0" throws 202.
		/// </summary>
		public void qt(string version)
		{
			if (rm.bp(version) || !"1.0".Equals(version) && !"1.1".Equals(version) && !"2.0".Equals(version) && !"3.0".Equals(version)) {
				throw new ru(202, "Invalid HTTP version. Please use a supported HTTP version (1.0, 1.1, 2.0, 3.0).");
			}
		}

		public void qJ(string version)
		{
			httpVersion = version != null ? version : "";
			this.qt(version);
			if (httpVersion.Equals("2.0")) {
				base.j("ALPNExtension=h2");
			}
			if (httpVersion.Equals("3.0")) {
				if (http3Client == null) http3Client = new sK(this);
			}
		}

		public int WW()
		{
			return followRedirects;
		}

		public void qS(int value)
		{
			followRedirects = value;
		}

		public void qg(long value)
		{
			transferredDataLimit = value >= 0L ? value : 0L;
		}

		/// <summary>
		/// qp throws 156 for an index outside the list and fills a null slot with an empty OP
		/// before it is returned.
		/// </summary>
		public OP qn(int index)
		{
			qp(index);
			return (OP)cookies[index];
		}

		internal void qp(int index)
		{
			if (index < 0 || index >= cookies.Count) {
				throw new ru(156, "Invalid cookie index.");
			}
			if (cookies[index] == null) {
				cookies.u(new OP(), index);
			}
		}

		public byte[] Wy()
		{
			return transferredData.J();
		}

		public string Wt()
		{
			return transferredHeaders.g();
		}

		public long Wf()
		{
			return bytesTransferred;
		}

		public override int l()
		{
			return logLevel;
		}

		/// <summary>
		/// From level 2 up, the kerberos helper also logs its packets.
		/// </summary>
		public override void a(int level)
		{
			logLevel = level;
			if (logLevel >= 2) {
				kerberos.j("LogKerberosPackets=true");
			} else {
				kerberos.j("LogKerberosPackets=false");
			}
		}

		/// <summary>
		/// hF runs this before each pass, so transferredData only ever holds the last reply.
		/// </summary>
		protected internal void Wd()
		{
			if (this.bh) transferredData.e(); else transferredData.o();
		}

		/// <summary>
		/// Reads the server's reply token. A non-zero value at child path 0/0/0 means the mechanism
		/// was refused (202). The element at 0/2/0 is parsed again and the bytes of its third child
		/// are returned for ParseAPRep.
		/// </summary>
		private byte[] ParseSpnegoResponse(byte[] token)
		{
			mu reader = new mu(token);
			reader.Wq();
			if (reader.WP(0).WP(0).WP(0).Z() != 0) throw new ru(202, "The target dosen't accept the preferred security mechanism.");
			mu inner = reader.WP(0).WP(2).WP(0).J();
			inner.Wq();
			return inner.WP(2).u();
		}

		/// <summary>
		/// Wraps the Kerberos token: tag 96 with the first OID, then tag 160 sections holding the
		/// second OID and, under tag 162, the token itself.
		/// </summary>
		private byte[] BuildSpnegoInit(byte[] kerberosToken)
		{
			mu writer = new mu();
			writer.Wt(96);
			writer.Wn("1.3.6.1.5.5.2");
			writer.Wt(160);
			writer.Wh();
			writer.Wt(160);
			writer.Wh();
			writer.Wn("1.2.840.113554.1.2.2");
			writer.WO();
			writer.WX();
			writer.Wt(162);
			writer.WG(kerberosToken);
			writer.WX();
			writer.WO();
			writer.WX();
			writer.WX();
			return writer.Wv();
		}

		/// <summary>
		/// Runs a synchronous token exchange as a POST of an XML envelope to the current URL. A
		/// separate JW client copies the kerberos settings and builds a token with a 24-byte
		/// checksum: 16 at offset 0 and flags 2|4|8|16|32 = 62 at offset 20. The reply is parsed by
		/// path. The result joins with ';' the decrypted key, token XML, identifier, expiry and
		/// whole response element.
		/// </summary>
		private string GetKerberosSecurityData()
		{
			Cu xml = new Cu(null, bga);
			xml.vD(true);
			// The content type is left set after the call, so later requests keep it until
			// ResetRequestState clears it.
			contentType = " application/soap+xml; charset=utf-8";
			JW kerberosClient = new JW(null, new object());
			string spn = this.CF();
			if (rm.bp(spn)) spn = "HTTP/" + urlServer;
			kerberosClient.F(spn);
			if (!rm.bp(bkx)) {
				kerberosClient.n(bkx);
			} else {
				kerberosClient.n(urlServer);
			}
			kerberosClient.R(user);
			kerberosClient.B(password);
			if (!rm.bp(kerberos.s())) kerberosClient.E(kerberos.s());
			if (!rm.bp(kerberos.Q())) kerberosClient.d(kerberos.Q());
			if (!rm.bp(kerberos.p())) kerberosClient.T(kerberos.p());
			if (kerberos.V() != 0) kerberosClient.u(kerberos.V());
			if (!rm.bp(kerberos.Z())) kerberosClient.V(kerberos.Z());
			if (!rm.bp(kerberos.j("GSSChecksum"))) kerberosClient.j("GSSChecksum=" + kerberos.j("GSSChecksum"));
			kerberosClient.j("KerberosEncryptionTypes=" + kerberos.j("KerberosEncryptionTypes"));
			kerberosClient.Y(kerberos.J());
			kerberosClient.k(kerberos.F());
			byte[] checksum = new byte[24];
			rm.C(16L, checksum, 0, 4);
			int mutualFlag = 2;
			int replayFlag = 4;
			int sequenceFlag = 8;
			int confFlag = 16;
			int integFlag = 32;
			rm.C(mutualFlag | replayFlag | sequenceFlag | confFlag | integFlag, checksum, 20, 4);
			kerberosClient.j("GSSChecksum=" + rm.bj(checksum));
			kerberosClient.bu();
			string binaryExchange = rm.bc(rm.n(this.BuildSpnegoInit(kerberosClient.g()), false));
			string messageId = rm.o();
			string contextId = rm.o();
			string request = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + ot() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>      <t:KeySize>256</t:KeySize>      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + binaryExchange + "</t:BinaryExchange>    </t:RequestSecurityToken>  </s:Body></s:Envelope>";
			hw(bfv.s(request));
			hp(2);
			string response = bfv.w(this.Wy());
			xml.vW(response);
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/BinaryExchange");
			byte[] reply = rm.h(xml.cW());
			kerberosClient.j("ParseAPRep=" + rm.bc(rm.n(this.ParseSpnegoResponse(reply), false)));
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			string result = kerberosClient.j("DecryptIssuedKey=" + xml.cW());
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((Ct)xml.h()[0]).k();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + xml.cW();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
			result = result + ";" + xml.cW();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
			result = result + ";" + ((Ct)xml.h()[0]).k();
			return result;
		}

		/// <summary>
		/// Two-round NTLM version of the token exchange. The first POST carries a token made with
		/// empty challenge data. The BinaryExchange reply feeds the second token, sent as a
		/// response message. The encrypted key from the second reply is then decoded with the
		/// scheme's secure flag, and the same ';'-joined fields are returned.
		/// </summary>
		private string GetNtlmSecurityData()
		{
			tu ntlm = new tu(false, false, false);
			ntlm.L(((tE)this).J());
			ntlm.n(true);
			Cu xml = new Cu(null, bga);
			xml.vD(true);
			string negotiateToken = rm.s(ntlm.p("NTLM", user, "", password, "", rP.W, null));
			string messageId = rm.o();
			string contextId = rm.o();
			string request = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + ot() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityToken Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>      <t:KeySize>256</t:KeySize>      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + negotiateToken + "</t:BinaryExchange>    </t:RequestSecurityToken>  </s:Body></s:Envelope>";
			hw(bfv.s(request));
			hp(2);
			string response = bfv.w(this.Wy());
			xml.vW(response);
			xml.vH("/Envelope/Body/RequestSecurityTokenResponse/BinaryExchange");
			byte[] challenge = rm.h(xml.cW());
			string authenticateToken = rm.s(ntlm.p("NTLM", user, "", password, "", challenge, null));
			messageId = rm.o();
			string secondRequest = "<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue</a:Action>    <a:MessageID>urn:uuid:" + messageId + "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" + ot() + "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityTokenResponse Context=\"uuid-" + contextId + "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" + authenticateToken + "</t:BinaryExchange>    </t:RequestSecurityTokenResponse>  </s:Body></s:Envelope>";
			hw(bfv.s(secondRequest));
			hp(2);
			string secondResponse = bfv.w(this.Wy());
			// The XML reader is cleared before parsing the second reply, so paths from the first
			// reply cannot match.
			xml.cB();
			xml.vW(secondResponse);
			bool[] secure = new bool[] { rm.w(urlScheme, ev) };
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			byte[] encryptedKey = rm.h(xml.cW());
			string result = rm.s(ntlm.L(encryptedKey, 0, secure));
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((Ct)xml.h()[0]).k();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + xml.cW();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
			result = result + ";" + xml.cW();
			xml.vH("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
			result = result + ";" + ((Ct)xml.h()[0]).k();
			return result;
		}

		/// <summary>
		/// Logging levels: qE and Y log at 1, d at 2 and J at 3. k drops anything above logLevel,
		/// so at level 2 the J calls, such as header and body dumps, are dropped.
		/// </summary>
		public void qE(string message)
		{
			Y(message, "Info");
		}

		public virtual void Y(string message, string category)
		{
			k(1, message, category);
		}

		public virtual void J(string message, string category)
		{
			k(3, message, category);
		}

		public virtual void d(string message, string category)
		{
			k(2, message, category);
		}

		public virtual void k(int level, string message, string category)
		{
			if (level <= logLevel) {
				D(level, message, category);
			}
		}

		/// <summary>
		/// Firewall traffic is logged from level 1. Formatting failures are swallowed so logging
		/// cannot break the exchange.
		/// </summary>
		protected internal override void UD(byte[] data)
		{
			base.UD(data);
			try {
				if (logLevel >= 1) {
					Y(this.FormatFirewallData(data), "FirewallResponse");
				}
			} catch (Exception) {
			}
		}

		protected internal override void UK(byte[] data)
		{
			base.UK(data);
			try {
				if (logLevel >= 1) {
					Y(this.FormatFirewallData(data), "FirewallRequest");
				}
			} catch (Exception) {
			}
		}

		/// <summary>
		/// Control bytes below 32, except 13 and 10, are written as "0x" plus rm.T(value, 1). Every
		/// other byte is written as the char with the same number.
		/// </summary>
		private string FormatFirewallData(byte[] data)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < data.Length; i++) {
				byte value = data[i];
				if (value < 32 && value != 13 && value != 10) {
					text.Append("0x" + rm.T((long)value, 1));
				} else {
					text.Append((char)value);
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Gets or sets named settings. Each branch returns the current value when setting.e() is
		/// true and otherwise stores the new one, ending with "". Some entries act at once:
		/// SpnegoSecurityData runs a network exchange, KerberosToken switches to scheme 2, and
		/// InBufferSize resizes transferredData and still goes to the base. Unknown names go to the
		/// base, except SSL details under 3.0, which http3Client answers.
		/// </summary>
		protected internal override string j(FunctionArguments setting)
		{
			if (setting.E("UsePlatformHTTPClient")) {
				if (setting.e()) return We().ToString();
				qd(setting.g());
			} else if (setting.E("HttpVersion")) {
				if (setting.e()) return Wo();
				this.qJ(setting.x());
			} else if (setting.E("UseChunkedEncoding")) {
				if (setting.e()) return oP().ToString();
				hk(setting.g());
			} else if (setting.E("IgnoreInvalidChunkHeaders")) {
				return "";
			} else if (setting.E("AllowHTTPCompression")) {
				if (setting.e()) return oq().ToString();
				hI(setting.g());
			} else if (setting.E("UserAgent")) {
				if (setting.e()) return oM();
				this.qh(setting.x());
			} else if (setting.E("Authorization")) {
				if (setting.e()) return on();
				hx(setting.x());
			} else if (setting.E("AuthorizationString")) {
				if (setting.e()) return this.J();
				this.h(setting.x());
			} else if (setting.E("TransferredDataLimit") || setting.E("MaxTransferredData")) {
				if (setting.e()) return transferredDataLimit.ToString();
				transferredDataLimit = setting.C();
			} else if (setting.E("TransferredData") && setting.e()) {
				return rm.bc(this.Wy());
			} else if (setting.E("ResetTransferredData") && setting.e()) {
				Wd();
			} else if (setting.E("TransferredHeaders") && setting.e()) {
				return this.Wt();
			} else if (setting.E("StatusLine") && setting.e()) {
				return oz();
			} else if (setting.E("TransferredRequest")) {
				if (setting.e()) return oI() ?? "";
				this.hr(rm.w(setting.F(), "On"));
			} else if (setting.E("SentHeaders") && setting.e()) {
				return cif == null ? "" : MaskSecureHeaders(rm.bc(cif), secureHeaderFields);
			} else if (setting.E("SecureHeaderFields")) {
				if (setting.e()) return secureHeaderFields;
				secureHeaderFields = setting.F();
			} else if (setting.E("ReturnedContentType") && setting.e()) {
				return oK();
			} else if (setting.E("KeepAlive")) {
				if (setting.e()) return Uf().ToString();
				Uf(setting.g());
			} else if (setting.E("ProxyAuthScheme")) {
				if (setting.e()) return cil.R().ToString();
				cil.Q(setting.q());
			} else if (setting.E("ProxyAuthorization")) {
				if (setting.e()) return cil.k();
				cil.C(setting.x());
			} else if (setting.E("ProxyPassword")) {
				if (setting.e()) return cil.w();
				cil.p(setting.x());
			} else if (setting.E("ProxyUser")) {
				if (setting.e()) return cil.B();
				cil.d(setting.x());
			} else if (setting.E("ProxyServer")) {
				if (setting.e()) return cil.p();
				cil.B(setting.x());
			} else if (setting.E("ProxyPort")) {
				if (setting.e()) return cil.n().ToString();
				cil.i(setting.q());
			} else if (setting.E("ProxySSL")) {
				if (setting.e()) return cil.C().ToString();
				cil.L(setting.q());
			} else if (setting.E("ProxyKerberosSPN")) {
				if (setting.e()) return cil.A();
				cil.E(setting.x());
			} else if (setting.E("IfModifiedSince")) {
				if (setting.e()) return ob();
				this.qq(setting.F());
			} else if (setting.E("LocalFile")) {
				if (setting.e()) return this.F();
				this.i(setting.F());
			} else if (setting.E("MaxHTTPCookies")) {
				if (setting.e()) return maxHTTPCookies.ToString();
				maxHTTPCookies = setting.q();
			} else if (setting.E("MaxHeaders")) {
				if (setting.e()) return maxHeaders.ToString();
				maxHeaders = setting.q();
			} else if (setting.E("AcceptEncoding")) {
				if (setting.e()) return acceptEncoding ?? "";
				acceptEncoding = setting.x();
			} else if (setting.E("EncodeURL")) {
				if (setting.e()) return oR().ToString();
				hB(setting.g());
			} else if (setting.E("EncodeQueryString")) {
				if (setting.e()) return encodeQueryString.ToString();
				encodeQueryString = setting.g();
			} else if (setting.E("EncodeRedirectLocation")) {
				if (setting.e()) return encodeRedirectLocation.ToString();
				encodeRedirectLocation = setting.g();
			} else if (setting.E("GetOn302Redirect")) {
				if (setting.e()) return getOn302Redirect.ToString();
				getOn302Redirect = setting.g();
			} else if (setting.E("AbsoluteURI")) {
				if (setting.e()) return absoluteURI.ToString();
				absoluteURI = setting.g();
			} else if (setting.E("AuthenticateAfterHeader")) {
				if (setting.e()) return (!preAuthenticate).ToString();
				preAuthenticate = !setting.g();
			} else if (setting.E("PreAuthenticate")) {
				if (setting.e()) return preAuthenticate.ToString();
				preAuthenticate = setting.g();
			} else if (setting.E("Append")) {
				if (setting.e()) return append.ToString();
				append = setting.g();
			} else if (setting.E("PostDataAfterNegotiate")) {
				if (setting.e()) return postDataAfterNegotiate.ToString();
				postDataAfterNegotiate = setting.g();
			} else if (setting.E("DontClearCookiesOnUrlChange")) {
				if (setting.e()) return dontClearCookiesOnUrlChange.ToString();
				dontClearCookiesOnUrlChange = setting.g();
			} else if (setting.E("FollowRedirects")) {
				if (setting.e()) return this.WW().ToString();
				qS(setting.q());
			} else if (setting.E("MaxRedirectAttempts")) {
				if (setting.e()) return maxRedirectAttempts.ToString();
				maxRedirectAttempts = setting.q();
			} else if (setting.E("HttpCookies")) {
				if (setting.e()) return httpCookies ?? "";
				httpCookies = setting.x();
			} else if (setting.E("BytesTransferred") && setting.e()) {
				return bytesTransferred.ToString();
			} else if (setting.E("ChunkSize")) {
				if (setting.e()) return chunkSize.ToString();
				chunkSize = setting.q();
				http2Client.A(chunkSize);
			} else if (setting.E("AllowIdenticalRedirectURL")) {
				if (setting.e()) return allowIdenticalRedirectURL.ToString();
				allowIdenticalRedirectURL = setting.g();
			} else if (setting.E("ProxyAuthenticateAfterHeader")) {
				if (setting.e()) return (!proxyPreAuthenticate).ToString();
				proxyPreAuthenticate = !setting.g();
			} else if (setting.E("SpnegoSecurityData")) {
				if (!setting.e() && rm.w(setting.x(), "kerberos")) return GetKerberosSecurityData();
				return this.GetNtlmSecurityData();
			} else if (setting.E("OtherHeaders")) {
				if (setting.e()) return oV() ?? "";
				this.qL(setting.x());
			} else if (setting.E("KerberosToken") && !setting.e()) {
				hz(2);
				hx("Negotiate " + setting.F());
			} else if (setting.E("NegotiatedHTTPVersion") && setting.e()) {
				return negotiatedHttpVersion;
			} else if (setting.E("LogLevel")) {
				if (setting.e()) return l().ToString();
				a(setting.q());
			} else if (setting.E("AllowNTLMFallback")) {
				if (setting.e()) return allowNTLMFallback.ToString();
				allowNTLMFallback = setting.g();
			} else if (setting.E("AllowHTTPFallback")) {
				if (setting.e()) return this.allowHTTPFallback.ToString();
				this.allowHTTPFallback = setting.g();
			} else if (setting.E("HTTP2HeadersWithoutIndexing")) {
				if (setting.e()) return http2Client.R();
				http2Client.h(setting.x());
			} else if (setting.E("UseInternalKerberos")) {
				if (setting.e()) return useInternalKerberos.ToString();
				useInternalKerberos = setting.g();
			} else if (setting.E("KerberosKeytabFile")) {
				return kerberos.j(setting);
			} else if (setting.E("KerberosEncryptionTypes")) {
				return kerberos.j(setting);
			} else if (setting.E("KerberosUseTCP")) {
				if (setting.e()) return kerberos.J().ToString();
				kerberos.Y(setting.g());
			} else if (setting.E("KerberosCredentialsCacheFile")) {
				if (setting.e()) return kerberos.Q();
				kerberos.d(setting.x());
			} else if (setting.E("")) {
				if (setting.e()) return kerberos.p();
				kerberos.T(setting.x());
			} else if (setting.E("")) {
				if (setting.e()) return kerberos.V().ToString();
				kerberos.u(setting.q());
			} else if (setting.E("KerberosTGSRealm") || setting.E("KerberosServiceRealm")) {
				if (setting.e()) return kerberos.Z();
				kerberos.V(setting.x());
			} else if (setting.E("KerberosKDCPort")) {
				if (setting.e()) return kerberos.F().ToString();
				kerberos.k(setting.q());
			} else if (setting.E("KerberosAutoRefreshToken")) {
				if (setting.e()) return kerberos.bt().ToString();
				kerberos.RB(setting.g());
			} else if (setting.E("KerberosMaxAuthRetryCount")) {
				if (setting.e()) return kerberos.bb().ToString();
				kerberos.RR(setting.q());
			} else if (setting.E("KerberosGSSChecksum")) {
				if (setting.e()) return kerberos.j("GSSChecksum");
				kerberos.j("GSSChecksum=" + setting.x());
			} else if (setting.E("KerberosIncludePAC")) {
				if (setting.e()) return kerberos.j("IncludePAC");
				// Turning on PAC inclusion also forces internal Kerberos and kerberos.Y(true).
				useInternalKerberos = true;
				kerberos.Y(true);
				kerberos.j("IncludePAC=" + setting.g().ToString());
			} else if (setting.E("KerberosIntermediateTGSCount")) {
				if (setting.e()) return kerberos.j("IntermediateTGSCount");
				kerberos.j("IntermediateTGSCount=" + setting.q().ToString());
			} else if (setting.E("KerberosIntermediateTGSKDCHosts")) {
				if (setting.e()) return kerberos.j("IntermediateTGSKDCHosts");
				kerberos.j("IntermediateTGSKDCHosts=" + setting.x());
			} else if (setting.E("KerberosIntermediateTGSKDCPorts")) {
				if (setting.e()) return kerberos.j("IntermediateTGSKDCPorts");
				kerberos.j("IntermediateTGSKDCPorts=" + setting.q().ToString());
			} else if (setting.E("KerberosIntermediateTGSRealms")) {
				if (setting.e()) return kerberos.j("IntermediateTGSRealms");
				kerberos.j("IntermediateTGSRealms=" + setting.x());
			} else if (setting.E("RetryErrorCodes")) {
				if (setting.e()) return retryErrorCodes;
				retryErrorCodes = setting.F();
			} else if (setting.E("UseIDNs")) {
				if (setting.e()) return useIDNs.ToString();
				useIDNs = setting.g();
			} else if (setting.E("PreserveConnection")) {
				if (setting.e()) return preserveConnection.ToString();
				preserveConnection = setting.g();
			} else if (setting.E("FireTransferForProxyAuthErrors")) {
				if (setting.e()) return fireTransferForProxyAuthErrors.ToString();
				fireTransferForProxyAuthErrors = setting.g();
			} else if (setting.E("AlwaysFireStartTransfer")) {
				if (setting.e()) return alwaysFireStartTransfer.ToString();
				alwaysFireStartTransfer = setting.g();
			} else if (setting.E("UsePlatformDeflate")) {
				if (setting.e()) return compressor.J().ToString();
				compressor.u(setting.g());
			} else if (setting.E("CompressHTTPRequest")) {
				if (setting.e()) return compressor.k().ToString();
				compressor.h(setting.g());
			} else if (setting.E("CalculateAuthorization")) {
				if (setting.e()) return calculateAuthorization.ToString();
				calculateAuthorization = setting.g();
			} else if (setting.E("InBufferSize")) {
				if (!setting.e()) transferredData.F(setting.q());
				return base.j(setting);
			} else if (setting.E("HTTP2LocalWindowSize")) {
				if (setting.e()) return http2Client.p().ToString();
				http2Client.p(setting.q());
			} else if (setting.E("ReuseDigest")) {
				if (setting.e()) return reuseDigest.ToString();
				reuseDigest = setting.g();
			} else if (setting.E("HTTP2KeepaliveInterval")) {
				if (setting.e()) return http2Client.d().ToString();
				http2Client.g(setting.q());
			} else if (setting.E("FallBackToHttpProxy")) {
				if (setting.e()) return fallBackToHttpProxy.ToString();
				fallBackToHttpProxy = setting.g();
			} else if (setting.E("Http3EnableQUICLogs")) {
				if (http3Client == null) throw new ru(702, "Please set HTTPVersion to 3 before using the feature.");
				if (setting.e()) return http3Client.o().ToString();
				http3Client.B(setting.g());
			} else if (setting.E("UseProxyAutoConfigURL")) {
				if (setting.e()) return this.useProxyAutoConfigURL.ToString();
				this.useProxyAutoConfigURL = setting.g();
			} else {
				if (httpVersion.Equals("3.0") && (setting.E("SSLNegotiatedVersion") || setting.E("SSLNegotiatedCipher") || setting.E("SSLNegotiatedCipherEncAlg") || setting.E("SSLNegotiatedCipherSuite") || setting.E("SSLNegotiatedKeySize") || setting.E("SSLNegotiatedKeyExchange") || setting.E("SSLNegotiatedKeyExchangeSize"))) {
					return http3Client.M(setting);
				}
				return base.j(setting);
			}
			return "";
		}

		public override void D(int code, string description)
		{
			if (owner != null) {
				owner.G(code, description);
			}
		}

		public override void K(string host, int port, string message, string extra)
		{
			if (owner != null) {
				owner.n(host, port, message);
			}
		}

		public override void t(int code, string description)
		{
			if (owner != null) {
				owner.W(code, description);
			}
		}

		public override void DS(int direction)
		{
			if (owner != null) {
				owner.W(direction);
			}
		}

		/// <summary>
		/// Percent comes from ckn[direction]: the upload size set before sending, or the
		/// Content-Length set by ProcessHeader.
		/// </summary>
		public override void O(int direction, long bytes, byte[] data)
		{
			W(direction, bytes, ckn[direction].E(bytes), data);
		}

		public virtual void W(int direction, long bytes, int percent, byte[] data)
		{
			if (owner != null) {
				owner.o(direction, bytes, percent, data);
			}
		}

		/// <summary>
		/// Each received block is added to the request recorder when it is on and counted before
		/// the base handles it.
		/// </summary>
		public override void c(int count, byte[] data)
		{
			if (cig != null) {
				cig.C(data, 0, data.Length);
			}
			bytesReceivedTotal += count;
			base.c(count, data);
		}

		public override void Dc(int direction)
		{
			if (owner != null) {
				owner.G(direction);
			}
		}

		public override void f(int code, string description)
		{
			if (owner != null) {
				owner.y(code, description);
			}
		}

		/// <summary>
		/// Stores a response header. An empty name hands its value to R on U.Y(). New entries stop
		/// once maxHeaders is reached, but the header event is raised either way.
		/// </summary>
		public void u(string name, string value)
		{
			if (name.Length == 0 && (maxHeaders == -1 || U.Count <= maxHeaders)) {
				((tK)U.Y()).R(value);
			} else if (maxHeaders == -1 || U.Count < maxHeaders) {
				U.k(new tK(name, value));
			}
			e(name, value);
		}

		public virtual void e(string name, string value)
		{
			// Header events are dropped once an error has been recorded in bfw.
			if (owner != null && bfw == null) {
				owner.n(name, value);
			}
		}

		public virtual void N(string version, int code, string description)
		{
			if (owner != null) {
				owner.j(version, code, description);
			}
		}

		public override void D(int level, string message, string category)
		{
			if (owner != null) {
				owner.o(level, message, category);
			}
		}

		/// <summary>
		/// A cookie equal to a stored one replaces it in place. A new one is added only below
		/// maxHTTPCookies, yet the cookie event fires even when the cookie was not stored.
		/// </summary>
		public void qw(OP cookie)
		{
			int index = d(cookie);
			if (index != -1) {
				cookies.u(cookie, index);
			} else if (maxHTTPCookies == -1 || cookies.Count < maxHTTPCookies) {
				cookies.k(cookie);
			}
			X(cookie.F(), cookie.C(), cookie.h(), cookie.L(), cookie.n(), cookie.T());
		}

		public virtual void X(string name, string value, string expires, string domain, string path, bool secure)
		{
			if (owner != null && bfw == null) {
				owner.n(name, value, expires, domain, path, secure);
			}
		}

		/// <summary>
		/// Redirect event. Handlers can clear accept[0] to stop HandleRedirect from following.
		/// </summary>
		public virtual void l(string location, bool[] accept)
		{
			if (owner != null) {
				owner.F(location, accept);
			}
		}
	}
	#endregion
}
