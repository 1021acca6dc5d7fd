// Stand-in processor hosts: the common part. The processors' hosts can't be had here; each family file in this
// folder plays its host on 127.0.0.1, computing its answers from the requests it gets. This file holds the listener
// (plain or TLS), the HTTP/1.1 reading and writing the HTTP families share, and the registry by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Stubs
{
    /// <summary>Names the stand-in host a class plays; the class has a constructor taking no arguments.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StandInAttribute : Attribute
    {
        public StandInAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>A stand-in host: it serves one accepted connection at a time per thread.</summary>
    public abstract class StandInHost
    {
        /// <summary>Serves one connection until it closes.</summary>
        public abstract void Serve(Stream stream);

        /// <summary>An amount in cents as text with two decimals ("-1.25").</summary>
        protected static string Money(long cents) => (cents / 100m).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>A stand-in host spoken to over HTTP POST (or GET).</summary>
    public abstract class HttpStandInHost : StandInHost
    {
        public abstract HttpAnswer Handle(HttpRequest request);

        public override void Serve(Stream stream)
        {
            while (true)
            {
                var request = HttpRequest.Read(stream);
                if (request == null) return;
                HttpAnswer answer;
                try { answer = Handle(request); }
                catch (Exception e) { answer = new HttpAnswer(500, "text/plain", e.Message); }
                answer.Write(stream);
                if (request.Header("Connection").Equals("close", StringComparison.OrdinalIgnoreCase)) return;
            }
        }
    }

    public sealed class HttpRequest
    {
        public string Method = "", Path = "";
        public readonly Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        /// <summary>The body as text, one char per byte.</summary>
        public string Text => Latin1.GetString(Body);

        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : "";

        public static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        /// <summary>Reads one request; null at the end of the stream.</summary>
        public static HttpRequest Read(Stream s)
        {
            string line = ReadLine(s);
            while (line == "") line = ReadLine(s);
            if (line == null) return null;
            var parts = line.Split(' ');
            var r = new HttpRequest { Method = parts[0], Path = parts.Length > 1 ? parts[1] : "/" };
            for (string h = ReadLine(s); !string.IsNullOrEmpty(h); h = ReadLine(s))
            {
                int c = h.IndexOf(':');
                if (c > 0) r.Headers[h.Substring(0, c).Trim()] = h.Substring(c + 1).Trim();
            }
            if (r.Header("Transfer-Encoding").Equals("chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                for (int n = Convert.ToInt32(ReadLine(s).Split(';')[0].Trim(), 16); n > 0; n = Convert.ToInt32(ReadLine(s).Split(';')[0].Trim(), 16))
                {
                    body.Write(ReadExactly(s, n), 0, n);
                    ReadLine(s);
                }
                ReadLine(s);
                r.Body = body.ToArray();
            }
            else if (int.TryParse(r.Header("Content-Length"), out int len))
                r.Body = ReadExactly(s, len);
            return r;
        }

        static string ReadLine(Stream s)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (b == '\n') return sb.ToString().TrimEnd('\r');
                sb.Append((char)b);
            }
            return sb.Length > 0 ? sb.ToString() : null;
        }

        internal static byte[] ReadExactly(Stream s, int n)
        {
            var buf = new byte[n];
            for (int got = 0, k; got < n; got += k)
                if ((k = s.Read(buf, got, n - got)) <= 0) throw new EndOfStreamException();
            return buf;
        }
    }

    public sealed class HttpAnswer
    {
        public int Status;
        public string ContentType;
        public byte[] Body;

        public HttpAnswer(int status, string contentType, string body)
            : this(status, contentType, HttpRequest.Latin1.GetBytes(body)) { }

        public HttpAnswer(int status, string contentType, byte[] body)
        {
            Status = status; ContentType = contentType; Body = body;
        }

        public void Write(Stream s)
        {
            var head = "HTTP/1.1 " + Status + (Status == 200 ? " OK" : " Error") + "\r\nContent-Type: " + ContentType +
                       "\r\nContent-Length: " + Body.Length + "\r\n\r\n";
            var h = HttpRequest.Latin1.GetBytes(head);
            s.Write(h, 0, h.Length);
            s.Write(Body, 0, Body.Length);
            s.Flush();
        }
    }

    /// <summary>A listener on 127.0.0.1 that hands every accepted connection to a stand-in host.</summary>
    public sealed class Listener : IDisposable
    {
        readonly TcpListener listener;
        readonly StandInHost host;
        readonly X509Certificate2 certificate;

        public int Port { get; }
        public string Name { get; }

        /// <summary>The names of the stand-in hosts in this program.</summary>
        public static IEnumerable<string> Names =>
            Assembly.GetExecutingAssembly().GetTypes().Select(t => t.GetCustomAttribute<StandInAttribute>()).Where(a => a != null).Select(a => a.Name);

        /// <summary>Starts the stand-in host <paramref name="name"/> on 127.0.0.1:<paramref name="port"/> (0: a free port),
        /// over TLS when a certificate with its private key is given.</summary>
        public static Listener Start(string name, int port, X509Certificate2 certificate = null)
        {
            var type = Assembly.GetExecutingAssembly().GetTypes()
                .FirstOrDefault(t => string.Equals(t.GetCustomAttribute<StandInAttribute>()?.Name, name, StringComparison.OrdinalIgnoreCase));
            if (type == null) throw new ArgumentException("no stand-in host named " + name);
            return new Listener(name, (StandInHost)Activator.CreateInstance(type), port, certificate);
        }

        public Listener(string name, StandInHost host, int port, X509Certificate2 certificate)
        {
            Name = name;
            this.host = host;
            this.certificate = certificate;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = name }.Start();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    client.ReceiveTimeout = 30000;
                    Stream stream = client.GetStream();
                    if (certificate != null)
                    {
                        var ssl = new SslStream(stream, false);
                        ssl.AuthenticateAsServer(certificate, false, SslProtocols.Tls12, false);
                        stream = ssl;
                    }
                    host.Serve(stream);
                }
                catch (Exception e) when (e is IOException || e is SocketException || e is AuthenticationException || e is ObjectDisposedException)
                {
                }
            }
        }

        public void Dispose() => listener.Stop();
    }
}
