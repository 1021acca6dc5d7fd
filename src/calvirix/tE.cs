using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace calvirix
{
    /// <summary>
    /// TCP client under the TSYS engines (Wnm) and the HTTP client (sW/OF): connects to the remote
    /// host and port with a timeout, optionally over TLS (SSLStartMode 0 auto / 1 implicit /
    /// 2 explicit / 3 none), sends bytes and hands every received chunk to S(byte[], bool).
    /// Connected/Disconnected/Error go to the hooks D/t/f that the engines override; the timeout
    /// and the Config settings are those of ty.
    /// Timeouts raise ru 301; a refused or failed connection raises ru with the socket error code
    /// (10061 for connection refused).
    /// </summary>
    internal class tE : ty
    {
        protected internal object bga;
        /// <summary>
        /// Firewall (tunnel) settings of the connection.
        /// </summary>
        public tF q = new tF();
        protected internal object ctOwner;
        private string remoteHost = "";
        private int remotePort = 0;
        private string localHost = "";
        private int localPort = 0;
        private int sslStartMode = 0;
        private bool keepAlive = false;
        private bool linger = true;
        private int inBufferSize = 4096;
        private int maxLineLength = 2048;
        private bool connected = false;
        private Socket socket = null;
        private Stream stream = null;
        private SslStream sslStream = null;
        private mX serverCert = null;
        private mX sslCert = new mX();
        private mX acceptCert = new mX();
        private int sslProvider = 0;
        private int sslEnabledProtocols = 3072 | 768 | 192;

        public tE(object ac, object ad) : base(ad)
        {
            ctOwner = ac;
            bga = ad != null ? ad : new object();
        }

        /// <summary>
        /// True when the system proxy settings can be asked for a proxy (used by OF before it
        /// applies an automatic proxy).
        /// </summary>
        public static bool CV()
        {
            try
            {
                return WebRequest.DefaultWebProxy != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up the system proxy for url; host stays unchanged and port -1 when the url is
        /// reached directly.
        /// </summary>
        public static void o(string ac, ref string ad, ref int ae)
        {
            try
            {
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                Uri uri = new Uri(ac);
                if (proxy == null || proxy.IsBypassed(uri))
                    return;
                Uri via = proxy.GetProxy(uri);
                if (via == null || via == uri)
                    return;
                ad = via.Host;
                ae = via.Port;
            }
            catch (Exception)
            {
            }
        }

        // Settings.
        public string mm() { return remoteHost; }
        public virtual void ve(string ac) { remoteHost = ac ?? ""; }
        public int mr() { return remotePort; }
        public virtual void vN(int ac)
        {
            if (ac < 0 || ac > 65535)
                throw new ru(502, "Invalid port number.");
            remotePort = ac;
        }
        // LocalHost and LocalPort: the interface and port the connection binds to (empty and 0:
        // any).
        public string mF() { return localHost; }
        public void vI(string ac) { localHost = ac ?? ""; }
        public int mC() { return localPort; }
        public void vH(int ac)
        {
            if (ac < 0 || ac > 65535)
                throw new ru(502, "Invalid port number.");
            localPort = ac;
        }
        public int Ch() { return sslStartMode; }
        public void J(int ac)
        {
            if (ac < 0 || ac > 3)
                throw new ru(502, "Invalid SSLStartMode.");
            sslStartMode = ac;
        }
        public virtual bool Uf() { return keepAlive; }
        public virtual void Uf(bool ac) { keepAlive = ac; }
        public bool Bo() { return linger; }
        public void Bo(bool ac) { linger = ac; }
        public int vy() { return inBufferSize; }
        public void vy(int ac) { inBufferSize = ac > 0 ? ac : 4096; }
        public int BF() { return maxLineLength; }
        public void BF(int ac) { maxLineLength = ac; }
        public int Cx() { return sslEnabledProtocols; }
        public void Cx(int ac) { sslEnabledProtocols = ac; }
        // SSLAcceptServerCert, SSLCert, SSLProvider, SSLServerCert.
        public mX Ce() { return acceptCert; }
        public void vB(mX ac) { acceptCert = ac ?? new mX(); }
        public mX CI() { return sslCert; }
        public void vM(mX ac) { sslCert = ac ?? new mX(); }
        public int CJ() { return sslProvider; }
        public void vF(int ac) { sslProvider = ac; }
        public mX CU() { return serverCert ?? new mX(); }
        /// <summary>
        /// The application protocol negotiated in the TLS handshake (ALPN); SslStream of .NET
        /// Framework does not negotiate one, so it is always empty.
        /// </summary>
        public string h() { return ""; }
        /// <summary>
        /// The server certificate, for the channel binding of NTLM.
        /// </summary>
        public mX J() { return CU(); }

        /// <summary>
        /// The idle action: nothing to do.
        /// </summary>
        public void m()
        {
        }

        public virtual bool UU()
        {
            return connected;
        }

        /// <summary>
        /// Connected = true connects to the remote host and port set before; false disconnects.
        /// </summary>
        public virtual void UU(bool ac)
        {
            if (ac)
            {
                if (!connected)
                    Y(remoteHost, remotePort);
            }
            else
                i(false, false);
        }

        /// <summary>
        /// Connects to host:port within the timeout and starts TLS unless SSLStartMode is 3 (none)
        /// or 2 (explicit). Fires D(0, "Connected").
        /// </summary>
        public virtual void Y(string ac, int ad)
        {
            if (connected)
                return;
            if (ac == null || ac.Length == 0)
                throw new ru(101, "No remote host specified.");
            remoteHost = ac;
            remotePort = ad;
            Socket sock = null;
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(ac);
                if (addresses.Length == 0)
                    throw new ru(11001, "Host not found: " + ac);
                IPAddress address = addresses[0];
                foreach (IPAddress candidate in addresses)
                {
                    if (candidate.AddressFamily == AddressFamily.InterNetwork)
                    {
                        address = candidate;
                        break;
                    }
                }
                sock = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                sock.NoDelay = true;
                if (localHost.Length > 0 || localPort != 0)
                    sock.Bind(new IPEndPoint(localHost.Length > 0 ? IPAddress.Parse(localHost) : (address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any), localPort));
                IAsyncResult pending = sock.BeginConnect(new IPEndPoint(address, ad), null, null);
                int waitMs = B() > 0 ? B() * 1000 : -1;
                if (!pending.AsyncWaitHandle.WaitOne(waitMs))
                {
                    sock.Close();
                    throw new ru(301, "Timeout.");
                }
                sock.EndConnect(pending);
                if (keepAlive)
                    sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            }
            catch (SocketException e)
            {
                if (sock != null)
                    sock.Close();
                ru error = new ru(e.ErrorCode, "Cannot connect to " + ac + ":" + ad + ": " + e.Message);
                f(error.u(), error.Message);
                throw error;
            }
            socket = sock;
            stream = new NetworkStream(sock, true);
            connected = true;
            if (sslStartMode == 0 || sslStartMode == 1)
                p(true);
            D(0, "Connected");
        }

        /// <summary>
        /// Starts TLS on the open connection (SSLStartMode 2 calls this itself when it needs to).
        /// The owner's SSLServerAuthentication event decides on the server certificate.
        /// </summary>
        public void p(bool ac)
        {
            if (!ac || sslStream != null || stream == null)
                return;
            sslStream = new SslStream(stream, false, new RemoteCertificateValidationCallback(ValidateServer), new LocalCertificateSelectionCallback(SelectClient));
            try
            {
                sslStream.ReadTimeout = B() > 0 ? B() * 1000 : Timeout.Infinite;
                X509CertificateCollection clientCerts = new X509CertificateCollection();
                if (sslCert != null && sslCert.Q() != null)
                    clientCerts.Add(sslCert.Q());
                sslStream.AuthenticateAsClient(remoteHost, clientCerts, (SslProtocols)(sslEnabledProtocols & (3072 | 768 | 192)), false);
            }
            catch (Exception e)
            {
                sslStream = null;
                i(false, false);
                ru error = e as ru;
                if (error == null)
                    error = new ru(e, 270, "SSL handshake failed: " + ru.F(e));
                throw error;
            }
            stream = sslStream;
            FireSSLStatus("TLS negotiated: " + sslStream.SslProtocol.ToString() + ", " + sslStream.CipherAlgorithm.ToString());
        }

        private bool ValidateServer(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            if (certificate == null)
                return false;
            serverCert = new mX(certificate.GetRawCertData());
            bool[] accept = new bool[] { errors == SslPolicyErrors.None || acceptCert.F(serverCert) };
            string status = errors == SslPolicyErrors.None ? "OK" : errors.ToString();
            FireSSLServerAuthentication(certificate.GetRawCertData(), certificate.Subject, certificate.Issuer, status, accept);
            if (!accept[0])
                throw new ru(271, "Server certificate rejected: " + status);
            return true;
        }

        private X509Certificate SelectClient(object sender, string targetHost, X509CertificateCollection local, X509Certificate remote, string[] issuers)
        {
            return local != null && local.Count > 0 ? local[0] : null;
        }

        public virtual void FireSSLStatus(string ac)
        {
            if (ctOwner is vi)
                ((vi)ctOwner).FireSSLStatus(ac);
        }

        public virtual void FireSSLServerAuthentication(byte[] ac, string ad, string ae, string af, bool[] ag)
        {
            if (ctOwner is vi)
                ((vi)ctOwner).FireSSLServerAuthentication(ac, ad, ae, af, ag);
        }

        /// <summary>
        /// Sends all of ac.
        /// </summary>
        public virtual void vU(byte[] ac)
        {
            if (!connected || stream == null)
                throw new ru(107, "Not connected.");
            try
            {
                stream.Write(ac, 0, ac.Length);
                stream.Flush();
            }
            catch (IOException e)
            {
                Close(e.Message);
                throw new ru(e, 108, "Cannot send data: " + ru.F(e));
            }
        }

        /// <summary>
        /// Waits up to the timeout for incoming data and hands it to S(byte[], false). A closed
        /// connection fires Disconnected and returns; no data within the timeout raises 301.
        /// </summary>
        public virtual void a()
        {
            UX(B() > 0 ? B() * 1000 : -1, true);
        }

        /// <summary>
        /// Hands over whatever has arrived, without waiting. (Named DoEvents here: the name q of
        /// the compiled class is taken by the firewall settings below in C#.)
        /// </summary>
        public virtual void DoEvents()
        {
            UX(0);
        }

        /// <summary>
        /// Waits at most ac milliseconds for data; returns quietly when none came.
        /// </summary>
        public void UX(int ac)
        {
            UX(ac, false);
        }

        private void UX(int ac, bool failOnTimeout)
        {
            if (!connected || stream == null)
            {
                if (failOnTimeout)
                    throw new ru(107, "Not connected.");
                return;
            }
            if (sslStream == null)
            {
                if (!socket.Poll(ac < 0 ? -1 : ac * 1000, SelectMode.SelectRead))
                {
                    if (failOnTimeout)
                        throw new ru(301, "Timeout.");
                    return;
                }
            }
            else
                stream.ReadTimeout = ac <= 0 ? (ac == 0 ? 1 : Timeout.Infinite) : ac;
            byte[] buffer = new byte[inBufferSize];
            int read;
            try
            {
                read = stream.Read(buffer, 0, buffer.Length);
            }
            catch (IOException e)
            {
                SocketException se = e.InnerException as SocketException;
                if (se != null && (se.SocketErrorCode == SocketError.TimedOut || se.SocketErrorCode == SocketError.WouldBlock))
                {
                    if (failOnTimeout)
                        throw new ru(301, "Timeout.");
                    return;
                }
                Close(e.Message);
                return;
            }
            if (read <= 0)
            {
                Close("Connection closed by remote host.");
                return;
            }
            byte[] data = new byte[read];
            Array.Copy(buffer, data, read);
            OnReceived(data);
        }

        /// <summary>
        /// Every received chunk comes here first; sW frames it into lines and packets before S.
        /// </summary>
        protected internal virtual void OnReceived(byte[] ac)
        {
            S(ac, false);
        }

        private void Close(string reason)
        {
            if (!connected)
                return;
            connected = false;
            try
            {
                if (stream != null)
                    stream.Close();
                if (socket != null)
                    socket.Close();
            }
            catch (Exception)
            {
            }
            stream = null;
            sslStream = null;
            socket = null;
            t(0, reason);
        }

        /// <summary>
        /// Disconnects (ad = true: abortive, without the Disconnected event).
        /// </summary>
        public void i(bool ac, bool ad)
        {
            if (!connected)
                return;
            if (ad)
            {
                connected = false;
                try
                {
                    stream.Close();
                    socket.Close();
                }
                catch (Exception)
                {
                }
                stream = null;
                sslStream = null;
                socket = null;
                return;
            }
            Close("Disconnected.");
        }

        public void w()
        {
            i(false, false);
        }

        /// <summary>
        /// Dispose: drops the connection without the Disconnected event.
        /// </summary>
        public override void Dispose()
        {
            i(false, true);
        }

        /// <summary>
        /// Interrupt: closes the connection so a pending wait ends.
        /// </summary>
        public virtual void j()
        {
            i(false, true);
        }

        /// <summary>
        /// Restores the defaults of the transport.
        /// </summary>
        public virtual void z()
        {
            i(false, true);
            remoteHost = "";
            remotePort = 0;
            z(30);
            sslStartMode = 0;
            keepAlive = false;
            linger = true;
            inBufferSize = 4096;
            serverCert = null;
            acceptCert = new mX();
            sslCert = new mX();
        }

        protected internal override string j(FunctionArguments ac)
        {
            if (ac.E("SSLEnabledProtocols"))
            {
                if (ac.e())
                    return sslEnabledProtocols.ToString();
                sslEnabledProtocols = ac.q();
                return "";
            }
            if (ac.E("ConnectionTimeout") || ac.E("Timeout"))
            {
                if (ac.e())
                    return B().ToString();
                z(ac.q());
                return "";
            }
            if (ac.E("InBufferSize"))
            {
                if (ac.e())
                    return inBufferSize.ToString();
                vy(ac.q());
                return "";
            }
            return base.j(ac);
        }

        // Hooks the engines override.
        public virtual void S(byte[] ac, bool ad)
        {
        }

        public virtual void D(int ac, string ad)
        {
        }

        public virtual void t(int ac, string ad)
        {
        }

        public override void f(int ac, string ad)
        {
        }
    }
}
