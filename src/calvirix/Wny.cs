/*
 * Runs a transaction through WyZ while limiting the industry type and the settlement rules. z sets
 * industry type 0 after the base defaults, and Sj passes only 0 and 3 to the base. Se checks the
 * amount, settlement mode and industry type before base.Se runs. E copies state into a WyP, R and
 * u expose t, and errors and packets go to a WaJ owner when present.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class Wny : WyZ
   {
    
    /// <summary>
    /// Set only when the owner is a WaJ, and only after z has run.
    /// </summary>
    private WaJ eventSink;
    
    public Wny(object owner, object context) : base(owner, context) 
       {
        try
        {
            z();
        }
        catch (ru e)
        {
        }
        
        if (owner is WaJ)
           {            
            eventSink = (WaJ) owner;
           }        
       }
    
    public override void f(int code, string description) 
       {
        if (eventSink != null) eventSink.FireError(code, description);
       }
    
    public override void Sy(byte[] data) 
       {
        if (eventSink != null) eventSink.FireDataPacketIn(data);
       }
    
    public override void SG(byte[] data)
       {
        if (eventSink != null) eventSink.FireDataPacketOut(data);
       }
    
    public override void z()
       {
        base.z();
        
        Sj(0);
       }
    
    /// <summary>
    /// For example, Sj(3) reaches base.Sj, while Sj(1) throws ru 593 without calling the base; z
    /// depends on 0 being allowed.
    /// </summary>
    public override int Sj(int industryType)
       {
        switch (industryType)
            {
            case 0:
            case 3:
                return base.Sj(industryType);
            default:
                throw new ru(593, "IndustryType not supported by the PTechRetail component.");
            }
       }
    
    /// <summary>
    /// Unlike Wnn.h, this copy also sets E from RR().
    /// </summary>
    public WyP E()
       {
        WyP result = new WyP();
        
        result.h(this.oZ());
        result.Sr(this.RN());
        result.s(this.Rj());
        result.V(this.Rk());
        result.R(RS());
        result.Z(this.Rp());
        result.i(this.Ro());
        result.E(this.RR());
        result.M(this.RE());
        result.p(this.RC());
        result.Y(this.RL());
        result.d(this.RW());
        result.k(this.RT());
        result.J(this.RQ());
        result.w(this.RX());
        result.lt(RF());
        result.lR(this.Ru());
        result.lq(this.drl.o());
        result.ll(this.drm.o());
        result.lO(this.drn.o());
        result.lh(this.dro.o());
        
        return result;        
       }
    
    public Wyi R()
       {
        return this.t;
       }
       
    public void u(Wyi value)
       {
        this.t = value;
       }

    public override int Se()
       {
        // An empty amount is allowed only when WC() is 4.
        if (q(this.WQ()) == 0 && this.WC() != 4)
           {
            throw new ru(593, "You must set the TransactionAmount before attempting this transaction.");            
           }
        
        // With Wo() of 1, WC() values 2 and 4 are refused, Z() must be nonzero and C() must be 0,
        // checked in that order.
        if (Wo() == 1) 
           {
            if (this.WC() == 2 || this.WC() == 4)
               {
                throw new ru(593, "Void and Capture transactions are not supported in this SettlementMode.");
               }
            
            if (this.Z() == 0)
               {
                throw new ru(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");                
               }
            
            if (this.C() != 0)
               {
                throw new ru(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");                
               }                
           }
        else
           {
            // Industry types 3 and 4 need Wo() to be 1 unless Sl() holds or the dpz path has data in
            // dqz.
            if ((this.u() == 3 || this.u() == 4) && !this.Sl())
               {
                if (!dpz || q(dqz.o()) <= 0)
                    throw new ru(593, "The Hotel and Restaurant IndustryTypes require SettlementMode be set to Terminal Capture for credit card transactions.");
               }
           }
        
        // base.Se runs only after every check above has passed.
        return base.Se();
       }    
   }
}
