/*
 * Builds and parses batch and totals exchanges on top of SDR. Initialization sets the inquiry type
 * to 1, the status to 0 and the request type to "99". d sends a summary with a zero net amount and
 * s a close with a caller-given amount; both clear the lists, set dX, write the groups through C
 * and send with Tr. XJ then reads "TT", "TD" and "MD" replies into hostTotals, batchCloseTotals
 * and the balance flag.
 */
namespace landeRia
{
	using System;

	/// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/*'/>
    class SDW : SDR
    {
        /// <summary>
        /// Kept in the range 0 to 3 by R; the misc group is written only when this is non-zero.
        /// </summary>
        private int requestTotals;     // Inquiry Type
        private int requestStatus;    // Request Status
        /// <summary>
        /// Reused by h, which clears it and refills it on each call.
        /// </summary>
        internal SPC p = new SPC();
        private bool allHostTotalsInBalance;
        private vj requestType = new vj();
        private SPC batchCloseTotals = new SPC();
        private SPC hostTotals = new SPC();

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Constructor[@id="EcrBase()"]/*'/>
        public SDW( object ecrInstance, object provider ) : base( ecrInstance, provider )
        {
            try
            {
                this.TB();
            }
            catch (vC)
            {}
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getBatchCloseResponseTotals()"]/*'/>
        public SPC h()
        {
            // The same list instance is returned every time, so any reference from an earlier call
            // sees the new contents.
            p.Clear();
            
            // One SDO is built per index, from Y, K and d, for indexes 0 up to fM() minus 1.
            for (int i = 0; i < this.fM() ; i++)
            {
                p.Add(new SDO ( Y( i ), K( i ), d( i ) ) );
            }
            
            return p;
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getAuthResponse()"]/*'/>
        public SDj N()
        {
            // Returns a new SDj on each call, filled from the current accessor values, with x
            // giving the error code passed to m.
            SDj obj = new SDj();

	        ((SAn)obj).j(this.fD());
	        obj.i(this.rk());
	        ((SAn)obj).C(this.fJ());
	        obj.m(this.rA());
	        obj.b(this.rZ());
	        obj.j(this.fH());
	        obj.P(this.fE());
	        obj.R(this.fn());
	        obj.m( this.i() );
	        obj.O( this.x() );
            obj.C(this.rU());

	        return obj;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="initializeECR()"]/*'/>
        public override void TB()
        {
	        base.TB();
            // The defaults go through the validating setters, so R accepts only 0 to 3 and i
            // accepts only 0 or 1.
            this.R(1);
            this.i(0);
            this.t("99"); // Empty
            // Reset so that an "MD" reply from an earlier exchange is not reported after
            // initialization.
            this.allHostTotalsInBalance = false;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="clearLists()"]/*'/>
        public override void BZ()
        {
            base.BZ();
            this.batchCloseTotals.Clear();
            this.hostTotals.Clear();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getErrorCode()"]/*'/>
        public int x() { return this.dem.h(); }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getHostCode()"]/*'/>
        public int i() { return this.Tc.h(); }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getXmlElement(string element)"]/*'/>
        protected internal override string TT(vE ve)
        {
            if (ve.h("ErrorCode"))
            {
                // ErrorCode is answered here only when ve.d() is true; every other case, including
                // an ErrorCode with d() false, goes to the base.
                if (ve.d()) return rU();
            }

            return base.TT(ve);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="processTransaction()"]/*'/>
        public int d()
        {
            SPU p = new SPU();

            // The lists are cleared before the request is built, so totals parsed from the reply
            // start from empty.
            this.BZ();
            this.dX(5);

            // This fixed zero amount is 11 characters, within the limit that C enforces.
            C( p, "00000000.00" );

            return this.Tr(p, true);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="processTransaction(string amount)"]/*'/>
        public int s(string amount)
        {
            SPU p = new SPU();
            this.BZ();

            // An empty amount throws 546 here; a too-long amount is rejected later, in C, with
            // 511.
            if ( TL (amount) == 0)
                throw new vC(546, "You must include the Batch Net Amount when attempting this transaction.");

            this.dX(6);
            C( p, amount);
            return this.Tr(p,true);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="addNetAmountGroup(PrintWriter p, String amount)"]/*'/>
        private int C(SPU p, string amount)
        {
            // Example: "12345678.90" is 11 characters and passes; one more digit throws 511 before
            // anything is written.
            if ( TL (amount) > 11)
                throw new vC(511, "Net Amount can be a maximum of 11 characters in length.");

            // The amount group comes first, followed by zero-filled groups, then the net amount,
            // the invoice and the misc group, in this order.
            this.Um(p); //Trans Amount Group

            p.P("000000"); //Pin Number group

            p.P("000"); //Auth Group
            p.Y('0');   // Response Code

            p.P("000000"); // Credit Group

            p.P(amount);    // Net amount
            p.b(28);

            // The invoice number is written to a width of 23 with space fill and is closed by FS.
            p.O(this.vk(), 23, ' ');   // Invoice Number
            p.b(28);

            p.P("00000000");
            this.C(p);
            this.Id(p);
            
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="addMiscGroup(PrintWriter p)"]/*'/>
        protected internal int C(SPU p)
        {
            // si is never changed, so every return from this method is 0.
            int si = 0;

            // The misc group is written only when vL() is 5 and b() is non-zero; otherwise nothing
            // is added.
            if (!(this.vL() == 5))
                return 0;

            if (this.b() == 0)
                return 0;

            p.Tp(10, 28);
            p.P("BT");
            p.C(this.b());

            p.q(t(), 2, ' ');
            p.b(28);

            p.P("RS");
            // 'I' stands for status 0 and 'S' for status 1, the only values the setter allows.
            p.Y( (this.q() == 0 ? 'I' : 'S') );
            p.b(28);

            return si;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getRequestType()"]/*'/>
        public string t()
        { return requestType.K();
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getRequestTotals()"]/*'/>
        public int b()
        { return requestTotals;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getBatchRequestStatus()"]/*'/>
        public int q()
        { return requestStatus;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="setRequestType(string)"]/*'/>
        public int t(string v)
        {
            // The request type is stored through dfj.z with a limit of 2.
            return dfj.z(requestType, v, 2);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="setRequestTotals(int request)"]/*'/>
        public int R(int v)
        {
            // Example: 3 is stored and 4 throws 511.
            if (v < 0 || v >= 4)
                throw new vC(511, "Invalid inquiry type.");
            requestTotals = v;
            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="setBatchRequestStatus(int v )"]/*'/>
        public int i(int v)
        {
            if (v == 0 || v == 1)
            {
                requestStatus = v;
                return 0;
            }
            else
                throw new vC(511, "Invalid Request Status.");
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="processReply( String response )"]/*'/>
        public override int XJ(string response)
        {
            // A null or empty reply is accepted and leaves every list unchanged.
            if (response == null || response.Length == 0) return 0;     // OK for Batch Summary

            vj rc = new vj();
            rc.TI(response);

            if ( rc.TH ("TT")  )	// Totals
            {
                
                // Number of entries in group
                rc.GJ ( 2 );
    
                // Read total group count
                int count = int.Parse (landeRia.vk.N (rc.K(), 0, 2));

                // Position cursor on first total field	
                rc.GJ ( 2 );

                // count is read from the two characters after the tag. Example: "03" reads up to
                // three 22-character records, one after another.
                for (int i = 0; i < count; i++)
                {
                    // The loop stops early when fewer than 22 characters remain, whatever count
                    // said.
                    if (rc.g() < 22) break; // No more fields to read.

                    // P receives the text from the current position and reads only the ranges it
                    // slices.
                    this.P(rc.K());

                    rc.GJ(22);
                }
            }
            else if (rc.TH("TD"))
            {
                // Number of entries in group
                rc.GJ(2);

                // Read total group count
                int count = int.Parse(landeRia.vk.N(rc.K(), 0, 2));

                // Position cursor on first total field	
                rc.GJ(2);
	
                for (int i = 0; i < count; i++)
                {
                    // TD records are 28 characters wide, and the loop stops when fewer than that
                    // remain.
                    if (rc.g() < 28)
                        break; // No more fields to read.

                    this.O(rc.K());
                    rc.GJ(28);
                }
            }
            else if (rc.TH ("MD"))
            {
                // The flag is set to the result of Tf("MDM") on the reply text.
                allHostTotalsInBalance = rc.Tf("MDM");
            }

            return 0;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="isAllHostTotalsInBalance()"]/*'/>
        public bool P()
        {
            return allHostTotalsInBalance;
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getBatchCloseTotalsList()"]/*'/>
        public SPC a()
        {
            return batchCloseTotals;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="getHostTotalsFromInquiry()"]/*'/>
        public SPC w()
        {
            return hostTotals;
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="parseBatchInquiryGroupT( String response )"]/*'/>
        private void O(string response)
        {
	        // The ranges 0–6, 6–8, 8–9, 9–15 and 15–28 cover exactly one 28-character TD record.
	        string batchAmount = landeRia.vk.N(response, 0, 6);
	        string batchNumber = landeRia.vk.N(response, 6, 8);
	        string signFlag	 = landeRia.vk.N(response, 8, 9);
	        string debitNumber = landeRia.vk.N(response, 9, 15);
	        string debitAmount = landeRia.vk.N(response, 15, 28);

            batchCloseTotals.Add(new SAy(batchAmount, batchNumber, signFlag, debitNumber, debitAmount));
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="EcrBase"]/Method[@id="parseBatchInquiryGroupD( String response )"]/*'/>
        private void P( string response)
        {
	        // Only positions 0–6 and 8–14 are read from each 22-character TT record.
	        string paymentType = landeRia.vk.N(response, 0, 2);
	        string paymentCount = landeRia.vk.N(response, 2, 6);
	        string paymentAmount = landeRia.vk.N(response, 8, 14);
            hostTotals.Add(new SAv(paymentType, paymentCount, paymentAmount));
        }
    }
 }
