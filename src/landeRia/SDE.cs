/*
 * Acts as the controller for the Verix path on top of SDF. It keeps the parsed reply fields in vj
 * and vt holders, empties them in XI, checks per-transaction-type rules in XH before the base
 * checks run, and in Xy splits the reply on FS and GS bytes into a fixed 25-character block and
 * tagged groups. P copies values from the response format and this instance's parsed fields into a
 * new SDn. Connection, error and packet events go to the SOO instance only when the constructor
 * received one.
 */
namespace landeRia
{
	using System;

	/// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/*'/>
    sealed class SDE : SDF
    {
		/// <summary>
		/// Stays null unless the constructor's first argument is an SOO; in that case every Fire
		/// call below does nothing.
		/// </summary>
		private SOO verix;

		/// <summary>
		/// The seven vj fields up to fieldD1 are filled by Xy and emptied by XI; they stay empty
		/// for a reply that lacks the matching block or tag.
		/// </summary>
		private vj fieldA1 = new vj();
		private vj fieldDV1	= new vj();
		private vj fieldA4 = new vj(); // YYMMDD
		private vj fieldA5 = new vj();
		private vj fieldA6 = new vj();
		private vj cardHolderNumber = new vj(); // A9
		private vj fieldD1 = new vj();
		/// <summary>
		/// These three lists run in parallel: index i of each describes the same amount entry from
		/// the "022" group, for i from 0 to 3.
		/// </summary>
		private vt amountLabels = new vt(); // Entry - FC
		private vt amountTypes = new vt(); // Entry - FC
		private vt amounts = new vt(); // Entry - FC
		/// <summary>
		/// The four fee holders are set only while the "022" group is parsed, from entries whose
		/// type and label match the codes tested there.
		/// </summary>
		private vj merchantFee1 = new vj();  //Merch Fee - FC
		private vj merchantFee2 = new vj(); //Merch Fee - FC
		private vj customerFee1 = new vj();  //Cust Fee - FC
		private vj customerFee2 = new vj();  //Cust Fee - FC



