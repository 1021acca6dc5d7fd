/*
 * Builds keyed request records for two action classes and unpacks one class's reply into plain
 * holder objects. SLL's methods t, R and i first check the GenKey value and then write fields A1,
 * A3, A10 (codes "202", "203", "201") and a few optional fields before passing the record to XA.
 * Its Xo method reads A80, A301–A305 and A326, plus the repeated A325[n] and A330[n] groups, into
 * an SLb and two SPC lists. SLO's request methods XZ, vJ, vT and vG send codes "10", "14", "11"
 * and "13". Each first checks the amount and the card data, then uses j, t and b to build one
 * shared record layout. Both classes keep their state in fields that TB resets, and each
 * constructor calls TB.
 */
namespace landeRia
{
    using System;
    
    
    /// <summary>
    /// Keeps the request settings and parsed reply state for actions 201–203; the setters must run
    /// before t, R or i reads them, and Xo fills the reply fields.
    /// </summary>
    internal sealed class SLL : SLy
    {
        
        /// <summary>
        /// Set only when the constructor's parent is an SOt; B reports errors to it and drops them
        /// when it stays null.
        /// </summary>
        private SOt owner;
        
        /// <summary>
        /// Written by d and read through w; t and R send it as A80 only when it is positive, and i
        /// always sends it.
        /// </summary>
        private int requestedTransactionCount;
        
        private int responseTransactionCount;
        
        /// <summary>
        /// Sent as A86 by R, but only when it is non-empty.
        /// </summary>
        private vj a86Value = new vj();
        
        /// <summary>
        /// Always sent as A307 by R, even when empty.
        /// </summary>
        private vj a307Value = new vj();
        
        /// <summary>
        /// Filled from A80 and A301–A305 by Xo and returned by reference from m.
        /// </summary>
        private SLb noticeResponse = new SLb();
        
        /// <summary>
        /// Holds one SLR per A325[n] group read by Xo.
        /// </summary>
        private SPC currencyBlocks = new SPC();
        
        /// <summary>
        /// Holds one SLD per A330[n] group read by Xo.
        /// </summary>
        private SPC amountBlocks = new SPC();
        
        public SLL(object parent, object config) : 
                base(parent, config)
        {
            if ((parent is SOt))
            {
                owner = ((SOt)(parent));
            }
            // Any vC thrown while resetting is caught and dropped, so construction never fails on
            // it.
            try
            {
                TB();
            }
            catch (vC)
            {
            }
        }
        
        /// <summary>
        /// Error reports are lost when the parent was not an SOt.
        /// </summary>
        public override void B(int code, string message)
        {
            if ((owner != null))
            {
                owner.FireError(code, message);
            }
        }
        
        /// Gets the requested transaction count.
        public int w()
        {
            return this.requestedTransactionCount;
        }
        
        public int g()
        {
            return this.responseTransactionCount;
        }
        
        public string O()
        {
            return a86Value.K();
        }
        
        public string a()
        {
            return a307Value.K();
        }
        
        public SLb m()
        {
            return noticeResponse;
        }
        
        /// Sets the requested transaction count.
        public int d(int count)
        {
            // Accepts any int without checks. With 0 or a negative value, t and R leave out A80,
            // while i still sends it.
            this.requestedTransactionCount = count;
            return 0;
        }
        
        public int Y(string value)
        {
            return a86Value.TI(value);
        }
        
        public int V(string value)
        {
            return a307Value.TI(value);
        }
        
        public SPC N()
        {
            return currencyBlocks;
        }
        
        public SPC d()
        {
            return amountBlocks;
        }
        
        /// <summary>
        /// Runs the base reset first and then clears the counts, both values, the notice holder and
        /// both block lists. The lists are emptied only here.
        /// </summary>
        public override void TB()
        {
            base.TB();
            this.requestedTransactionCount = 0;
            this.responseTransactionCount = 0;
            a86Value.A();
            a307Value.A();
            noticeResponse.vy();
            currencyBlocks.Clear();
            amountBlocks.Clear();
        }
        
        protected internal override string TT(vE property)
        {
            if (property.h("RequestedTransactionCount"))
            {
                if (property.d())
                {
                    return a();
                }
                else
                {
                    V(property.Q());
                    return "";
                }
            }
            else
            {
                // Any other property name is passed to the base handler.
                return base.TT(property);
            }
        }
        
