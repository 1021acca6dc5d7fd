/*
 * Handles reversal and void requests on top of SDR. The original amount, retrieval number, batch
 * and sequence are stored through dv and an SPy in w, which TB replaces. Xp checks these values,
 * then builds the request with the partial-reversal groups when dfc is set, or the original amount
 * otherwise. BW writes the original-transaction, retrieval, reason and P1/P2 groups, choosing the
 * TC code from the original transaction type. TT reads or sets AllowPartialReversals, ApprovalCode
 * and InvoiceNumber.
 */
namespace landeRia
{
	using System;


	/// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/*'/>
    sealed class SDv : SDR
    {
        /// <summary>
        /// Assigned only after TB has run, so events raised during initialization are not
        /// forwarded.
        /// </summary>
        private SOR vital;
        public SDv(object obj, object obj2) : base(obj, obj2)
        {
            try
            {
                // A vC thrown by initialization is ignored; other exceptions still leave the
                // constructor.
                this.TB();
            }
            catch (vC)
            {}

            if (obj is SOR) this.vital = (SOR)obj;
        }

        public override void B( int code, string desc )
        {
            if (vital != null) this.vital.FireError(code, desc);
        }

        public override void BU( byte[] data )
        {
            if (vital != null) this.vital.FireDataPacketIn(data);
        }

