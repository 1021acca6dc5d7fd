using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Xunit;

namespace IxraRa.SyneLio.Tests
{
    /// <summary>
    /// The TCP transport tE and the HTTP client OF against loopback listeners started here.
    /// </summary>
    public class TransportTests
    {
        private sealed class Owner : calvirix.vi
        {
            public bool Accept;
            public string Subject = "";
            public string Status = "";

            public void FireSSLStatus(string message)
            {
                Status = message;
            }

            public void FireSSLServerAuthentication(byte[] certEncoded, string subject, string issuer, string status, bool[] accept)
            {
                Subject = subject;
                accept[0] = Accept;
            }
        }

        private sealed class Probe : calvirix.tE
        {
            public readonly MemoryStream Received = new MemoryStream();
            public bool Connected;

            public Probe(object owner) : base(owner, null)
            {
            }

            public override void S(byte[] ac, bool ad)
            {
                Received.Write(ac, 0, ac.Length);
            }

            public override void D(int ac, string ad)
            {
                Connected = true;
            }
        }

        private static TcpListener Listen()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        private static int PortOf(TcpListener listener)
        {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Serves one connection: reads one chunk and answers it upper-cased.
        /// </summary>
        private static Thread ServeOnce(TcpListener listener, Func<Stream, Stream> wrap)
        {
            Thread thread = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (Stream stream = wrap(client.GetStream()))
                {
                    byte[] buffer = new byte[256];
                    int read = stream.Read(buffer, 0, buffer.Length);
                    byte[] answer = Encoding.ASCII.GetBytes(Encoding.ASCII.GetString(buffer, 0, read).ToUpperInvariant());
                    stream.Write(answer, 0, answer.Length);
                    stream.Flush();
                    Thread.Sleep(200);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }

        private static string RoundTrip(Probe probe, int port, string text)
        {
            probe.Y("127.0.0.1", port);
            probe.vU(Encoding.ASCII.GetBytes(text));
            while (probe.Received.Length < text.Length)
                probe.a();
            probe.i(false, false);
            return Encoding.ASCII.GetString(probe.Received.ToArray());
        }

        [Fact]
        public void TcpRoundTrip()
        {
            TcpListener listener = Listen();
            ServeOnce(listener, s => s);
            Probe probe = new Probe(null);
            probe.J(3);
            Assert.Equal("HELLO HOST", RoundTrip(probe, PortOf(listener), "hello host"));
            Assert.True(probe.Connected);
            listener.Stop();
        }

        [Fact]
        public void TlsServerAuthenticationDecides()
        {
            X509Certificate2 cert = TestCertificate.Create();
            TcpListener listener = Listen();
            ServeOnce(listener, s =>
            {
                SslStream ssl = new SslStream(s, false);
                ssl.AuthenticateAsServer(cert, false, SslProtocols.Tls12, false);
                return ssl;
            });
            Owner owner = new Owner { Accept = true };
            Probe probe = new Probe(owner);
            probe.J(1);
            Assert.Equal("SECRET", RoundTrip(probe, PortOf(listener), "secret"));
            Assert.Equal("CN=localhost", owner.Subject);
            Assert.Contains("TLS", owner.Status);
            listener.Stop();
        }

        [Fact]
        public void TimeoutRaises301()
        {
            TcpListener listener = Listen();
            Thread holder = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                    Thread.Sleep(3000);
            });
            holder.IsBackground = true;
            holder.Start();
            Probe probe = new Probe(null);
            probe.J(3);
            probe.z(1);
            probe.Y("127.0.0.1", PortOf(listener));
            calvirix.ru error = Assert.Throws<calvirix.ru>(() => probe.a());
            Assert.Equal(301, error.u());
            listener.Stop();
        }

        [Fact]
        public void ConnectionRefusedRaises10061()
        {
            TcpListener listener = Listen();
            int port = PortOf(listener);
            listener.Stop();
            Probe probe = new Probe(null);
            probe.J(3);
            calvirix.ru error = Assert.Throws<calvirix.ru>(() => probe.Y("127.0.0.1", port));
            Assert.Equal(10061, error.u());
            Assert.False(probe.UU());
        }

        [Fact]
        public void HttpPostThroughOF()
        {
            TcpListener listener = Listen();
            Thread server = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StringBuilder head = new StringBuilder();
                    while (!head.ToString().Contains("\r\n\r\n"))
                        head.Append((char)stream.ReadByte());
                    string headers = head.ToString();
                    int at = headers.IndexOf("Content-Length:", StringComparison.OrdinalIgnoreCase);
                    int length = int.Parse(headers.Substring(at + 15, headers.IndexOf("\r\n", at, StringComparison.Ordinal) - at - 15).Trim());
                    byte[] body = new byte[length];
                    for (int got = 0; got < length; )
                        got += stream.Read(body, got, length - got);
                    string reply = headers.StartsWith("POST /path ", StringComparison.Ordinal) ? Encoding.ASCII.GetString(body).ToUpperInvariant() : "BAD";
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n" + reply);
                    stream.Write(answer, 0, answer.Length);
                }
            });
            server.IsBackground = true;
            server.Start();
            calvirix.OF http = new calvirix.OF(null, null);
            http.ha("text/plain");
            http.hw(Encoding.ASCII.GetBytes("amount=1000"));
            http.DK("http://127.0.0.1:" + PortOf(listener) + "/path");
            Assert.Equal("AMOUNT=1000", Encoding.ASCII.GetString(http.Wy()));
            Assert.Contains("200", http.oz());
            listener.Stop();
        }
    }
}
