/*
 * Holds the gateway settings used by the transaction classes: merchant and routing ids, two other
 * request values, the server address and the language. It also sends one request through t. t
 * checks the merchant and routing ids and wraps the caller's body in a framed packet. It passes
 * that packet and the server address to base methods, records the raw request and reply, loads the
 * reply into responseReader, and then calls the DF hook. Subclasses read reply fields through B
 * and w. P exposes ServerURL, RawRequest, RawResponse and Language as named settings, and Fj
 * restores the defaults.
 */
using System;

namespace quadeNex
{
    class ssI : bp
    {
        /// <summary>
        /// Sent as A3 by ssT.v, which reads it through base.V(); Fj clears it.
        /// </summary>
        private Nq requestA3 = new Nq();

        private Nq secondaryId = new Nq();

        private Nq merchantId = new Nq();

        private Nq requestA18 = new Nq();

        /// <summary>
        /// Written through y, so it is either empty or exactly six characters; Fj clears it, and t
        /// refuses to send while it is empty.
        /// </summary>
        private Nq routingId = new Nq();

        /// <summary>
        /// Reply parser. t clears it before each send and loads it afterwards, so B and w always
        /// describe the most recent call to t.
        /// </summary>
        private qH responseReader = new qH(null, new System.Object());

        private Nq serverUrl = new Nq();

        /// <summary>
        /// t applies it to the outgoing packet, and ssT uses it for field formatting.
        /// </summary>
        internal sef ckj = new sef();

        private Nq rawRequest = new Nq();

        private Nq rawResponse = new Nq();

        private Nq language = new Nq();

        public ssI(object owner, object context) : base(owner, context)
        {
        }

        public string V()
        {
            return requestA3.H();
        }

        public string d()
        {
            return this.secondaryId.H();
        }

        public string R()
        {
            return this.requestA18.H();
        }

        public string c()
        {
            return this.merchantId.H();
        }

        public string l()
        {
            return this.routingId.H();
        }

        public string x()
        {
            return this.rawRequest.H();
        }

        public string J()
        {
            return this.rawResponse.H();
        }

        public string f()
        {
            return this.language.H();
        }

        public int l(string value)
        {
            return requestA3.i(value);
        }

        public int A(string value)
        {
            return this.secondaryId.i(value);
        }

        public int c(string value)
        {
            return this.requestA18.i(value);
        }

        public int H(string value)
        {
            return this.merchantId.i(value);
        }

        /// <summary>
        /// An empty value clears the routing id, and any length other than six throws 501 without
        /// changing it. Example: "123456" is stored, while "12345" throws.
        /// </summary>
        public int y(string value)
        {
            bool skip = !(((NK)this).s(value) == 0);

            if (!skip)
                return this.routingId.i("");
            else
            {
                skip = ((NK)this).s(value) == 6;

                if (!skip)
                    throw new Nl(501, "Routing Id must be exactly six characters in length.");

                return this.routingId.i(value);
            }
        }

        protected internal int m(string value)
        {
            return rawRequest.i(value);
        }

        protected internal int p(string value)
        {
            return this.rawResponse.i(value);
        }

        protected internal int k(string value)
        {
            return this.language.i(value);
        }

        public override void Fj()
        {
            base.Fj();

            A();

            requestA3.u();

            this.requestA18.u();

            this.merchantId.u();

            this.routingId.u();

            // Reset puts back the default gateway address, so any ServerURL set earlier is lost.
            this.serverUrl.i("https://ssl2.vitalps.net/scripts/gateway.dll?transact");

            Eq("x-Visa-II/x-auth");

            this.rawRequest.u();

            this.rawResponse.u();

            this.language.u();

            return;
        }

        /// <summary>
        /// For ServerURL and Language, m() true returns the current value, and false stores p() and
        /// returns an empty string. RawRequest and RawResponse have no write branch, so they return
        /// their value either way. Any other name goes to base.P.
        /// </summary>
        protected internal override string P(Nb setting)
        {
            bool skip = !setting.s("ServerURL");

            if (!skip)
            {
                skip = !setting.m();

                if (!skip)
                    return this.serverUrl.H();
                else
                {
                    this.serverUrl.i(setting.p());

                    return "";
                }
            }
            else
            {
                skip = !setting.s("RawRequest");

                if (!skip)
                {
                    return x();
                }
                else
                {
                    skip = !setting.s("RawResponse");

                    if (!skip)
                    {
                        return J();
                    }
                    else
                    {
                        skip = !setting.s("Language");

                        if (!skip)
                        {
                            skip = !setting.m();

                            if (!skip)
                                return f();
                            else
                            {
                                k(setting.p());

                                return "";
                            }
                        }
                        else
                            return base.P(setting);
                    }
                }
            }
        }