        public override void Bc( byte[] data )
        {
            if (vital != null) this.vital.FireDataPacketOut(data);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getAuthResponse()"]/*'/>
        public SAn XI()
        {
            // Returns a new SAn on each call, so callers get a snapshot rather than a live view.
            SAn obj = new SAn();

            obj.d(this.rU());
            obj.XT(this.fr());
            obj.g(this.fG());
            obj.a(this.rc());
            obj.j(this.fD());
            obj.F(this.fB());
            obj.Y(this.rW());
            obj.V(this.fI());
            obj.N(this.fL());
            obj.w(this.fT());
            obj.i(this.rk());
            obj.C(this.fJ());
            obj.m(this.rA());
            obj.b(this.rZ());
            obj.dd(this.fX());
            obj.dX(this.fv());
            obj.O(this.LL.K());
	        obj.s(LI.K());
	        obj.t(LB.K());
	        obj.P(LX.K());

	        return obj;
        }

        int reversalReason;
        int originalTransactionType;

        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getReversalReason()"]/*'/>
        public int XB()
        { return this.reversalReason; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getOriginalTransactionType()"]/*'/>
        public int XX()
        { return this.originalTransactionType; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getOriginalTransactionAmount()"]/*'/>
        public string Xv()
        { return this.XA(); }


        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getOriginalPOSRetrievalNumber()"]/*'/>
        public string Xr()
        {
            // The original retrieval, batch and sequence values live in w, so initialization,
            // which replaces w, resets all three.
            return this.w.N();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getOriginalBatchNumber()"]/*'/>
        public int Xf()
        { return this.w.u(); }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getOriginalSequenceNumber()"]/*'/>
        public int Xy()
        { return this.w.q(); }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setReversalReason(int reason)"]/*'/>
        public int d(int reason)
        {
            // && binds tighter than ||, so 0 to 4 and 9 are accepted. Example: 5 throws 511 and 9
            // is stored.
            if (reason < 0 || reason > 4 && reason != 9)
                throw new vC(511, "Invalid ReversalReason.");
            reversalReason = reason;
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setOriginalTransactionType( int type )"]/*'/>
        public int Y(int type)
        {
            // Accepts 0 to 14; the value then selects the TC code in BW.
            if (type < 0 || type >= 15 )
                throw new vC(511, "Invalid OriginalTransactionType.");
            originalTransactionType = type;
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setOriginalTransactionAmount( String amount, int decimalMark )"]/*'/>
        public int P(string amount)
        {
            return this.dv(amount); 
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setOriginalPOSRetrievalNumber( String number )"]/*'/>
        public int R(string number)
        {
            return this.w.XQ(number);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setOriginalBatchNumber(String number)"]/*'/>
        public int V(int number)
        {
            return this.w.Xk(number);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="setOriginalSequenceNumber( String number )"]/*'/>
        public int s(int number)
        {
            return this.w.Xc(number);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="initializeECR()"]/*'/>
        public override void TB()
        {
            base.TB();
            // All the original-transaction values are reset here, including a fresh SPy.
            this.reversalReason = 0; this.originalTransactionType = 0;
            this.dC(1);
            this.w = new SPy();
        }


        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getXmlElement(string element)"]/*'/>
        protected internal override string TT(vE ve)
        {
            // For each handled name, reading (d() true) returns the value, while writing stores it
            // and returns "". Any other name is passed to the base.
            if (ve.h("AllowPartialReversals"))
            {
                // The flag is read back as the strings "True" or "False".
                if (ve.d()) return this.dfc ? "True" : "False";
                this.dfc = ve.C();
                return "";
            }
            else if (ve.h("ApprovalCode"))
            {
                if (ve.d()) return rn();
                this.UA(ve.Q());
                return "";
            }
            else if (ve.h("InvoiceNumber"))
            {
                if (ve.d()) return this.Xn();
                this.dY(ve.Q());
                return "";
            }
            else
                return base.TT(ve);
        }


        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="processTransaction()"]/*'/>
        public int Xp()
        {
            // Validate original transaction amount.
            if ( (this.TL (this.Xv()) == 0)
                     || this.D( this.Xv(), "0.00" ) == 0 )
                throw new vC(593, "You must set the OriginalTransactionAmount with the TransactionAmount sent in the transaction being reversed.");

            // Each check throws 593 and stops before anything is built, so a failed request
            // changes no lists.
            if (this.TL (this.XL()) == 0)
                throw new vC(593, "You must set the POSRetrievalNumber to the retrieval reference number of the transaction being reversed.");

            if ( this.TL (this.Xr()) == 0)
                throw new vC(593, "You must set the CardNumber property with the number used in the transaction being reversed.");

            // The approval code is required only when partial reversals are enabled.
            if (this.dfc && this.TL (this.rn()) == 0 )
              throw new vC(593, "You must set the ApprovalCode to the value received in the authorization response of the transaction being reversed.");

            SPU obj = new SPU();

	        // The lists are cleared before the request is built, then dX(0) and w.XU(4) are set
	        // before the first group is written.
	        this.BZ();

            this.dX(0);
            
            this.w.XU(4);
	        this.Um(obj);
	        this.BA(obj);
    	    
            // With dfc set, four more groups go in here; without it, only the original amount and
            // a Tp(10, 28) separator are written.
            if (this.dfc)
            {
                    this.BZ(obj);
                    Ue( obj );
                    XI( obj );
                    this.Bk( obj );
                
            }
            else
            {
                obj.P(this.XA());
	            obj.Tp( 10, 28 );
            }

	        this.BW(obj);
	        this.Id(obj);

	        // BW and Id finish the request, and UO sends it and supplies the result.
	        return this.UO(obj);

        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="getAuthorizationCodeType()"]/*'/>
        public override string XJ()
        { 
            // BW tests this code to decide between empty original fields and a TC group.
            return (this.dfc ? "09" : "46");   // reversal or void
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="addCardNumberGroup(PrintWriter p)"]/*'/>
        public override int Bk(SPU p)
        {
            // Nothing is written when BA() is true, or when q is set and GS is non-empty;
            // otherwise the approval code is written at width 6 between FS bytes.
            if (this.BA() || (this.q && this.TL(this.GS.K()) > 0))
            {
                return 0;
            }

            p.b(28);
            p.d(this.rn(), 6);
            p.b(28);
            
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Vital"]/Method[@id="addTransactionAmountGroup(PrintWriter p)"]/*'/>
        public override int BW(SPU p)
        {
            // Code "09" writes four empty FS-ended fields. Otherwise the TC code follows the
            // original type: types 1 to 3 and any unlisted type use IP, and for example type 7
            // writes "TC70".
            if (this.n(this.XJ(), "09") == 0)
            {
                p.b(28);	// Reason
                p.b(28);	// Orig. Auth Code
                p.b(28);	// Orig. ticket
                p.b(28);	// Orig. date
            }
            else
            {
	            p.P("TC");
	            if (this.XX() == 1)
		            p.P(this.IP(1));
	            else if (this.XX() == 2)
		            p.P(this.IP(2));
	            else if (this.XX() == 3)
		            p.P(this.IP(3));
	            else if (this.XX() == 4)
		            p.P("21");
	            else if (this.XX() == 5)
		            p.P("22");
	            else if (this.XX() == 6)
		            p.P("24");
	            else if (this.XX() == 12)
		            p.P("61");
	            else if (this.XX() == 13)
		            p.P("63");
	            else if (this.XX() == 14)
		            p.P("65");
	            else if (this.XX() == 7)
		            p.P("70");
	            else if (this.XX() == 8)
		            p.P("71");
	            else if (this.XX() == 9)
		            p.P("73");
	            else if (this.XX() == 10)
		            p.P("82");
	            else if (this.XX() == 11)
		            p.P("83");
	            else
		            p.P(this.IP(0));    // Default
	            p.b(28);
            }

            // The retrieval number is always written, at width 12 with space fill.
            p.P("RN");
            p.q(this.XL(), 12, ' ');
            p.b(28);
            
            // RR is written only for a non-zero reversal reason.
            if (this.XB() != 0)
            {
	            p.P("RR");
	            p.C(this.XB());
	            p.b(28);
            }

            // A non-empty GS changes both what TH writes and whether "FF" follows "40".
            bool hasOtherAmount = this.GS.g() > 0;

            // Print Pt 1 Identifier
            p.P("P1");
            p.P(this.Gv.K());
            p.P(this.Gr.K());
            p.q(this.Gf.K(), 20, ' ');   // RFU
	        p.b(28);

            // Print Pt 2 Identifier
            p.P("P2");

            this.TH(hasOtherAmount, p);

            // Positive values are converted with Iu, upper-cased with the invariant culture and
            // written at width 2 with '0' fill; zero or less uses the fixed default shown.
            p.O((this.dfd > 0 ? landeRia.vk.Iu(this.dfd).ToUpper(System.Globalization.CultureInfo.InvariantCulture) : "4C"), 2, '0');

	        p.P("40");
	        // When dfe is not positive and GS is empty, nothing follows "40".
	        if (this.dfe > 0)
		        p.O(landeRia.vk.Iu(this.dfe).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');
            else if (hasOtherAmount)
            {
		        p.P("FF");
            }

            if (this.dff > 0)
                p.O(landeRia.vk.Iu(this.dff).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');

	        p.P("10");
	        if (this.dfg > 0)
                p.O(landeRia.vk.Iu(this.dfg).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');
	        else
		        p.P("76");

            p.O((this.dfh > 0 ? landeRia.vk.Iu(this.dfh).ToUpper(System.Globalization.CultureInfo.InvariantCulture) : "08"), 2, '0');
            p.b(28);	// Line delimiter (whether or not BB was used).
            
            // DP is written only when TA holds text.
            if (this.TA.g() > 0)
            {
                p.P("DP");
                p.P(this.TA.K());
                p.b(28);
            }
            
            // IN appends whatever follows the DP group.
            IN(p);
            
	        return 0;
        }
    }
}
