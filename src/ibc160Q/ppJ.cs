/*
 * Sends the level-three detail for an already completed transaction as a series of requests, all
 * tied to that transaction by its retrieval number and original amount. Nearly every getter and
 * setter forwards to the pUU held in data. Only the card type and the retrieval number live in
 * this class. Lq sends one SendLineItem request per line item, and af copies each reply into
 * response. Lq stops with bA 610 on the first reply whose d() is not "200". After all line items
 * succeed, it sends one SendEnhancedData request and stores combined request and response logs.
 */
using System;
using IxraRa.SyneLio;

namespace ibc160Q {
    internal sealed class ppJ : ppU {
        /// <summary>
        /// Holds the interop object only when it is a pHE; O forwards errors to it and does nothing
        /// otherwise.
        /// </summary>
        pHE component = null;
        private int cardType;
        /// <summary>
        /// Shared store for the order-level values and the indexed line-item values that both send
        /// methods read.
        /// </summary>
        private pUU data = new pUU();
        private ppX response = new ppX();
        private Lt retrievalNumber = new Lt();

        /// <summary>
        /// The constructor runs Ly once and swallows a bA from it, so construction does not fail on
        /// reset.
        /// </summary>
        public ppJ(object interop, object context) : base(interop, context) {
            if (interop is pHE) {
                component = (pHE)(interop);
            }
            try {
                Ly();
            } catch (bA) {
            }
        }

        public override void O(int code, string description) {
            if (component != null) component.FireError(code, description);
        }

        public string b() {
            return data.Gu();
        }

        public string Y() {
            return data.GO();
        }

        public int o() {
            return cardType;
        }

        public string d() {
            return data.Gi();
        }

        public string i() {
            return data.Gm();
        }

        public string m() {
            return data.A();
        }

        public string P() {
            return data.Y();
        }

        public string S() {
            return data.GS();
        }

        public string K() {
            return data.t();
        }

        public string q() {
            return data.GE();
        }

        public string e() {
            return data.GP();
        }

        public string U() {
            return data.GV();
        }

        public string Z() {
            return data.i();
        }

        public string Lb() {
            return data.GQ();
        }

        public string LY() {
            return retrievalNumber.U();
        }

        public string Lo() {
            return data.n();
        }

        public string Ld() {
            return data.Gt();
        }

        public string Li() {
            return data.G();
        }

        public string Lm() {
            return data.P();
        }

        public int LP() {
            return data.GL();
        }

        public string J(int index) {
            return data.GL(index);
        }

        public string t(int index) {
            return data.GX(index);
        }

        public string P(int index) {
            return data.Gu(index);
        }

        public int l(int index) {
            return data.GO(index);
        }

        public string n(int index) {
            return data.Gf(index);
        }

        public string o(int index) {
            return data.GY(index);
        }

        public string q(int index) {
            return data.Gn(index);
        }

        public string x(int index) {
            return data.GA(index);
        }

        public string Y(int index) {
            return data.GB(index);
        }

        public string r(int index) {
            return data.Gw(index);
        }

        public string i(int index) {
            return data.GZ(index);
        }

        public string Z(int index) {
            return data.kH(index);
        }

        public bool tJ(int index) {
            return data.kG(index);
        }

        public string tt(int index) {
            return data.kk(index);
        }

        public ppX LS() {
            return response;
        }

        public bd LK() {
            return data.GX();
        }

        public int tP(string value) {
            return data.Gd(value);
        }

        public int tu(string value) {
            return data.GR(value);
        }

        /// <summary>
        /// The setter accepts 0 to 2. SendLineItem, however, rejects anything but 0 or 1 with bA
        /// 605, so a stored 2 fails only when Lq sends.
        /// </summary>
        public int tw(int value) {
            if (value < 0 || value >= 3)
                throw new bA(503, "Invalid CardType.");
            else {
                cardType = value;
                return 0;
            }
        }

        public int tE(string value) {
            return data.Gi(value);
        }

        public int tH(string value) {
            return data.Gm(value);
        }

        public int tl(string value) {
            return data.A(value);
        }

        public int tf(string value) {
            return data.Y(value);
        }

