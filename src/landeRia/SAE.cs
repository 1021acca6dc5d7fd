/*
 * Adapts the shared SDR base for an SRx owner. Error and packet callbacks are forwarded to that
 * owner, and named settings are read or written through TT. XL copies the current request values
 * into a new SAn. BQ adds checks that tie the XW and XD values together before it runs the base
 * checks. The J flag, set through the DebugOverrideSettleModeCheck setting and cleared by TB,
 * relaxes one of those checks.
 */
using System;

namespace landeRia
{
    internal sealed class SAE : SDR
    {
        private SRx owner;
        /// <summary>
        /// When true, BQ does not throw for XD() values 3 and 4 outside the XW() == 1 branch. TB
        /// resets it to false.
        /// </summary>
        internal bool J;
    
        public SAE(object component, object settings) : base(component, settings)
        {
            // TB runs before owner is assigned, so callbacks raised during the reset are dropped.
            // A vC it throws is swallowed, so construction still completes.
            try
            {
                TB();
            }
            catch(vC)
            {
            }
            
            if (component is SRx)
            {
                this.owner = (SRx) component;
            }
        }

        /// <summary>
        /// This and the two packet overrides do nothing when the constructor's component was not an
        /// SRx.
        /// </summary>
        public override void B(int code, string message)
        {
            if (this.owner != null) owner.FireError(code, message);
        }
           
        public override void BU(byte[] data)
        {
            if (this.owner != null) owner.FireDataPacketIn(data);
        }
           
        public override void Bc(byte[] data)
        {
            if (this.owner != null) owner.FireDataPacketOut(data);
        }

	public override void TB()
        {
            base.TB();
            J = false;
	    XG(0);
	}

        /// <summary>
        /// Builds a new SAn on each call from the current getters, so a snapshot already returned
        /// is not changed by later edits to this object.
        /// </summary>
        public SAn XL()
        {
            SAn details = new SAn();
            
            details.d(rU());
            details.XT(fr());
            details.g(fG());
            details.a(rc());
            details.j(fD());
            details.F(fB());
            details.Y(rW());
	    details.l(rQ());
            details.V(fI());
            details.N(fL());
            details.w(fT());
            details.i(rk());
            details.C(fJ());
            details.m(rA());
            details.b(rZ());
            details.dd(fX());
            details.dX(fv());
		
            details.O(this.LL.K());
            details.s(this.LI.K());
            details.t(this.LB.K());
            details.P(this.LX.K());
            
            return(details);
        }

	public SDD XI()
	{
	    return(this.y);
	}

	public void d(SDD value)
	{
	    this.y = value;
	}

        protected internal override String TT(vE setting)
        {
	    // Every branch follows one pattern. When setting.d() is true, the current value is
	    // returned as a string. Otherwise the setting's value is stored, and the method ends by
	    // returning the empty string. Booleans come back as True or False.
	    if (setting.h("Healthcare"))
	    {
		if (setting.d())
		    return(ded ? "True" : "False");
		    
		ded = setting.C();
	    }
	    else if (setting.h("MedicalItemsTotal"))
	    {
		if (setting.d())
		    return(this.k.K());
		    
		this.k.TI(setting.Q());
	    }
	    else if (setting.h("PrescriptionItems"))
	    {
		   if (setting.d())
		       return(this.W.K());
		       
		   W.TI(setting.Q());
	    }
	    else if (setting.h("VisionItems"))
	    {
		if (setting.d())
		    return(this.Q.K());
		    
		this.Q.TI(setting.Q());
	    }
	    else if (setting.h("ClinicItems"))
	    {
		if (setting.d())
		    return(this.A.K());
		    
		this.A.TI(setting.Q());
	    }
	    else if (setting.h("DentalItems"))
	    {
		  if (setting.d())
		      return(this.Z.K());
		      
		 this.Z.TI(setting.Q());
	    }
	    else if (setting.h("XID"))
	    {
		if (setting.d())
		    return(this.vT());
		
		this.dN(setting.Q());
	    }
	    else if (setting.h("CAVV"))
	    {
		if (setting.d())
		    return(this.vJ());
		
		this.dP(setting.Q());
	    }
	    else if (setting.h("ResponseCAVVCode"))
	    {
		// This name is read-only: a write stores nothing and returns the empty string.
		if (setting.d())
		      return(fB());
		        
	    }
	    else if (setting.h("DebugOverrideSettleModeCheck"))
	    {
		if (setting.d())
		    return(J ? "True" : "False");
		    
		J = setting.C();
	    }
	    else
	     	return(base.TT(setting));
	     	
	    return("");
        }

        public override int BQ()
        {
            // A zero-length amount is accepted only when vL() is 4.
            if (TL(XA()) == 0 && vL() != 4)
            	throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");

            // The messages in this branch name Terminal Capture. vL() values 2 and 4 are rejected,
            // XU() must be nonzero, and Xy() must be zero.
            if (XW() == 1)
            {
		if (vL() == 2 || vL() == 4)
		{
		    throw new vC(593, "Void and Capture transactions are not supported in this SettlementMode.");
		}

		if (XU() == 0) 
		    throw new vC(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

		if (Xy() != 0) 
		    throw new vC(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
		
		if (BA() || (q && TL(this.GS.K()) > 0))
		    throw new vC(593, "Debit, EBT, and Stored Value transactions must be sent with the smHostCapture SettlementMode.");
	    }
	    else if ((XD() == 3 || XD() == 4) && (!BA() && (!q || TL(this.GS.K()) <= 0)))
	    {
		if (!J)
		{
		    throw new vC(593, "The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
		}
	    }

            return(base.BQ());
        }
    }
}