        /// <summary>
        /// Hook that t calls last, once the reply is loaded; ssT overrides it to copy reply fields.
        /// t ignores its return value.
        /// </summary>
        protected internal virtual int DF()
        {
            return 0;
        }

        /// <summary>
        /// Sends one request body and loads the reply. If the merchant or routing id is empty, it
        /// throws 593 before any packet is built. It returns 0.
        /// </summary>
        protected internal int t(Nq request)
        {
            int result = 0;

            rM packet = new rM();

            // The reader is cleared first, so a validation failure below leaves no stale reply for
            // B and w to read.
            this.responseReader.rd();

            bool valid = !(this.merchantId.m() == 0);

            if (!valid)
                throw new Nl(593, "You must specify a MerchantId.");

            valid = !(this.routingId.m() == 0);

            if (!valid)
                throw new Nl(593, "You must specify a RoutingId.");

            Ti(0);

            // The packet is byte 2, the text "H4.", the routing id, the body wrapped in SGREQ
            // tags, and then byte 3. Example: routing id "123456" and body "X" give 2,
            // "H4.123456<SGREQ>X</SGREQ>", 3.
            packet.f((Byte)2);

            packet.o('H');

            packet.o('4');

            packet.o('.');

            packet.y(this.l());

            packet.y("<SGREQ>");

            packet.y(request.H());

            packet.y("</SGREQ>");

            packet.f((Byte)3);

            // ckj.E runs on the finished frame before ED takes the packet's bytes.
            this.ckj.E(packet);

            ED(packet.i());

            GS(this.serverUrl.H());

            // The raw packet and E() are kept for the RawRequest and RawResponse settings; E() is
            // read only after GS has run.
            m(packet.V());

            this.p(E());

            this.responseReader.cc(true);

            this.responseReader.m(E());

            // Runs last, so subclass parsing sees the freshly loaded reader.
            DF();

            return result;
        }

        /// <summary>
        /// Turns the base df() value into a string with NH.uI; t reads it twice, once to record it
        /// and once to load the reader.
        /// </summary>
        protected internal String E()
        {
            return NH.uI(df());
        }

        /// <summary>
        /// Prefixes the path with /SGRSP/ and returns that element's text. It returns an empty
        /// string when the element is absent, so a missing element looks the same as an empty one.
        /// Example: B("A83") reads /SGRSP/A83.
        /// </summary>
        protected internal String B(string path)
        {
            Nq fullPath = new Nq();

            fullPath.i("/SGRSP/");

            fullPath.W(path);

            if (!this.responseReader.cG(fullPath.H()))
                return "";
            else
            {
                this.responseReader.cS(fullPath.H());

                return this.responseReader.rP();
            }
        }

        /// <summary>
        /// Uses the same /SGRSP/ prefix as B, but only reports whether the element exists.
        /// </summary>
        protected internal bool w(string path)
        {
            Nq fullPath = new Nq();

            fullPath.i("/SGRSP/");

            fullPath.W(path);

            if (this.responseReader.cG(fullPath.H()))
                return true;
            else
                return false;
        }

        /// <summary>
        /// R returning 0 counts as a match. "10" gives 1, "13" gives 2, "19" gives 3, and any other
        /// code gives 0.
        /// </summary>
        protected internal int lr(string code)
        {
            int result = 0;

            bool skip = !(R(code, "10") == 0);

            if (!skip)
            {
                result = 1;
            }
            else
            {
                skip = !(R(code, "13") == 0);

                if (!skip)
                {
                    result = 2;
                }
                else
                {
                    skip = !(R(code, "19") == 0);

                    if (!skip)
                    {
                        result = 3;
                    }
                }
            }

            return result;
        }
    }
}