        public int tM(string value) {
            return data.GS(value);
        }

        public int tB(string value) {
            return data.t(value);
        }

        public int ts(string value) {
            return data.GE(value);
        }

        public int tD(string value) {
            return data.GP(value);
        }

        public int tc(string value) {
            return data.Gt(value);
        }

        public int tn(string value) {
            return data.GV(value);
        }

        public int to(string value) {
            return data.i(value);
        }

        public int tV(string value) {
            return data.GQ(value);
        }

        public int tg(string value) {
            return retrievalNumber.m(value);
        }

        public int tq(string value) {
            return data.n(value);
        }

        public int tx(string value) {
            return data.G(value);
        }

        public int ta(string value) {
            return data.P(value);
        }

        /// <summary>
        /// The retrieval number and original amount are checked once, before any request goes out.
        /// Either one missing throws bA 593 and nothing is sent.
        /// </summary>
        public int Lq() {
            // Variables
            int result = 0;
            Lt responseLog;
            Lt requestLog;
            int index = 0;
            Lt message;

            // InputValidation
            if (((bU)this).Y(this.LY()) == 0)
                throw new bA(593, "You must specify the RetrievalNumber of the transaction you want to adjust.");
            if (((bU)this).Y(this.Li()) == 0)
                throw new bA(593, "You must specify the OriginalAmount of the transaction you want to adjust.");

            responseLog = new Lt();

            requestLog = new Lt();

            // LP() is the line-item count, and it is read again on each pass. With LP() at 2,
            // items 0 and 1 are sent and then the enhanced data, which gives three sections per
            // log. With 0, only the enhanced data is sent.
            while (index < this.LP())
            {
                // Clearing response before each send keeps af from leaving the previous item's
                // reply visible if the next reply lacks a field.
                this.LS().Fs();

                this.SendLineItem(index);

                responseLog.Q("====================================================\r\n");
                responseLog.Q("Line Item ");
                responseLog.C(index);
                responseLog.Q("\r\n");
                responseLog.Q("====================================================\r\n");
                responseLog.Q(x());
                responseLog.Q("\r\n\r\n");

                requestLog.Q("====================================================\r\n");
                requestLog.Q("Line Item ");
                requestLog.C(index);
                requestLog.Q("\r\n");
                requestLog.Q("====================================================\r\n");
                requestLog.Q(base.K());
                requestLog.Q("\r\n\r\n");

                // The check runs after the section is appended to both logs. Because the logs are
                // stored only at the end, a failure on any item throws before Y and e receive
                // them.
                if (((bU)this).t(response.d(), "200") != 0)
                {
                    message = new Lt();
                    message.m("LineItem Index: ");
                    message.C(index);
                    message.Q(". Check ResponseCode and ResponseText for further details.");
                    throw new bA(610, message.U());
                }

                index++;
            }

            // Cleared again so that the enhanced-data reply is the only one left in response after
            // Lq.
            response.Fs();

            this.SendEnhancedData();

            responseLog.Q("====================================================\r\n");
            responseLog.Q("Enhanced Data\r\n");
            responseLog.Q("====================================================\r\n");
            responseLog.Q(x());

            requestLog.Q("====================================================\r\n");
            requestLog.Q("Enhanced Data\r\n");
            requestLog.Q("====================================================\r\n");
            requestLog.Q(base.K());

            // Both combined logs are passed on only after every line item and the enhanced data
            // were sent without bA 610.
            this.Y(responseLog.U());
            this.e(requestLog.U());
            
            return result;
        }

        /// <summary>
        /// Leaves cardType untouched, so a card type set earlier survives a reset. The data store,
        /// retrieval number and response are reset after the base.
        /// </summary>
        public override void Ly() {
            base.Ly();

            data.Gf();
            retrievalNumber.h();

            response.Fs();
        }

        /// <summary>
        /// Copies reply keys into response: A80 goes through ((bU)this).x first, and A81, A82, A86,
        /// A17, A83 and A85 are copied as read.
        /// </summary>
        protected internal override int af() {
            int result = 0;

            response.P(((bU)this).x(this.q("A80")));
            response.d(this.q("A81"));
            response.A(this.q("A82"));
            response.K(this.q("A86"));
            response.GL(this.q("A17"));
            response.x(this.q("A83"));
            response.o(this.q("A85"));

            return result;
        }

