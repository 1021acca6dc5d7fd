/*
 * Handles the PTech path on top of SDR. It forwards error and packet events to an SOb when one was
 * given, allows only industry types 0 and 3, and builds SAn snapshots in XI. BQ checks the amount
 * and the settlement-mode rules before the base processing. XB and C get and set the shared y
 * batch information.
 */
namespace landeRia
{
	using System;

	/// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/*'/>
    sealed class SDy : SDR
    {
        /// <summary>
        /// Stays null unless the first constructor argument is an SOb, in which case every Fire
        /// call is skipped.
        /// </summary>
        SOb component;


        public SDy(object obj, object obj2) : base(obj, obj2)
        {
            try
            {
                // TB runs before component is assigned, so events raised during initialization are
                // not forwarded; a vC from it is ignored.
                this.TB();
            }
            catch (vC)
            {}

            if (obj is SOb) component = (SOb)obj;   
        }

        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="fireError(int, string)"]/*'/>
        public override void B(int i, string s)
        {
            if (component != null) component.FireError(i, s);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="fireDataPacketIn(byte[])"]/*'/>
        public override void BU(byte[] aby) 
        {
            if (component != null) component.FireDataPacketIn(aby);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="fireDataPacketOut(byte[])"]/*'/>
        public override void Bc(byte[] aby)
        {
            if (component != null) component.FireDataPacketOut(aby);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="initializeECR()"]/*'/>
        public override void TB()
        {
            base.TB();
            // Going through the override means the default industry 0 passes the same check as any
            // caller's value.
            this.XG(0);
        }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="setIndustryType(int industry)"]/*'/>
        public override int XG(int industry)
        {
            // Types 0 and 3 go to the base setter; every other value throws 593 and leaves the
            // industry type as it was.
            switch (industry)
            {
                case 0:
                case 3:
                {
                    return base.XG(industry);
                }
                default:
                    throw new vC(593, "IndustryType not supported by the PTechRetail component.");
            }
        }
        
        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="getAuthResponse()"]/*'/>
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
            obj.l(this.rQ());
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

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="getLastBatchInformation()"]/*'/>
        public SDD XB()
        { return this.y; }

        /// <summary>
        /// Stores the reference itself, so later changes to sdd are visible through XB.
        /// </summary>
        public void C(SDD sdd)
        { this.y = sdd; }

        /// <include file='ECR.jdoc' path='ECR/ECR[@id="PTech"]/Method[@id="processTransaction()"]/*'/>
        public override int BQ()
        {
            // The amount may be empty only when vL() is 4.
            if (this.TL (this.XA ()) == 0 && this.vL() != 4)
                throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");

            // When XW() is 1, three rules apply: vL() must not be 2 or 4, XU() must not be 0, and
            // Xy() must be 0.
            if (this.XW() == 1)
            {
                if ( this.vL() == 2 || this.vL() == 4)
                    throw new vC(593, "Void and Capture transactions are not supported in this SettlementMode.");

                if (this.XU() == 0)
                    throw new vC(593,"When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

                if ( this.Xy () != 0)
                    throw new vC(593,"Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
            }
            else
            {
               // The second if belongs to the first. Example: XD() is 3, BA() is false and q is
               // false, so the call throws; with q set and GS non-empty it passes.
               if ((this.XD() == 3 || this.XD() == 4) && !this.BA())
                if (!q || !(this.TL(this.GS.K()) > 0))
                throw new vC(593, "The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
            }
            
            // The base processing runs only after every local check has passed.
            return base.BQ();
        }
    }
}