        public int t()
        {
            int result = 0;
            vj request = new vj();
            // The GenKey check runs before anything is written, so a missing key throws vC 593 and
            // XA is never reached.
            if ((TL(XU()) == 0))
            {
                throw new vC(593, "A GenKey value must be specified.");
            }
            SPj.W(request, "A1", XW());
            SPj.W(request, "A3", XU());
            // The action code is a fixed literal here; R writes "203" and i writes "201" in the
            // same slot.
            SPj.W(request, "A10", "202");
            SPj.W(request, "A19", vJ());
            // For example, a count of 5 writes A80 as 5, and a count of 0 writes no A80.
            if ((w() > 0))
            {
                SPj.Q(request, "A80", w());
            }
            XA(request);
            // Always returns 0; failures surface only as vC exceptions.
            return result;
        }
        
        public int R()
        {
            int result = 0;
            vj request = new vj();
            if ((TL(XU()) == 0))
            {
                throw new vC(593, "A GenKey value must be specified.");
            }
            SPj.W(request, "A1", XW());
            SPj.W(request, "A3", XU());
            SPj.W(request, "A10", "203");
            SPj.W(request, "A19", vJ());
            if ((w() > 0))
            {
                SPj.Q(request, "A80", w());
            }
            if ((TL(this.O()) > 0))
            {
                SPj.W(request, "A86", this.O());
            }
            // A307 is written even when empty, unlike A86 just above.
            SPj.W(request, "A307", this.a());
            XA(request);
            return result;
        }
        
        public int i()
        {
            int result = 0;
            vj request = new vj();
            if ((TL(XU()) == 0))
            {
                throw new vC(593, "A GenKey value must be specified.");
            }
            SPj.W(request, "A1", XW());
            SPj.W(request, "A3", XU());
            SPj.W(request, "A10", "201");
            // Unlike t and R, A80 is written even when the count is 0, and no A19 field is sent.
            SPj.Q(request, "A80", w());
            XA(request);
            return result;
        }
        
        /// <summary>
        /// Unpacks the reply into fields: the notice values first, then both repeated groups, then
        /// the response count from A326.
        /// </summary>
        protected internal override int Xo()
        {
            int result = 0;
            // A80 goes through j before it is stored; A301–A305 are stored as strings.
            noticeResponse.s(j(XZ("A80")));
            noticeResponse.XM(XZ("A301"));
            noticeResponse.w(XZ("A302"));
            noticeResponse.d(XZ("A303"));
            noticeResponse.XD(XZ("A304"));
            noticeResponse.Xn(XZ("A305"));
            // Neither parser clears its list first, so blocks add up across calls until TB runs.
            this.ParseCurrencyBlocks();
            ParseAmountBlocks();
            this.responseTransactionCount = j(XZ("A326"));
            return result;
        }
        
        private int ParseAmountBlocks()
        {
            int result = 0;
            // The index is 1-based. A330[1], A330[2] and so on are read until vJ returns false, so
            // a gap ends the scan.
            int index = 1;
            string prefix = ("A330[" + (index + "]"));
            while (vJ(prefix))
            {
                SLD block = new SLD();
                // B1 goes through j and B5 through vT; B2–B4, B6 and B7 are stored unchanged.
                block.XU(j(XZ((prefix + "/B1"))));
                block.XM(XZ((prefix + "/B2")));
                block.Xn(XZ((prefix + "/B3")));
                block.XD(XZ((prefix + "/B4")));
                block.Xc(vT(XZ((prefix + "/B5"))));
                block.Xo(XZ((prefix + "/B6")));
                block.XS(XZ((prefix + "/B7")));
                amountBlocks.Add(block);
                index = (index + 1);
                prefix = ("A330[" + (index + "]"));
            }
            return result;
        }
        
        private int ParseCurrencyBlocks()
        {
            int result = 0;
            int index = 1;
            // Uses the same 1-based scan as ParseAmountBlocks, over A325[n] groups.
            string prefix = ("A325[" + (index + "]"));
            while (vJ(prefix))
            {
                SLR block = new SLR();
                block.Xn(XZ((prefix + "/B1")));
                // B2 and B3 go through j into the two int fields; B1 and B4 stay strings.
                block.XM(j(XZ((prefix + "/B2"))));
                block.XS(j(XZ((prefix + "/B3"))));
                block.XD(XZ((prefix + "/B4")));
                currencyBlocks.Add(block);
                index = (index + 1);
                prefix = ("A325[" + (index + "]"));
            }
            return result;
        }
    }
    
    /// Represents a container class.
    internal sealed class SLb : SLE
    {
        
        /// <summary>
        /// All three values start cleared, because the constructor calls XW.
        /// </summary>
        private vj htmlTerms = new vj();
        
