/*
 * Adapts SDR for an SRm owner in the same way as SAE. It forwards error and packet callbacks and
 * exposes an SAn snapshot through j(). It limits XG to the values 0, 3 and 4. TB, XL and TB's
 * reset each set w.XU(1), and BQ requires a nonzero XU() before it defers to the base checks.
 */
using System;

namespace landeRia
{
    internal sealed class SAk : SDR
    {
    	private SRm owner;

    	public SAk(object component, object settings) : base(component, settings)
    	{
    	    try
    	    {
    	        // TB runs before owner is assigned. A vC it throws is swallowed, so the
    	        // constructor always returns.
    	        TB();
    	    }
    	    catch(vC)
    	    {
    	    }
    	    
    	    if (component is SRm)
    	    {
    	        owner = (SRm) component;
    	    }
    	}
    
        public override void B(int code, string message)
        {
            if (owner != null) owner.FireError(code, message);
        }

        public override void BU(byte[] data)
        {
            if (owner != null) owner.FireDataPacketIn(data);
        }

        public override void Bc(byte[] data)
        {
            if (owner != null) owner.FireDataPacketOut(data);
        }

        public int XL(String value)
        {
            // The result of w.XW is returned unchanged. w.XU(1) runs afterwards regardless of that
            // result.
            int result = w.XW(value);
	    w.XU(1);
	    return(result);
        }

        public override int XG(int value)
        {
            // Values 0, 3 and 4 go to the base. Any other value throws 593 without changing state
            // here.
            switch (value)
            {
		case 0:
		case 3:
		case 4:
		    return(base.XG(value));
	    }

	    throw new vC(593, "Selected IndustryType not supported by the PTDebit component.");
        }
        
        public String d()
        {
            return(w.F());
        } 
        
	public override void TB()
	{
	    base.TB();
	    // TB reapplies XG(0), w.XU(1) and dI(1) after the base reset, so a fresh or reset object
	    // starts from these values.
	    XG(0); 
	    w.XU(1);
	    dI(1);
	}

	public SAn j()
	{
	    SAn details = new SAn();
	    
	    details.d(rU());
	    details.XT(fr());
	    details.g(fG());
	    details.a(rc());
	    details.j(fD());
	    details.F(fB());
	    details.Y(rW());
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

        public override int BQ()
        {
            if (TL(XA()) == 0 && vL() != 4)
            	throw new vC(593, "You must set the TransactionAmount before attempting this transaction.");

	    // This check runs on every call, whatever the other settings are, even though its message
	    // names Terminal Capture.
	    if (XU() == 0) 
	    	throw new vC(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");

            return(base.BQ());
        }
     }
}
