using System;

namespace calvirix
{
    /// <summary>
    /// An HTTP cookie: name, value, expiry, domain, path, secure flag, and whether it was set
    /// by the application (kept when the URL moves to another server). ToString gives the
    /// "name=value" sent in the Cookie header.
    /// </summary>
    internal sealed class OP
    {
        private readonly string name;
        private readonly string value;
        private readonly string expires;
        private readonly string domain;
        private readonly string path;
        private readonly bool secure;
        private readonly bool keep;

        public OP() : this("", "", "", "", "", false, false)
        {
        }

        public OP(string ac, string ad, string ae, string af, string ag, bool ah, bool ai)
        {
            name = ac ?? "";
            value = ad ?? "";
            expires = ae ?? "";
            domain = af ?? "";
            path = ag ?? "";
            secure = ah;
            keep = ai;
        }

        /// <summary>
        /// Parses a Set-Cookie value; null when it has no name.
        /// </summary>
        public static OP g(string ac)
        {
            if (ac == null)
                return null;
            string[] parts = ac.Split(';');
            int equals = parts[0].IndexOf('=');
            if (equals <= 0)
                return null;
            string cookieName = parts[0].Substring(0, equals).Trim();
            string cookieValue = parts[0].Substring(equals + 1).Trim();
            string cookieExpires = "", cookieDomain = "", cookiePath = "";
            bool cookieSecure = false;
            for (int i = 1; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                int at = part.IndexOf('=');
                string key = (at < 0 ? part : part.Substring(0, at)).Trim().ToLowerInvariant();
                string text = at < 0 ? "" : part.Substring(at + 1).Trim();
                if (key == "expires")
                    cookieExpires = text;
                else if (key == "domain")
                    cookieDomain = text;
                else if (key == "path")
                    cookiePath = text;
                else if (key == "secure")
                    cookieSecure = true;
            }
            return new OP(cookieName, cookieValue, cookieExpires, cookieDomain, cookiePath, cookieSecure, false);
        }

        public string F() { return name; }
        public string C() { return value; }
        public string h() { return expires; }
        public string L() { return domain; }
        public string n() { return path; }
        public bool T() { return secure; }

        /// <summary>
        /// True for a cookie the application set itself.
        /// </summary>
        public bool J() { return keep; }

        /// <summary>
        /// The same cookie: same name, domain and path.
        /// </summary>
        public override bool Equals(object obj)
        {
            OP other = obj as OP;
            return other != null && other.name == name
                && string.Equals(other.domain, domain, StringComparison.OrdinalIgnoreCase) && other.path == path;
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        public override string ToString()
        {
            return name + "=" + value;
        }
    }
}
