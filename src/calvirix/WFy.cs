/*
 * Holds the merchant, routing and transport settings shared by the request builders and performs
 * the send-and-parse step for them. M() checks the merchant and routing ids, then wraps a request
 * body in a framed message with the routing id and SGREQ tags. It records the message, passes it
 * to hw and the server URL to DK, stores the reply text and loads it into responseParser before
 * calling the cy() hook. V() and oe() then read reply values under /SGRSP/ for derived classes.
 */
namespace calvirix
{
#pragma warning disable CL4040
    internal class WFy : OF
#pragma warning restore CL4040
    {
        private BitPad genKey = new BitPad();

        private BitPad a60Value = new BitPad();

        private BitPad merchantId = new BitPad();

        private BitPad a18Value = new BitPad();

        private BitPad routingId = new BitPad();

        /// <summary>
        /// Reply parser, reset at each send in M and read by V and oe.
        /// </summary>
        private Cu responseParser = new Cu(null, new object());

        private BitPad serverUrl = new BitPad();

        /// <summary>
        /// Helper shared with WFW, which uses its m and s members; M passes the outgoing message
        /// through its J member.
        /// </summary>
        internal Wbn dyo = new Wbn();

        private BitPad rawRequest = new BitPad();

        private BitPad rawResponse = new BitPad();

        private BitPad language = new BitPad();

        public WFy(object owner, object context) : base(owner, context) { }

        public string x()
        {
            return this.genKey.o();
        }

        public string p()
        {
            return this.a60Value.o();
        }

        public string J()
        {
            return this.a18Value.o();
        }

        public string g()
        {
            return this.merchantId.o();
        }

        public string i()
        {
            return this.routingId.o();
        }

        public string h()
        {
            return this.rawRequest.o();
        }

        public string o()
        {
            return this.rawResponse.o();
        }

        public string T()
        {
            return this.language.o();
        }

        public int o(string value)
        {
            return this.genKey.k(value);
        }

        public int d(string value)
        {
            return this.a60Value.k(value);
        }

        public int J(string value)
        {
            return this.a18Value.k(value);
        }

        public int h(string value)
        {
            return this.merchantId.k(value);
        }

        /// <summary>
        /// An empty value clears the routing id. Any other value must be exactly 6 characters, or
        /// error 501 is raised and the old id stays.
        /// </summary>
        public int C(string value)
        {
            if (this.q(value) == 0)
                return this.routingId.k("");
            else
            {
                if (this.q(value) != 6)
                {
                    throw new ru(501, "Routing Id must be exactly six characters in length.");
                }
                return this.routingId.k(value);
            }
        }

        protected internal int n(string value)
        {
            return this.rawRequest.k(value);
        }

        protected internal int x(string value)
        {
            return this.rawResponse.k(value);
        }

        protected internal int R(string value)
        {
            return this.language.k(value);
        }

        /// <summary>
        /// base.z and base.h run before the fields here are cleared, and the server URL and the ha
        /// value are then set to fixed defaults.
        /// </summary>
        public override void z()
        {
            base.z();

            base.h();
            this.genKey.N();
            this.a60Value.N();
            this.a18Value.N();
            this.merchantId.N();
            this.routingId.N();
            this.serverUrl.k("https://ssl2.vitalps.net/scripts/gateway.dll?transact");
            this.ha("x-Visa-II/x-auth");
            this.rawRequest.N();
            this.rawResponse.N();
            this.language.N();
        }

        /// <summary>
        /// RawRequest and RawResponse can only be read: a write through them returns the current
        /// text without storing anything.
        /// </summary>
        protected internal override string j(FunctionArguments setting)
        {
            if (setting.E("ServerURL"))
            {
                if (setting.e())
                {
                    return serverUrl.o();
                }
                else
                {
                    this.serverUrl.k(setting.F());
                    return "";
                }
            }
            else if (setting.E("RawRequest"))
            {
                return this.h();
            }
            else if (setting.E("RawResponse"))
            {
                return this.o();
            }
            else if (setting.E("Language"))
            {
                if (setting.e())
                {
                    return T();
                }
                else
                {
                    R(setting.F());
                    return "";
                }
            }
            return (base.j(setting));
        }

        protected internal virtual int cy()
        {
            return 0;
        }

        /// <summary>
        /// A missing merchant id or routing id raises error 593 before anything is built or sent.
        /// </summary>
        protected internal int M(BitPad request)
        {
            int result = 0;
            FieldList message = new FieldList();

            this.responseParser.cB();
            if (merchantId.J() == 0)
                throw new ru(593, "You must specify a MerchantId.");
            if (routingId.J() == 0)
                throw new ru(593, "You must specify a RoutingId.");
            this.qg(0);
            // The message is bracketed by E(2) and E(3) around "H4.", the routing id and the SGREQ
            // wrapper. dyo.J then processes the whole message before hw receives its F() form.
            message.E(2);
            message.w('H');
            message.w('4');
            message.w('.');
            message.x(this.i());
            message.x("<SGREQ>");
            message.x(request.o());
            message.x("</SGREQ>");
            message.E(3);
            this.dyo.J(message);
            base.hw(message.F());
            base.DK(serverUrl.o());
            // The raw request is stored from message.u() and the raw response from R(), which is
            // read again for the parser. cy() runs last, so overrides see the parsed reply.
            this.n(message.u());
            x(R());
            this.responseParser.vD(true);
            this.responseParser.vG(R());
            cy();

            return (result);

        }
        
        /// <summary>
        /// Reply text produced by rm.bc over Wy().
        /// </summary>
        protected internal string R()
        {
            return rm.bc(this.Wy());
        }


        /// <summary>
        /// Prefixes the path with /SGRSP/ and returns "" if the parser has no such node; otherwise
        /// it selects the node with vH and returns cW().
        /// </summary>
        protected internal string V(string path)
        {
            BitPad fullPath = new BitPad();
            fullPath.k("/SGRSP/");
            fullPath.p(path);
            if (!this.responseParser.vY(fullPath.o()))
                return ("");
            this.responseParser.vH(fullPath.o());
            return (this.responseParser.cW());
        }

        protected internal bool oe(string path)
        {
            BitPad fullPath = new BitPad();
            fullPath.k("/SGRSP/");
            fullPath.p(path);
            if (this.responseParser.vY(fullPath.o()))
                return (true);
            else
                return (false);
        }

        /// <summary>
        /// Maps "10" to 1, "13" to 2 and "19" to 3; any other text gives 0.
        /// </summary>
        protected internal int oo(string value)
        {
            int result = 0;
            if (this.F(value, "10") == 0)
            {
                result = 1;
            }
            else if (this.F(value, "13") == 0)
            {
                result = 2;
            }
            else if (this.F(value, "19") == 0)
            {
                result = 3;
            }
            return (result);
        }
    }
}