        private vj textTerms = new vj();
        
        private vj termsAccepted = new vj();
        
        public SLb()
        {
            XW();
        }
        
        public string XU()
        {
            return htmlTerms.K();
        }
        
        public string Xc()
        {
            return textTerms.K();
        }
        
        public string Xk()
        {
            return termsAccepted.K();
        }
        
        public int XD(string value)
        {
            return htmlTerms.TI(value);
        }
        
        public int Xn(string value)
        {
            return textTerms.TI(value);
        }
        
        public int XM(string value)
        {
            return termsAccepted.TI(value);
        }
        
        // Resets all container members to empty strings
        public int XW()
        {
            htmlTerms.A();
            textTerms.A();
            termsAccepted.A();
            // After clearing its own three values, it returns whatever the base vy returns.
            return this.vy();
        }
    }
    
    /// Represents a container class.
    internal sealed class SLR : System.ICloneable
    {
        
        /// <summary>
        /// Set only by XM and read by Xk; there is no range check.
        /// </summary>
        private int numericValue;
        
        private int scaleValue;
        
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone and the original share the same vj
        /// instances.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
        
        private vj currencyRate = new vj();
        
        private vj settlementCurrencyCode = new vj();
        
        public SLR()
        {
            // Starts with both strings cleared and both ints at 0.
            XQ();
        }
        
        public string XU()
        {
            return this.currencyRate.K();
        }
        
        public string Xc()
        {
            return this.settlementCurrencyCode.K();
        }
        
        public int Xk()
        {
            return numericValue;
        }
        
        public int XW()
        {
            return scaleValue;
        }
        
        public int XD(string value)
        {
            return this.currencyRate.TI(value);
        }
        
        public int Xn(string value)
        {
            return this.settlementCurrencyCode.TI(value);
        }
        
        public int XM(int value)
        {
            numericValue = value;
            return 0;
        }
        
        /// <summary>
        /// Stores the value without validation and always returns 0.
        /// </summary>
        public int XS(int value)
        {
            scaleValue = value;
            return 0;
        }
        
        public int XQ()
        {
            this.currencyRate.A();
            this.settlementCurrencyCode.A();
            numericValue = 0;
            scaleValue = 0;
            return 0;
        }
    }
    
    /// Represents an authorization action.
    internal sealed class SLO : SLP
    {
        
        /// <summary>
        /// Set only when the parent is an SOU; without it, B discards errors.
        /// </summary>
        private SOU owner;
        
        /// <summary>
        /// Limited to 0 or 1 by h. Type 0 adds A35 and A36 to requests, and vL maps it to "F",
        /// while type 1 maps to "E".
        /// </summary>
        private int transactionType;
        
        private vj a29Value = new vj();
        
        private vj a28Value = new vj();
        
        private vj a36Value = new vj();
        
        private vj a35Value = new vj();
        
        /// <summary>
        /// Construction runs TB inside a try that swallows vC.
        /// </summary>
        public SLO(object parent, object config) : 
                base(parent, config)
        {
            if ((parent is SOU))
            {
                owner = ((SOU)(parent));
            }
            try
            {
                TB();
            }
            catch (vC)
            {
            }
        }
        
        public override void B(int code, string message)
        {
            if ((owner != null))
            {
                owner.FireError(code, message);
            }
        }
        
        /// Gets the TransactionType value.
        public int XU()
        {
            return transactionType;
        }
        
        public string Xc()
        {
            return a29Value.K();
        }
        
        public string Xk()
        {
            return a28Value.K();
        }
        
        public string XW()
        {
            return a36Value.K();
        }
        
        public string XQ()
        {
            return this.a35Value.K();
        }
        
        /// <summary>
        /// Returns the result of Ni() unchanged.
        /// </summary>
        public SLW XA()
        {
            return Ni();
        }
        
        /// Sets the TransactionType value.
        public int h(int type)
        {
            // For example, h(2) throws vC 503 and leaves the current type as it was.
            if (((type < 0) || (type > 1)))
            {
                throw new vC(503, "Invalid TransactionType.");
            }
            transactionType = type;
            return 0;
        }
        
        public int N(string value)
        {
            return a29Value.TI(value);
        }
        
        public int x(string value)
        {
            return a28Value.TI(value);
        }
        
        public int i(string value)
        {
            return a36Value.TI(value);
        }
        
        public int d(string value)
        {
            return this.a35Value.TI(value);
        }
        
