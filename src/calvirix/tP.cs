using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace calvirix
{
    /// <summary>
    /// HTTP Digest authentication (MD5, qop "auth" when offered): u() takes the challenge of a
    /// WWW-Authenticate or Proxy-Authenticate header, o() the credentials, n() the request, and
    /// i() gives the Authorization value. F() forgets the challenge.
    /// </summary>
    internal sealed class tP
    {
        private string realm = "";
        private string nonce = "";
        private string opaque = "";
        private string algorithm = "";
        private bool qopAuth = false;
        private string user = "";
        private string password = "";
        private string method = "";
        private string uri = "";
        private int nonceCount = 0;

        public tP()
        {
        }

        public void F()
        {
            realm = nonce = opaque = algorithm = "";
            qopAuth = false;
            nonceCount = 0;
        }

        /// <summary>
        /// Reads realm, nonce, opaque, algorithm and qop from a "Digest ..." challenge.
        /// </summary>
        public void u(string ac)
        {
            F();
            string text = ac ?? "";
            int space = text.IndexOf(' ');
            if (space >= 0 && text.Substring(0, space).Trim().Equals("digest", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(space + 1);
            int pos = 0;
            while (pos < text.Length)
            {
                int equals = text.IndexOf('=', pos);
                if (equals < 0)
                    break;
                string key = text.Substring(pos, equals - pos).Trim().TrimStart(',').Trim().ToLowerInvariant();
                string value;
                pos = equals + 1;
                if (pos < text.Length && text[pos] == '"')
                {
                    int close = text.IndexOf('"', pos + 1);
                    if (close < 0)
                        close = text.Length;
                    value = text.Substring(pos + 1, close - pos - 1);
                    pos = close + 1;
                }
                else
                {
                    int comma = text.IndexOf(',', pos);
                    if (comma < 0)
                        comma = text.Length;
                    value = text.Substring(pos, comma - pos).Trim();
                    pos = comma;
                }
                if (pos < text.Length && text[pos] == ',')
                    pos++;
                if (key == "realm")
                    realm = value;
                else if (key == "nonce")
                    nonce = value;
                else if (key == "opaque")
                    opaque = value;
                else if (key == "algorithm")
                    algorithm = value;
                else if (key == "qop")
                    qopAuth = Array.Exists(value.Split(','), q => q.Trim().Equals("auth", StringComparison.OrdinalIgnoreCase));
            }
        }

        public void o(string ac, string ad)
        {
            user = ac ?? "";
            password = ad ?? "";
        }

        /// <summary>
        /// The request the next Authorization value is for (the body is not part of qop "auth").
        /// </summary>
        public void n(string ac, string ad, byte[] ae)
        {
            method = ac ?? "";
            uri = ad ?? "";
        }

        public string i()
        {
            string ha1 = Md5(user + ":" + realm + ":" + password);
            string ha2 = Md5(method + ":" + uri);
            StringBuilder value = new StringBuilder("Digest username=\"");
            value.Append(user).Append("\", realm=\"").Append(realm).Append("\", nonce=\"").Append(nonce);
            value.Append("\", uri=\"").Append(uri).Append('"');
            if (qopAuth)
            {
                nonceCount++;
                string nc = nonceCount.ToString("x8", CultureInfo.InvariantCulture);
                string cnonce = Guid.NewGuid().ToString("N").Substring(0, 16);
                value.Append(", qop=auth, nc=").Append(nc).Append(", cnonce=\"").Append(cnonce).Append('"');
                value.Append(", response=\"").Append(Md5(ha1 + ":" + nonce + ":" + nc + ":" + cnonce + ":auth:" + ha2)).Append('"');
            }
            else
                value.Append(", response=\"").Append(Md5(ha1 + ":" + nonce + ":" + ha2)).Append('"');
            if (algorithm.Length > 0)
                value.Append(", algorithm=").Append(algorithm);
            if (opaque.Length > 0)
                value.Append(", opaque=\"").Append(opaque).Append('"');
            return value.ToString();
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.GetEncoding(28591).GetBytes(text));
                StringBuilder hex = new StringBuilder();
                foreach (byte b in hash)
                    hex.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                return hex.ToString();
            }
        }
    }
}
