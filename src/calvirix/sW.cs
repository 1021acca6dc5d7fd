using System;
using System.IO;
using System.Net;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// HTTP client base under OF: the TCP/TLS transport of tE plus what an HTTP client needs
    /// from it. It connects directly or through an HTTP CONNECT tunnel (firewall settings q),
    /// sends the request (headers, then body with upload progress), and frames what arrives:
    /// in line mode (R(true) with the terminator set by vZ) it hands every line without its
    /// terminator to S(line, true); otherwise it hands on at most the packet size set through
    /// bib.ft (all when 0) as S(data, false). Nothing is handed on while AcceptData (vW) is
    /// false; a(int, string) then reads a single line straight from the connection (the status
    /// line). It also keeps the request settings OF reads through base: auth scheme x, upload
    /// stream cuS, attached file ckj, local file m, default port k, and writes the body to the
    /// local file or download stream (G).
    /// </summary>
    internal class sW : tE
    {
        /// <summary>
        /// Upload and download byte counts of the current request: n is the expected total,
        /// E(bytes) the percentage done.
        /// </summary>
        internal sealed class Transfer
        {
            public long n = 0L;

            public int E(long bytes)
            {
                if (n <= 0L)
                    return 0;
                return (int)Math.Min(100L, bytes * 100L / n);
            }
        }

        /// <summary>
        /// The codec of header text: ISO-8859-1, one byte a character.
        /// </summary>
        internal sealed class Codec
        {
            private static readonly Encoding latin1 = Encoding.GetEncoding(28591);

            public byte[] s(string ac)
            {
                return latin1.GetBytes(ac ?? "");
            }

            public string w(byte[] ac)
            {
                return ac == null ? "" : latin1.GetString(ac);
            }

            public string h()
            {
                return "iso-8859-1";
            }
        }

        /// <summary>
        /// Receive state: busy while a response is read (fv), and the packet size (ft).
        /// </summary>
        internal sealed class Framing
        {
            internal bool busy = false;
            internal int size = 0;

            public void fv(bool ac)
            {
                busy = ac;
            }

            public void ft(int ac)
            {
                size = ac < 0 ? 0 : ac;
            }
        }

        /// <summary>
        /// AuthScheme: 0 basic, 1 digest, 2 proprietary, 3 none, 4 NTLM, 5 negotiate, 6/7 any.
        /// </summary>
        public int x = 0;
        /// <summary>
        /// UploadStream.
        /// </summary>
        public WbZ cuS = null;
        /// <summary>
        /// LocalFile the response body is written to.
        /// </summary>
        public string m = "";
        public int k = 80;
        /// <summary>
        /// Milliseconds a second (timeouts are kept in seconds).
        /// </summary>
        public readonly int W = 1000;
        /// <summary>
        /// AttachedFile: a file sent as the body.
        /// </summary>
        public string ckj = "";
        /// <summary>
        /// Bytes of the body sent so far.
        /// </summary>
        public long ckm = 0L;
        /// <summary>
        /// Transfer totals: [0] upload, [1] download.
        /// </summary>
        public Transfer[] ckn = new Transfer[] { new Transfer(), new Transfer() };
        /// <summary>
        /// Close the upload stream once it is sent.
        /// </summary>
        public bool biv = true;
        public Codec bfv = new Codec();
        public Framing bib = new Framing();
        /// <summary>
        /// Connection flags (4: connecting for HTTP/2).
        /// </summary>
        public int bgb = 0;
        /// <summary>
        /// Domain of the user for the platform client's credentials.
        /// </summary>
        public string bic = "";
        /// <summary>
        /// The last line read by a(int, string).
        /// </summary>
        public string bkt = "";
        /// <summary>
        /// Length of the data handed to S (bh: the buffer is reused, only bkw bytes count).
        /// </summary>
        public int bkw = 0;
        public bool bh = false;
        /// <summary>
        /// Kerberos KDC host.
        /// </summary>
        public string bkx = "";
        /// <summary>
        /// Proxy servers as "scheme=host:port;..." (or "host:port").
        /// </summary>
        public string bb = "";
        private string proxyExceptions = "";
        private string kerberosSpn = "";
        private string localHost = "";
        private string remoteHost = "";
        private string alpn = "";
        private bool acceptData = true;
        private bool lineMode = false;
        private byte[] eol = rP.W;
        private bool delivering = false;
        private bool sendingChunked = false;
        private byte[] pending = new byte[4096];
        private int pendingLength = 0;
        private WbZ downloadStream = null;
        private Stream output = null;

        public sW(object ac, object ad) : base(ac, ad)
        {
        }

        /// <summary>
        /// Normalizes header lines: every line ends with CR LF; "" stays "".
        /// </summary>
        public static string Y(string ac)
        {
            if (ac == null || ac.Length == 0)
                return "";
            string[] lines = ac.Replace("\r\n", "\n").Split('\n');
            StringBuilder text = new StringBuilder();
            foreach (string line in lines)
            {
                if (line.Length > 0)
                    text.Append(line).Append("\r\n");
            }
            return text.ToString();
        }

        /// <summary>
        /// Dispose: drops the connection and closes the local file.
        /// </summary>
        public virtual void l(bool ac)
        {
            i(false, true);
            I();
        }

        /// <summary>
        /// LogLevel (kept by OF).
        /// </summary>
        public virtual int l()
        {
            return 0;
        }

        public virtual void a(int ac)
        {
        }

        /// <summary>
        /// Resets the counters of a new request and drops bytes left from an earlier one.
        /// </summary>
        internal virtual void r()
        {
            ckm = 0L;
            ckn[0].n = 0L;
            ckn[1].n = 0L;
            pendingLength = 0;
        }

        // Hooks OF overrides: firewall response/request data, firewall status, start, progress,
        // sent data, end of a transfer, log lines.
        protected internal virtual void UD(byte[] ac)
        {
        }

        protected internal virtual void UK(byte[] ac)
        {
        }

        public virtual void K(string ac, int ad, string ae, string af)
        {
        }

        public virtual void DS(int ac)
        {
        }

        public virtual void O(int ac, long ad, byte[] ae)
        {
        }

        public virtual void c(int ac, byte[] ad)
        {
        }

        /// <summary>
        /// Transfer progress for ae bytes of ac from offset ad.
        /// </summary>
        public void R(int ac, long ad, byte[] ae, int af, int ag)
        {
            O(ac, ad, rm.n(ae, af, ag));
        }

        public virtual void Dc(int ac)
        {
        }

        public virtual void D(int ac, string ad, string ae)
        {
        }

        /// <summary>
        /// UseInternalSecurityAPI: TLS is always done by SslStream here.
        /// </summary>
        public bool M()
        {
            return false;
        }

        /// <summary>
        /// Sets the local host to bind to; an empty value binds to any address.
        /// </summary>
        public void F(string ac)
        {
            localHost = ac ?? "";
        }

        /// <summary>
        /// LocalFile.
        /// </summary>
        public string F()
        {
            return m;
        }

        public void i(string ac)
        {
            m = ac ?? "";
        }

        /// <summary>
        /// True when the body goes to the local file or the download stream.
        /// </summary>
        public bool i()
        {
            return m.Length > 0 || downloadStream != null;
        }

        /// <summary>
        /// UploadStream.
        /// </summary>
        public virtual void g(WbZ ac)
        {
            cuS = ac;
        }

        /// <summary>
        /// Length of what is sent after the post data: the upload stream or the attached file.
        /// </summary>
        public long g()
        {
            try
            {
                if (cuS != null)
                    return cuS.Length;
                if (ckj != null && ckj.Length > 0)
                    return new FileInfo(ckj).Length;
            }
            catch (Exception)
            {
            }
            return 0L;
        }

        /// <summary>
        /// Download stream the body is written to instead of the local file.
        /// </summary>
        public void d(WbZ ac)
        {
            downloadStream = ac;
        }

        /// <summary>
        /// Opens the body's destination; a local file is written from offset ac (0: replaced).
        /// </summary>
        public void p(long ac)
        {
            I();
            if (downloadStream != null)
            {
                output = downloadStream;
                return;
            }
            try
            {
                FileStream file = new FileStream(m, ac > 0L ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write);
                if (ac > 0L)
                    file.Seek(ac, SeekOrigin.Begin);
                output = file;
            }
            catch (IOException e)
            {
                throw new ru(e, 151, "Cannot open LocalFile: " + ru.F(e));
            }
        }

        /// <summary>
        /// Writes body bytes to the destination opened by p(long).
        /// </summary>
        public void G(byte[] ac, int ad, int ae, byte[] af)
        {
            if (output == null)
                p(0L);
            try
            {
                output.Write(ac, ad, ae);
            }
            catch (IOException e)
            {
                throw new ru(e, 151, "Cannot write LocalFile: " + ru.F(e));
            }
        }

        /// <summary>
        /// Closes the local file (a download stream stays open for its owner).
        /// </summary>
        public void I()
        {
            Stream file = output;
            output = null;
            if (file == null)
                return;
            try
            {
                if (file == downloadStream)
                    file.Flush();
                else
                    file.Close();
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// ProxyExceptionsList: hosts reached without the proxy.
        /// </summary>
        public string A()
        {
            return proxyExceptions;
        }

        /// <summary>
        /// KerberosSPN.
        /// </summary>
        public string CF()
        {
            return kerberosSpn;
        }

        /// <summary>
        /// The NTLM/Negotiate token for the challenge: needs the platform's security package,
        /// which this library does not use.
        /// </summary>
        public string e(string ac, string ad, string ae, string af, string ag)
        {
            throw new ru(160, ac + " authentication is not supported: use Basic or Digest.");
        }

        /// <summary>
        /// Log text of the last NTLM/Negotiate exchange.
        /// </summary>
        public string L()
        {
            return "";
        }

        /// <summary>
        /// True when the connection uses TLS.
        /// </summary>
        public bool Cr()
        {
            return Ch() != 3;
        }

        /// <summary>
        /// The charset of header text.
        /// </summary>
        public string Y()
        {
            return bfv.h();
        }

        /// <summary>
        /// The address of the remote host.
        /// </summary>
        public string mh()
        {
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(remoteHost);
                return addresses.Length > 0 ? addresses[0].ToString() : remoteHost;
            }
            catch (Exception)
            {
                return remoteHost;
            }
        }

        public override void ve(string ac)
        {
            remoteHost = ac ?? "";
            base.ve(ac);
        }

        /// <summary>
        /// Largest packet handed to S at once.
        /// </summary>
        public int mD()
        {
            return vy();
        }

        /// <summary>
        /// Sending with chunked transfer encoding (set for the duration of a request).
        /// </summary>
        public void vc(bool ac)
        {
            sendingChunked = ac;
        }

        /// <summary>
        /// AcceptData.
        /// </summary>
        public void vW(bool ac)
        {
            acceptData = ac;
        }

        public bool me()
        {
            return acceptData;
        }

        /// <summary>
        /// Line mode: received data is handed on line by line.
        /// </summary>
        public void R(bool ac)
        {
            lineMode = ac;
        }

        /// <summary>
        /// EOL: the line terminator of line mode.
        /// </summary>
        public void vZ(byte[] ac)
        {
            eol = ac ?? rP.W;
        }

        /// <summary>
        /// Throws (and clears) the error recorded during the request.
        /// </summary>
        public void EE()
        {
            ru error = bfw;
            if (error == null)
                return;
            ((rP)this).Q(null);
            throw error;
        }

        /// <summary>
        /// Connected event of the platform client: ac is null when the request stream was had.
        /// </summary>
        public void BN(ru ac)
        {
            if (ac == null)
                D(0, "OK");
            else
                D(ac.u(), ac.Message);
        }

        /// <summary>
        /// Disconnected event of the platform client.
        /// </summary>
        public void Bc(ru ac)
        {
            if (ac == null)
                t(0, "OK");
            else
                t(ac.u(), ac.Message);
        }

        protected internal override string j(FunctionArguments ac)
        {
            if (ac.E("ALPNExtension"))
            {
                if (ac.e())
                    return alpn;
                alpn = ac.x();
                return "";
            }
            if (ac.E("ProxyExceptionsList"))
            {
                if (ac.e())
                    return proxyExceptions;
                proxyExceptions = ac.x();
                return "";
            }
            if (ac.E("KerberosSPN"))
            {
                if (ac.e())
                    return kerberosSpn;
                kerberosSpn = ac.x();
                return "";
            }
            if (ac.E("CloseStreamAfterTransfer"))
            {
                if (ac.e())
                    return biv.ToString();
                biv = ac.g();
                return "";
            }
            return base.j(ac);
        }

        /// <summary>
        /// Connects to the host and port set before (ve/vN), through the firewall tunnel when
        /// one is set, and starts TLS unless SSLStartMode says otherwise.
        /// </summary>
        public new void h()
        {
            pendingLength = 0;
            int type = q == null ? 0 : q.g();
            if (type == 0)
            {
                Y(remoteHost, mr());
                return;
            }
            if (type == 2 || type == 3)
                throw new ru(118, "SOCKS firewalls are not supported: use an HTTP tunnel (FirewallType 1).");
            if (type == 4 || type == 5)
                throw new ru(118, "NTLM/Negotiate proxy authentication is not supported: use Basic.");
            string target = remoteHost;
            int targetPort = mr();
            int sslMode = Ch();
            J(3);
            try
            {
                Y(q.J(), q.x());
            }
            finally
            {
                J(sslMode);
            }
            OpenTunnel(target, targetPort);
            ve(target);
            vN(targetPort);
            if (sslMode == 0 || sslMode == 1)
                p(true);
        }

        private void OpenTunnel(string host, int port)
        {
            StringBuilder request = new StringBuilder();
            request.Append("CONNECT ").Append(host).Append(':').Append(port).Append(" HTTP/1.1\r\n");
            request.Append("Host: ").Append(host).Append(':').Append(port).Append("\r\n");
            if (q.C().Length > 0)
                request.Append("Proxy-Authorization: Basic ").Append(rm.E(1, q.C() + ":" + q.F())).Append("\r\n");
            request.Append("\r\n");
            byte[] data = bfv.s(request.ToString());
            UK(data);
            vU(data);
            bool wasAccepting = acceptData;
            acceptData = false;
            try
            {
                string status = a(0, Y());
                StringBuilder response = new StringBuilder(status).Append("\r\n");
                string line = status;
                while (UU() && (line = a(0, Y())).Length > 0)
                    response.Append(line).Append("\r\n");
                UD(bfv.s(response.ToString()));
                string[] parts = status.Split(' ');
                if (parts.Length < 2 || parts[1] != "200")
                {
                    i(false, false);
                    throw new ru(118, "Firewall error: " + status);
                }
                K(q.J(), q.x(), "Tunnel to " + host + ":" + port + " established.", "");
            }
            finally
            {
                acceptData = wasAccepting;
            }
        }

        /// <summary>
        /// Sends data (ad: 1 request headers, 2 body; body bytes count as upload progress).
        /// </summary>
        public void K(byte[] ac, int ad)
        {
            o(ac, 0, ac.Length, ad);
        }

        public void j(string ac, int ad)
        {
            K(bfv.s(ac), ad);
        }

        public void o(byte[] ac, int ad, int ae, int af)
        {
            byte[] data = ac;
            if (ad != 0 || ae != ac.Length)
            {
                data = new byte[ae];
                Array.Copy(ac, ad, data, 0, ae);
            }
            vU(data);
            c(data.Length, data);
            if (af == 2)
            {
                ckm += data.Length;
                O(0, ckm, data);
            }
        }

        /// <summary>
        /// Waits for the next data and hands on what can be handed on; bytes already received
        /// are handed on first, without waiting.
        /// </summary>
        public override void a()
        {
            if (Deliver())
                return;
            base.a();
        }

        /// <summary>
        /// Reads one line (without CR LF) straight from the connection, whatever AcceptData
        /// says; at the end of the connection whatever is left. The line is also kept in bkt.
        /// </summary>
        public string a(int ac, string ad)
        {
            int at;
            while ((at = IndexOf(rP.i)) < 0 && UU())
                base.a();
            byte[] line = at < 0 ? Take(pendingLength, 0) : Take(at, rP.i.Length);
            bkt = rm.g(line, 0, line.Length);
            return bkt;
        }

        protected internal override void OnReceived(byte[] ac)
        {
            if (pendingLength + ac.Length > pending.Length)
            {
                byte[] larger = new byte[Math.Max(pending.Length * 2, pendingLength + ac.Length)];
                Array.Copy(pending, larger, pendingLength);
                pending = larger;
            }
            Array.Copy(ac, 0, pending, pendingLength, ac.Length);
            pendingLength += ac.Length;
            Deliver();
        }

        /// <summary>
        /// Hands on the received bytes as lines or packets while AcceptData holds; true when
        /// something was handed on.
        /// </summary>
        private bool Deliver()
        {
            if (delivering)
                return false;
            bool any = false;
            delivering = true;
            try
            {
                while (acceptData && pendingLength > 0)
                {
                    byte[] data;
                    bool isLine = false;
                    if (lineMode && eol.Length > 0)
                    {
                        int at = IndexOf(eol);
                        if (at >= 0)
                        {
                            data = Take(at, eol.Length);
                            isLine = true;
                        }
                        else if (pendingLength >= BF())
                            data = Take(BF(), 0);
                        else
                            break;
                    }
                    else
                    {
                        int size = bib.size > 0 ? Math.Min(bib.size, pendingLength) : pendingLength;
                        data = Take(size, 0);
                    }
                    bkw = data.Length;
                    any = true;
                    S(data, isLine);
                }
            }
            finally
            {
                delivering = false;
            }
            return any;
        }

        private int IndexOf(byte[] marker)
        {
            for (int start = 0; start + marker.Length <= pendingLength; start++)
            {
                int matched = 0;
                while (matched < marker.Length && pending[start + matched] == marker[matched])
                    matched++;
                if (matched == marker.Length)
                    return start;
            }
            return -1;
        }

        /// <summary>
        /// Removes count bytes and then skip bytes from the front of the received bytes and
        /// returns the first count.
        /// </summary>
        private byte[] Take(int count, int skip)
        {
            byte[] data = new byte[count];
            Array.Copy(pending, data, count);
            int removed = Math.Min(pendingLength, count + skip);
            Array.Copy(pending, removed, pending, 0, pendingLength - removed);
            pendingLength -= removed;
            return data;
        }
    }
}