        /// <summary>
        /// Resets to type 0 with all four values empty; the base reset runs first.
        /// </summary>
        public override void TB()
        {
            base.TB();
            h(0);
            N("");
            this.x("");
            this.i("");
            d("");
            Xk(true);
        }
        
        public int XZ()
        {
            int result = 0;
            vj request = new vj();
            // Code "10" requires s.h() to be positive before the card checks in q run.
            if ((s.h() <= 0))
            {
                throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
            }
            q(false);
            j(request, "10");
            XA(request);
            return result;
        }
        
        /// <summary>
        /// Code "14" has no amount check and only goes through q's GenKey and card checks.
        /// </summary>
        public int vJ()
        {
            int result = 0;
            vj request = new vj();
            q(false);
            j(request, "14");
            XA(request);
            return result;
        }
        
        public int vT()
        {
            int result = 0;
            vj request = new vj();
            // Code "11" is rejected unless TransactionType is 1, and then also needs a positive
            // amount.
            if ((XU() != 1))
            {
                throw new vC(593, "Withdrawals are only available for the CashBenefit PaymentType.");
            }
            if ((s.h() <= 0))
            {
                throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
            }
            q(false);
            j(request, "11");
            XA(request);
            return result;
        }
        
        public int vG()
        {
            int result = 0;
            vj request = new vj();
            if ((s.h() <= 0))
            {
                throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
            }
            q(false);
            j(request, "13");
            XA(request);
            return result;
        }
        
        /// <summary>
        /// Shared layout for all four request methods. It writes the common fields, the A21 group
        /// through t, and the card fields through b. The optional fields depend on the transaction
        /// code and the type.
        /// </summary>
        protected internal int j(vj request, string transactionCode)
        {
            int result = 0;
            SPj.W(request, "A1", base.XW());
            SPj.W(request, "A3", base.XU());
            SPj.W(request, "A10", transactionCode);
            SPj.W(request, "A12", this.vL());
            // A15 is blank for code "14", and A16 is blank for code "13".
            SPj.W(request, "A15", ((transactionCode == "14") ? "" : this.x()));
            SPj.W(request, "A16", ((transactionCode == "13") ? "" : this.b()));
            SPj.Q(request, "A17", this.i());
            SPj.W(request, "A18", base.Xk());
            SPj.W(request, "A19", base.vJ());
            this.t(request);
            this.b(request);
            SPj.W(request, "A28", this.Xk());
            SPj.W(request, "A29", this.Xc());
            // A35 and A36 are added only for TransactionType 0.
            if ((this.XU() == 0))
            {
                SPj.W(request, "A35", this.XQ());
                SPj.W(request, "A36", this.XW());
            }
            SPj.W(request, "A41", this.MM());
            SPj.W(request, "A42", this.MN());
            if (MJ())
            {
                // A46 = "A" is written only when MJ() is true, rp(base.J) is neither 5 nor 6, and
                // the code is "10"; for example, code "13" never gets A46.
                if ((((rp(base.J) != 5) && (rp(base.J) != 6)) 
                            && (transactionCode == "10")))
                {
                    SPj.W(request, "A46", "A");
                }
            }
            SPj.W(request, "A67", this.P());
            SPj.W(request, "A69", this.Ma());
            return result;
        }
        