        /// <summary>
        /// Sends one A105 request for the item at index. It uses the same A1, A3, A15, A19 and A86
        /// header that SendEnhancedData uses, with A10 "105". A card type other than 0 or 1 throws
        /// bA 605 before anything is built.
        /// </summary>
        private int SendLineItem(int index) {
            // Variables
            int result = 0;
            Lt request = new Lt();
            Lt flag;

            // Validation
            if (!(this.o() == 0 || this.o() == 1))
                throw new bA(605, "Invalid CardType.");

            // Request
            pcb.p(request, "A1", this.t());
            pcb.p(request, "A3", this.J());
            pcb.p(request, "A10", "105");
            pcb.p(request, "A15", this.Li());
            pcb.p(request, "A19", ((ppU)(this)).G());
            pcb.p(request, "A86", this.LY());
            flag = new Lt();

            // B16 is "Y" only when the item's Y(index) value is non-empty and J(that value, "0")
            // is nonzero; an empty value gives "N".
            if (((bU)this).Y(this.Y(index)) != 0 && this.J(this.Y(index), "0") != 0)
                flag.m("Y");
            else
                flag.m("N");

            request.R('<');
            request.Q("A105");
            request.R('>');
            pcb.p(request, "B1", this.J(index));
            pcb.p(request, "B2", this.t(index));
            pcb.p(request, "B3", this.P(index));
            pcb.f(request, "B4", this.l(index));
            pcb.p(request, "B5", this.n(index));
            pcb.p(request, "B6", this.o(index));
            pcb.p(request, "B7", this.Y(index));
            pcb.p(request, "B8", this.r(index));
            // B9 takes the order-level Y(), so every line item carries the same value here.
            pcb.p(request, "B9", this.Y());
            pcb.p(request, "B10", this.x(index));
            pcb.p(request, "B11", this.i(index));
            pcb.p(request, "B12", this.q(index));
            pcb.p(request, "B13", this.tJ(index) ? "Y" : "N");
            pcb.p(request, "B14", this.r(index));
            pcb.p(request, "B15", this.Z(index));
            pcb.p(request, "B16", flag.U());
            pcb.p(request, "B17", this.tt(index));
            request.Q("</");
            request.Q("A105");
            request.R('>');

            // SendRequest
            this.A(request);

            // Return
            return result;
        }

        /// <summary>
        /// Sends the order-level A104 request with A10 "104". Lq calls it once, after every line
        /// item was accepted.
        /// </summary>
        private int SendEnhancedData() {
            // Variables
            int result = 0;
            Lt request;

            // Request
            request = new Lt();
            pcb.p(request, "A1", this.t());
            pcb.p(request, "A3", this.J());
            pcb.p(request, "A10", "104");
            pcb.p(request, "A15", this.Li());
            pcb.p(request, "A19", ((ppU)(this)).G());
            pcb.p(request, "A86", this.LY());
            request.R('<');
            request.Q("A104");
            request.R('>');
            pcb.p(request, "B1", this.Z());
            pcb.p(request, "B2", this.K());
            pcb.p(request, "B3", this.Lm());
            pcb.p(request, "B4", this.Lo());
            pcb.p(request, "B5", this.P());
            pcb.p(request, "B6", this.m());
            // B7 carries the line-item count, which is the same LP() value that bounded Lq's loop.
            pcb.f(request, "B7", this.LP());
            pcb.p(request, "B8", this.U());
            pcb.p(request, "B9", this.i());
            pcb.p(request, "B10", this.d());
            pcb.p(request, "B11", this.S());
            pcb.p(request, "B12", this.Ld());
            pcb.p(request, "B13", this.Lb());
            pcb.p(request, "B14", this.q());
            pcb.p(request, "B15", this.e());
            pcb.p(request, "B16", this.b());
            request.Q("</");
            request.Q("A104");
            request.R('>');

            // SendRequest
            this.A(request);

            // Return
            return result;
        }
    }
}
