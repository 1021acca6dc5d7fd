using System;

namespace IxraRa.SyneLio
{
    /// <summary>
    /// Proxy settings of the HTTP-based components. AuthScheme: 0 basic, 1 digest,
    /// 2 proprietary, 3 none, 4 NTLM, 5 negotiate. SSL: 0 automatic, 1 always, 2 never, 3 tunnel.
    /// </summary>
    public class Proxy
    {
        private calvirix.tC proxy;

        public Proxy()
        {
            proxy = new calvirix.tC();
        }

        internal Proxy(calvirix.tC proxy)
        {
            this.proxy = proxy ?? new calvirix.tC();
        }

        internal calvirix.tC Unwrap()
        {
            return proxy;
        }

        public int AuthScheme
        {
            get { return proxy.R(); }
            set { proxy.Q(value); }
        }

        public bool AutoDetect
        {
            get { return proxy.o(); }
            set { proxy.o(value); }
        }

        public string Password
        {
            get { return proxy.w(); }
            set { proxy.p(value); }
        }

        public int Port
        {
            get { return proxy.n(); }
            set { proxy.i(value); }
        }

        public string Server
        {
            get { return proxy.p(); }
            set { proxy.B(value); }
        }

        public int SSL
        {
            get { return proxy.C(); }
            set { proxy.L(value); }
        }

        public string User
        {
            get { return proxy.B(); }
            set { proxy.d(value); }
        }
    }
}