        // Adds A21.
        protected internal int t(vj request)
        {
            int result = 0;
            SPW track = new SPW();
            string formatCode;
            // The format code is taken from base.J.e(). Source 1 gives "W" when track.h() is 3 and
            // J.P() is non-empty, else "B". Sources 2 and 3 give "V" when SPW.i(J.N()) is 3 and
            // J.P() is non-empty, else "6". Any other source gives "0".
            int dataSource = base.J.e();
            int source = dataSource;
            if ((source == 1))
            {
                track.a(base.J.F());
                track.ee();
                if (((track.h() == 3) 
                            && (TL(base.J.P()) > 0)))
                {
                    formatCode = "W";
                }
                else
                {
                    formatCode = "B";
                }
            }
            else
            {
                if (((source == 2) 
                            || (source == 3)))
                {
                    if (((SPW.i(base.J.N()) == 3) 
                                && (TL(base.J.P()) > 0)))
                    {
                        formatCode = "V";
                    }
                    else
                    {
                        formatCode = "6";
                    }
                }
                else
                {
                    formatCode = "0";
                }
            }
            // The B1–B13 fields are enclosed between the literal pieces '<', "A21", '>' and "</",
            // "A21", '>'.
            request.TX('<');
            request.A("A21");
            request.TX('>');
            // Each field uses its override when that is non-empty and otherwise a default. B3's
            // default is the computed format code, and B7, B8 and B10–B13 default to empty.
            SPj.W(request, "B1", ((TL(this.Mr()) > 0) ? this.Mr() : "0"));
            SPj.W(request, "B2", ((TL(this.Mx()) > 0) ? this.Mx() : "1"));
            SPj.W(request, "B3", ((TL(this.Mi()) > 0) ? this.Mi() : formatCode));
            SPj.W(request, "B4", ((TL(this.Md()) > 0) ? this.Md() : "1"));
            SPj.W(request, "B5", ((TL(this.Mt()) > 0) ? this.Mt() : "9"));
            SPj.W(request, "B6", ((TL(this.MS()) > 0) ? this.MS() : "B"));
            SPj.W(request, "B7", ((TL(this.Mv()) > 0) ? this.Mv() : ""));
            SPj.W(request, "B8", ((TL(this.ME()) > 0) ? this.ME() : ""));
            SPj.W(request, "B9", ((TL(this.Mb()) > 0) ? this.Mb() : "1"));
            SPj.W(request, "B10", ((TL(this.ML()) > 0) ? this.ML() : ""));
            SPj.W(request, "B11", ((TL(this.Mq()) > 0) ? this.Mq() : ""));
            SPj.W(request, "B12", ((TL(this.MG()) > 0) ? this.MG() : ""));
            SPj.W(request, "B13", ((TL(this.Mk()) > 0) ? this.Mk() : ""));
            request.A("</");
            request.A("A21");
            request.TX('>');
            return result;
        }
        
        // Adds A106, then A24 or A108, or A109 or A25 and A26.
        protected internal int b(vj request)
        {
            int result = 0;
            // A non-empty Nh() adds an A106 group with B1 "V" and B2 Nh(). It also moves the card
            // fields below into the A108 or A109 forms.
            if ((TL(this.Nh()) > 0))
            {
                request.TX('<');
                request.A("A106");
                request.TX('>');
                SPj.W(request, "B1", "V");
                SPj.W(request, "B2", this.Nh());
                request.A("</");
                request.A("A106");
                request.TX('>');
            }
            int dataSource = base.J.e();
            int source = dataSource;
            if ((source == 1))
            {
                // For source 1, the F() value is written under A108 when Nh() is set and under A24
                // otherwise.
                SPj.W(request, ((TL(this.Nh()) > 0) ? "A108" : "A24"), base.J.F());
            }
            else
            {
                if (((source == 2) 
                            || (source == 3)))
                {
                    if ((TL(this.Nh()) > 0))
                    {
                        request.TX('<');
                        request.A("A109");
                        request.TX('>');
                        SPj.W(request, "B1", base.J.N());
                        SPj.W(request, "B2", base.J.BP());
                        request.A("</");
                        request.A("A109");
                        request.TX('>');
                    }
                    else
                    {
                        SPj.W(request, "A25", base.J.N());
                        SPj.W(request, "A26", base.J.BP());
                    }
                }
                else
                {
                    // Other sources throw here, after any A106 group has been written. t, which
                    // runs just before, accepts these sources with format code "0".
                    throw new vC(593, "Unsupported EntryDataSource.");
                }
            }
            return result;
        }
        
        public string vL()
        {
            // Type 1 gives "E"; type 0 and any other value give "F".
            switch (this.XU())
            {
                case 1:
                    return "E";
                case 0:
                    return "F";
            }
            return "F";
        }
        
        protected internal override int XD(vj request)
        {
            int result = 0;
            // The first argument is "98" for TransactionType 0 and "96" otherwise; "01" is passed
            // unchanged.
            this.A(request, ((this.XU() == 0) ? "98" : "96"), "01");
            return result;
        }
        
        /// <summary>
        /// Checks run in order: GenKey first, then, unless skipped, F() or N() must be non-empty
        /// and i() must be nonzero. All four request methods pass false.
        /// </summary>
        protected internal int q(bool skipCardChecks)
        {
            if ((TL(base.XU()) == 0))
            {
                throw new vC(593, "A GenKey value must be specified.");
            }
            if ((skipCardChecks == false))
            {
                if (((TL(base.J.F()) == 0) 
                            && (TL(base.J.N()) == 0)))
                {
                    throw new vC(593, "You must specify track data or a card number to authorize a transaction.");
                }
                if ((this.i() == 0))
                {
                    throw new vC(593, "The TransactionNumber cannot be 0.");
                }
            }
            // The value of Nd() is returned once every check has passed.
            return this.Nd();
        }
    }
}