		/// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Constructor[@id="Verix(Object p, Object r)"]/*'/>
        public SDE(object ecrInstance, object provider) : base(ecrInstance, provider)
        {
            // Field initializers have already run before this body, so TB below can clear the
            // holders safely.
            if (ecrInstance is SOO) verix = (SOO)ecrInstance;

			// A vC thrown during initialization is swallowed so that construction still succeeds;
			// exceptions of any other type still propagate.
			try { 
				this.TB() ;
			}
			catch (vC) {}
		}

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getAuthResponse()"]/*'/>
        public SDn P()
        {
            // The format object reached through the SDh cast supplies the first group of values;
            // the later calls take values from this instance's parsed reply.
            SDx lc_oResponseFormat = ((SDh)this).Y();

            SDn obj = new SDn();	// Uses its own Clone function

	        obj.XM(lc_oResponseFormat.h());
	        obj.XS(lc_oResponseFormat.N());
	        obj.Xo(lc_oResponseFormat.x());
            obj.XU(((SbR)lc_oResponseFormat).i());
            obj.vB(lc_oResponseFormat.MN());
	        obj.Xc(lc_oResponseFormat.d());
	        obj.Xk(lc_oResponseFormat.t());
	        obj.XW(lc_oResponseFormat.b());
	        obj.XQ(lc_oResponseFormat.q());
            obj.XA(((SbR)lc_oResponseFormat).P());
	        obj.XZ(lc_oResponseFormat.a());
	        obj.vJ(lc_oResponseFormat.w());
	        obj.vT(lc_oResponseFormat.Y());
	        obj.vG(lc_oResponseFormat.u());
            obj.vL(lc_oResponseFormat.Mh());
	        obj.vI(lc_oResponseFormat.MM());
            // XS is called again here, so the value set from the response format is replaced by
            // this instance's Xp result, which is fieldD1.
            obj.XS(this.Xp());
            obj.j(this.Xy());
            obj.a(this.XX());
            obj.t(this.Xr());
            obj.u(this.Xf());
            obj.i(this.Xv());
            obj.Xp(this.m());
            obj.XH(this.Y());
            obj.XE(this.b());
            obj.XD(this.t());

	        return (obj);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="initializeECR()"]/*'/>
        public override void TB()
        {
	        // Base initialization runs first; the settings below are then applied on top of it.
	        base.TB();
	        sb(true);
		    vI(0);
	        this.Pb("N");	// Signature Required

	        // XI clears every parsed holder and then runs the base clear, so a freshly initialized
	        // instance has no reply data.
	        XI();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="clearECRResponseFormat()"]/*'/>
        public override int XI()
        {
	        fieldA1.A();
	        fieldDV1.A();
	        fieldA4.A();
	        fieldA5.A();
	        fieldA6.A();
	        cardHolderNumber.A();
	        fieldD1.A();
	        amountLabels.Y();
	        amountTypes.Y();
	        amounts.Y();
	        // Each list is called with 4, the same count of entries that the "022" loop in Xy
	        // writes to indexes 0 to 3.
	        amountTypes.m(4);
	        amountLabels.m(4);
	        amounts.m(4);
	        merchantFee1.A();
	        merchantFee2.A();
	        customerFee1.A();
	        customerFee2.A();

	        // Only after the local holders are empty does the base clear run; its result is what
	        // the caller receives.
	        return base.XI();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="setReceiptFooter( string s )"]/*'/>
        public int P(string s)
        {
	        return Xk(s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="setReceiptHeader(string s)"]/*'/>
        public int s(string s)
        {
	        return XW(s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="setTransactionType(int type)"]/*'/>
        public int C(int type)
        {
	        // vy must return exactly 1 to accept the type; any other result throws vC 503 and
	        // leaves the type as it was.
	        if ( this.vy(type) == 1)
		        return vX(type);
	        else
	        throw new vC(503, "Invalid value for TransactionType.");
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCardType()"]/*'/>
        public string s()
        {
	        return this.x(); 
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getHostResponseCode()"]/*'/>
        public string C()
        {
	        return this.F();  
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getBatchAmount()"]/*'/>
        public int w()
        {
	        return this.AU();
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getECRReceiptHeader()"]/*'/>
        public override string XB() 
        {
            return fieldA1.K();
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getECRReceiptFooter()"]/*'/>
        public override string XX() 
        {
           return fieldDV1.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getAuthDateTime()"]/*'/>
        public override string Xv() 
        {
            return fieldA4.K();
        }

        public override string Xr() 
        {
            return fieldA5.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getClientCertNumber()"]/*'/>
        public override string Xf() 
        {
            return fieldA6.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCardHolderNumber()"]/*'/>
        public override string Xy() 
        {
            return cardHolderNumber.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getRetrievalReferenceNumber()"]/*'/>
        public override string Xp() 
        {
            return fieldD1.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getReceiptHeader( int i)"]/*'/>
        public override string XB(int i) 
        {
            // The indexed getters read the lists filled by the "022" group; i is meant to be in
            // the range 0 to 3.
            return amounts.s(i);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCardLabel( int i )"]/*'/>
        public override string XX(int i)
        {
            return amountLabels.s(i);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCardType( int i )"]/*'/>
        public override string Xv(int i)
        {
            return amountTypes.s(i);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getMerchFee()"]/*'/>	
        public string m()
        {
            return merchantFee1.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCustFee()"]/*'/>
        public string Y()
        {
            return merchantFee2.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCATeleCheckTransactionStatus()"]/*'/>
        public string b()
        {
            return customerFee1.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getCTCTransactionNumber()"]/*'/>
        public string t()
        {
            return customerFee2.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="validateProcess()"]/*'/>
        protected internal override int XH()
        {
            // The checks run in a fixed order and the first failure throws vC 593. Example: type
            // 10 with an empty dhx fails on the voucher number before its MerchantFCSId or
            // cash-back rules are checked.
            if (this.AU() == 10)
            {
		        if (dhx.g() == 0)
			        throw new vC(593, "You must set the VoucherNumber for this transaction type.");

		        if (this.i.g() == 0)
			        throw new vC(593, "You must set the VoucherCode for this transaction type.");
	        }

	        // Types 8 to 11 all require base.v to be non-empty.
	        if (this.AU() >= 8 && this.AU() <= 11 )
	        {
		        if (base.v.g() == 0)
			        throw new vC(593, "You must set the MerchantFCSId for Food Stamp transactions.");
	        }

	        // An empty N or an empty r is enough to fail, except for type 10, which is exempt from
	        // this rule.
	        if ( ( base.N.g() == 0 ) ||
		         ( r.g() == 0 ) )
	        {
	        	if (this.AU() != 10)
	        		throw new vC(593, "The CardKSN and CardPIN are required for this transaction type.");	
	        }

	        // The switch throws only for the listed types; any other type with a non-empty dhw
	        // goes on to the next check.
	        if (dhw.g() > 0)
	        {
                switch (this.AU())
                {
			        case 8:
			        case 9:
			        case 10:
			        case 11:
				        throw new vC(593, "Food Stamp transactions may not receive cash back.");
			        case 12:
				        throw new vC(593, "Cash Benefit Withdrawals may not specify a Cash Back amount. The amount to withdrawal must be specified in TransactionType.");
			        case 14:
				        throw new vC(593, "Balance inquiries cannot receive cash back.");
		        }
	        }

	        if (this.AU() == 10)
	        {
                // Entry modes 0, 1 and 6 are rejected for type 10, so only other modes pass.
                int entryMode = base.J.e();
		        if ((entryMode >= 0 && entryMode <= 1) || entryMode == 6)
			        throw new vC(593, "Food Stamp Voucher transactions must be manually keyed.");
	        }

            // The base validation runs only after every local rule has passed.
            return base.XH();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="getReceiptFlags()"]/*'/>	
        public int N()
        {
	        return AI();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="fireDataPacketIn(byte[])"]/*'/>
        public override void Xr(byte[] aby)
        {
            // The packet and error forwarders do nothing when no SOO was supplied.
            if (verix != null) verix.FireDataPacketIn(aby);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="fireDataPacketOut(byte[])"]/*'/>
        public override void Xf(byte[] aby)
        {
            if (verix != null) verix.FireDataPacketOut(aby);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="fireError(int,String)"]/*'/>
        public override void B(int i, string s)
        {
            if (verix != null) verix.FireError(i, s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="fireConnected(int,String)"]/*'/>
        public override void v(int i, string s)
        {
            // Base handling runs before the event is forwarded, for both connect and disconnect.
            base.v(i, s);
            if (verix != null) verix.FireConnected(i, s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="fireDisconnected(int,String)"]/*'/>
        public override void y(int i, string s)
        {
            base.y(i, s);
            if (verix != null) verix.FireDisconnected(i, s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="Verix"]/Method[@id="processReply(GF *p)"]/*'/>
        public override int Xy(GF p)
        {
            // The base reply handling runs first. The reply bytes are then split on FS (28) and GS
            // (29), and each gsv.s() call takes the next token in order.
            base.Xy(p);
            
	        GF tlv2 = new GF();
    	    Gx gsv = new Gx();
    
            byte[] separators = new byte[] {
    	        28,
    	        29};	// FS, GS
    
    	    gsv.b(p.BI(), separators);
            gsv.b(false);   // Disable local output
            // The first two tokens are read and discarded; parsing starts with the third token.
            gsv.s();
            gsv.s();
    
    	    if (!(this.AB() == 3))
            {
                tlv2.w(gsv.s());
                // The block must be exactly 25 characters: 6+8+6+1+4, read at offsets 0, 6, 14, 20
                // and 21. Any other length reports error 519 and stops before any tagged group is
                // read.
                if (tlv2.Bv() != 25)
                {
                    this.B(519, "Missing Debit response data.");
                    return 0;
                }
                
                // Authorization day				(6  n bytes)
 	            this.P(fieldA1, tlv2.PL(0), 6);
                this.P(fieldDV1, tlv2.PL(6), 8);
                this.P(fieldA4, tlv2.PL(14), 6);
                this.P(fieldA5, tlv2.PL(20), 1);
                this.P(fieldA6, tlv2.PL(21), 4);
            }

            // Each remaining token is matched by its tag with d; the value starts at position 3,
            // after the tag.
            while (gsv.w())
            {
                tlv2.w(gsv.s());

                // A "200" token sets the cardholder number and then consumes the next token as
                // fieldD1.
                if (tlv2.d("200"))
                {
                    cardHolderNumber.TI(tlv2.PL(3));
                    fieldD1.TI(gsv.s());
                }
                else if (tlv2.d("013"))
                {
                    // An "013" token updates the cardholder number only when PP(3) is not 3.
                    if (tlv2.PP(3) != 3)
                    {
 	                    cardHolderNumber.TI(tlv2.PL(3));
                    }
                }
                else if (tlv2.d("022"))
	                {
	                    // The first amount type comes from the "022" token itself. Each of the
	                    // four entries then reads, in this order, a label, a length token that is
	                    // skipped, a sign token and an amount token.
	                    vj amountText = new vj();
	                    amountTypes.y(0, tlv2.PL(3));

	                    for (int i = 0; i < 4; i++)
	                    {
                            amountText.A();

                            amountLabels.y(i, gsv.s());		// Card Label

		                    gsv.s();			// Followed by Len Code
                            try
                            {
			                // A sign token starting with 'D' puts "-" in front of the amount; an
			                // empty token throws inside the try and is ignored, so the amount
			                // keeps no sign.
			                if (gsv.s()[0] == 'D')
				                amountText.TI("-");
                            }catch(System.Exception){}

                            amountText.A(gsv.s());

		                    amounts.y(i, amountText.K());
                            // D returning 0 counts as a match. Example: type "96", label "01",
                            // sign "D" and amount "500" store "-500" in amounts[i] and in
                            // merchantFee1.
                            if(this.D(amountTypes.s(i), "96") == 0)
		                    {
                                if(this.D(amountLabels.s(i),"01") == 0)
			                    	merchantFee1.TI(amountText.K());
                                else if (this.D(amountLabels.s(i), "02") == 0)
				                    merchantFee2.TI(amountText.K());
		                    }
                            else if (this.D(amountTypes.s(i), "98") == 0)
                            {
                                if (this.D(amountLabels.s(i), "01") == 0)
			                        customerFee1.TI(amountText.K());
                                else if (this.D(amountLabels.s(i), "02") == 0)
				                    customerFee2.TI(amountText.K());
		                    }

                            // An entry labelled "10" also overwrites fieldD1, including a value
                            // set by a "200" token.
                            if (this.D(amountLabels.s(i), "10") == 0)	// "10" - Settlement Plus Adj
			                    fieldD1.TI(amountText.K());

		                    // The type for the next entry follows each entry, so only three more
		                    // type tokens are read, for indexes 1 to 3.
		                    if (i < 3)
			                    amountTypes.y(i + 1,  gsv.s());		// Card Type
	                    }

	                    // This overwrites any cardholder number set by a "200" or "013" token with
	                    // the first amount.
	                    if (this.AU() == 7 || AB() == 3)		// Balance inquiry
		                    cardHolderNumber.TI(amounts.s(0));
                    }
            }
            
    	    // Parsing always reports 0; failures are signalled only through B.
    	    return 0;
    	}
    }
}
