/*
 * Builds and sends three kinds of authorization request, which differ in the A10 code and in which
 * amount, reference and optional fields they carry. Each builder first validates with Y(false),
 * then appends shared fields, the A21 POS block from V() and the card data from E(). It then hands
 * the request to WFy.M, which sends it and fills the reply through cy(). The constructor keeps the
 * owner as WEb when it is one, so f() can forward errors, and runs z() to load defaults.
 */
namespace calvirix
{
#pragma warning disable CL4040
    internal sealed class WFn : WFW
#pragma warning restore CL4040
    {
        private WEb component;

        private BitPad a29Value = new BitPad();

        private BitPad a28Value = new BitPad();

        public WFn(object owner, object context)
            : base(owner, context)
        {
            if (owner is WEb)
            {
                component = (WEb)owner;
            }
            // Exceptions of type ru from the initial reset are swallowed, so construction does not
            // fail on them.
            try
            {
                this.z();
            }
            catch (ru)
            {
            }
        }

        /// <summary>
        /// Errors are dropped when the owner was not a WEb.
        /// </summary>
        public override void f(int code, string message)
        {
            if (this.component != null)
                this.component.FireError(code, message);
        }


        public string E()
        {
            return this.t.p();
        }

        public string R()
        {
            return this.a29Value.o();
        }

        public string k()
        {
            return this.a28Value.o();
        }


        public WFF w()
        {
            return this.iL();
        }

        /// <summary>
        /// Hides WFW.k(string): it sets t.i(1) before storing the value in t through s() and
        /// returns s()'s result, so dxt is not touched.
        /// </summary>
        public int k(string value)
        {
            this.t.i(1);
            return this.t.s(value);
        }

        public int B(string value)
        {
            return this.a29Value.k(value);
        }

        public int p(string value)
        {
            return this.a28Value.k(value);
        }


        /// <summary>
        /// After WFW's defaults, clears the card text, the A28 and A29 values and the response.
        /// base.Y(true) reaches WFW's boolean setter, so flag ends up true here; this.Y would run
        /// the validator instead.
        /// </summary>
        public override void z()
        {
            base.z();

            this.k("");
            this.B("");
            this.p("");
            this.response.Wa();
            base.Y(true);
        }

        /// <summary>
        /// Requires dxo to hold a positive amount according to C(), otherwise error 593. The casts
        /// to WFy select the merchant id and the A60 text, because WFW's g() and p() return
        /// integers and this class's p() builds a request.
        /// </summary>
        public int n()
        {
            int result = 0;
            BitPad request = new BitPad();
            if (!(this.dxo.C() > 0))
            {
                throw (new ru(593, "You must send a TransactionAmount that is greater than 0."));
            }
            this.Y(false);
            WbK.q(request, "A1", ((WFy)this).g());
            WbK.q(request, "A3", this.x());
            WbK.q(request, "A10", "10");
            WbK.q(request, "A12", "D");
            WbK.q(request, "A15", this.L());
            WbK.q(request, "A16", this.h());
            // base.R() gives WFW's transaction number, whereas this.R() below gives the A29 text.
            WbK.h(request, "A17", base.R());
            WbK.q(request, "A18", this.J());
            WbK.q(request, "A19", this.T());
            this.V(request);
            this.E(request);
            WbK.q(request, "A28", this.k());
            WbK.q(request, "A29", this.R());
            WbK.q(request, "A41", this.jj());
            WbK.q(request, "A42", this.ji());
            // Partial approval "A" is requested only when AllowPartialAuths is set and the card
            // type is neither 5 nor 6.
            if (this.jn() && this.dg(this.t) != 5 && this.dg(this.t) != 6)
            {
                WbK.q(request, "A46", "A");
            }
            WbK.q(request, "A60", ((WFy)this).p());
            WbK.q(request, "A67", this.u());
            WbK.q(request, "A69", this.jY());
            if (this.iR())
            {
                WbK.q(request, "A111", this.jD());
            }
            // The A115 block and A130 are added only for card type 2, and only when their values
            // are present.
            if ((this.q(this.jf()) > 0 || this.q(this.jb()) > 0) && dg(t) == 2)
            {
                request.m('<');
                request.p("A115");
                request.m('>');
                WbK.q(request, "B1", this.jb());
                WbK.q(request, "B2", this.jf());
                request.p("</");
                request.p("A115");
                request.m('>');
            }
            if (this.q(this.jv()) > 0 && this.dg(t) == 2)
            {
                WbK.q(request, "A130", this.jv());
            }
            this.M(request);
            return (result);
        }

        /// <summary>
        /// Same validation and shared fields as n() but without the amount check. It sends A10 "14"
        /// and omits A15, A69, A46, A115 and A130.
        /// </summary>
        public int p()
        {
            int result = 0;
            BitPad request = new BitPad();

            this.Y(false);
            WbK.q(request, "A1", ((WFy)this).g());
            WbK.q(request, "A3", this.x());
            WbK.q(request, "A10", "14");
            WbK.q(request, "A12", "D");
            WbK.q(request, "A16", this.h());
            WbK.h(request, "A17", base.R());
            WbK.q(request, "A18", this.J());
            WbK.q(request, "A19", this.T());
            this.V(request);
            this.E(request);
            WbK.q(request, "A28", this.k());
            WbK.q(request, "A29", this.R());
            WbK.q(request, "A41", this.jj());
            WbK.q(request, "A42", this.ji());
            WbK.q(request, "A60", ((WFy)this).p());
            WbK.q(request, "A67", this.u());
            if (this.iR())
            {
                WbK.q(request, "A111", this.jD());
            }
            this.M(request);
            return (result);
        }

        /// <summary>
        /// Requires a positive amount like n(), but sends A10 "13" without A16, A60, A46, A115 or
        /// A130.
        /// </summary>
        public int C()
        {
            int result = 0;
            BitPad request = new BitPad();
            if (!(this.dxo.C() > 0))
            {
                throw (new ru(593, "You must send a TransactionAmount that is greater than 0."));
            }
            this.Y(false);
            WbK.q(request, "A1", ((WFy)this).g());
            WbK.q(request, "A3", this.x());
            WbK.q(request, "A10", "13");
            WbK.q(request, "A12", "D");
            WbK.q(request, "A15", this.L());
            WbK.h(request, "A17", base.R());
            WbK.q(request, "A18", this.J());
            WbK.q(request, "A19", this.T());
            this.V(request);
            this.E(request);
            WbK.q(request, "A28", this.k());
            WbK.q(request, "A29", this.R());
            WbK.q(request, "A41", this.jj());
            WbK.q(request, "A42", this.ji());
            WbK.q(request, "A67", this.u());
            WbK.q(request, "A69", this.jY());
            if (this.iR())
            {
                WbK.q(request, "A111", this.jD());
            }
            this.M(request);
            return (result);
        }

        /// <summary>
        /// Writes the A21 block and replaces each empty POS setting with a fixed default. For
        /// example, an empty POSCardInputMode sends B3 "B", while B7, B8 and B10 to B13 stay empty.
        /// </summary>
        protected internal int V(BitPad request)
        {
            int result = 0;
            request.m('<');
            request.p("A21");
            request.m('>');
            WbK.q(request, "B1", this.q(this.jm()) > 0 ? this.jm() : "0");
            WbK.q(request, "B2", this.q(this.jX()) > 0 ? this.jX() : "1");
            WbK.q(request, "B3", this.q(this.jL()) > 0 ? this.jL() : "B");
            WbK.q(request, "B4", this.q(this.je()) > 0 ? this.je() : "1");
            WbK.q(request, "B5", this.q(this.jR()) > 0 ? this.jR() : "9");
            WbK.q(request, "B6", this.q(this.jw()) > 0 ? this.jw() : "B");
            WbK.q(request, "B7", this.q(this.jQ()) > 0 ? this.jQ() : "");
            WbK.q(request, "B8", this.q(this.jh()) > 0 ? this.jh() : "");
            WbK.q(request, "B9", this.q(this.jK()) > 0 ? this.jK() : "1");
            WbK.q(request, "B10", this.q(this.jt()) > 0 ? this.jt() : "");
            WbK.q(request, "B11", this.q(this.jo()) > 0 ? this.jo() : "");
            WbK.q(request, "B12", this.q(this.ju()) > 0 ? this.ju() : "");
            WbK.q(request, "B13", this.q(this.jp()) > 0 ? this.jp() : "");
            request.p("</");
            request.p("A21");
            request.m('>');
            return (result);
        }

        /// <summary>
        /// When the ETB value from iC() is non-empty, sends an A106 block with B1 "V" and that
        /// value, and puts the card text in A108. Otherwise the card text goes in A24 alone.
        /// </summary>
        protected internal int E(BitPad request)
        {
            int result = 0;
            if (this.q(this.iC()) > 0)
            {
                request.m('<');
                request.p("A106");
                request.m('>');
                WbK.q(request, "B1", "V");
                WbK.q(request, "B2", this.iC());
                request.p("</");
                request.p("A106");
                request.m('>');
                WbK.q(request, "A108", this.E());
            }
            else
            {
                WbK.q(request, "A24", this.E());
            }
            return (result);
        }

        /// <summary>
        /// A GenKey is always required. Unless skipCardChecks is true, it also needs text in t.p()
        /// or t.C() and a non-zero transaction number; ie() is then applied. All three builders
        /// pass false.
        /// </summary>
        protected internal int Y(bool skipCardChecks)
        {
            if (this.q(this.x()) == 0)
            {
                throw (new ru(593, "A GenKey value must be specified."));
            }
            if (!skipCardChecks)
            {
                if (this.q(this.t.p()) == 0 && this.q(this.t.C()) == 0)
                {
                    throw (new ru(593, "You must specify track data or a card number to authorize a transaction."));
                }
                if (base.R() == 0)
                {
                    throw (new ru(593, "The TransactionNumber cannot be 0."));
                }
            }
            return (this.ie());
        }
    }
}
