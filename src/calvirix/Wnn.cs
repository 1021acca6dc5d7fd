/*
 * Builds and sends a reversal of an earlier transaction. Callers set the reversal reason (0 to 4
 * or 9), the original transaction type (0 to 14) and the values named in Y's messages. Y checks
 * them, writes the message and sends it with uK. The drr flag, exposed as the
 * AllowPartialReversals setting, picks between a partial reversal with extra sections and code
 * "09", and a full one with code "46" that sends the amount and empty fields. SN adds the TC, RN,
 * RR, P1, P2 and DP fields, and errors and packets go to a WaZ owner when present.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using System.Globalization;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class Wnn : WyZ
   {
    
    /// <summary>
    /// Null unless the owner is a WaZ; it is assigned after z runs, so an f call made during z is
    /// not forwarded.
    /// </summary>
    private WaZ eventSink;
        
    private int reversalReason;
    private int originalTransactionType;
    
    public Wnn(object owner, object context) : base(owner,  context) 
       {
        try
        {
            z();
        }
        catch (ru e)
        {
        }
        
        if (owner is WaZ)
           {
            eventSink = (WaZ) owner;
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
       
        
    /// <summary>
    /// Copies the current state into a new WyP; the last four values come from drl, drm, drn and
    /// dro through o().
    /// </summary>
    public WyP h()
       {
        WyP result = new WyP();
        
        result.h(this.oZ());
        result.Sr(RN());
        result.s(this.Rj());
        result.V(Rk());
        result.R(RS());
        result.Z(this.Rp());
        result.i(this.Ro());
        result.M(RE());
        result.p(RC());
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
    
    public int R()
       {
        return reversalReason;
       }
    
    public int C()
       {
        return originalTransactionType;
       }
    
    public string n()
       {
        return this.WQ();
       }
    
    public string g()
       {
        return this.dod.C();
       }
    
    public int E()
       {
        return this.dod.L();
       }
    
    public int M()
       {
        return this.dod.Y();
       }

    /// <summary>
    /// Accepts 0 to 4 and 9; for example, 5 fails (above 4 and not 9) while 9 passes. A nonzero
    /// reason makes SN add an RR field.
    /// </summary>
    public int d(int reason)
       {
        if (reason < 0 || 
           (reason > 4 && 
            reason != 9)) throw new ru(511, "Invalid ReversalReason.");
        
        reversalReason = reason;
        return 0;
       }
    
    /// <summary>
    /// Accepts 0 to 14; SN maps the stored value to the TC code.
    /// </summary>
    public int w(int transactionType)
       {
        if (transactionType < 0 || 
            transactionType >= 15) throw new ru(511, "Invalid OriginalTransactionType.");
        
        originalTransactionType = transactionType;
        return 0;
       }

    public int u(string value) 
       {
        return this.bw(value);
       }
    
    public int T(string value)
       {
        return dod.J(value);
       }
    
    public int M(int value)
       {
        return dod.w(value);
       }
    
    public int Q(int value)
       {
        return dod.g(value);
       }
    
    /// <summary>
    /// bD(1) runs before dod is replaced with a fresh Wby, so T, M, Q, g, E and M() all act on the
    /// new object from then on.
    /// </summary>
    public override void z()
       {
        base.z();
        
        this.reversalReason = 0;
        this.originalTransactionType = 0;
        
        bD(1);
        this.dod = new Wby();
       }
       
    /// <summary>
    /// For the three names here, a read returns the current value and a write stores it and falls
    /// out to return an empty string. Other names go to base.j, whose result is returned directly.
    /// </summary>
    protected internal override string j(FunctionArguments setting)
       {
        if (setting.E("AllowPartialReversals"))
           {
            if (setting.e())
                return this.drr ? "True" : "False";
            else
                this.drr = setting.g();        
           }
        else if (setting.E("ApprovalCode"))
           {
            if (setting.e())
                return this.og();
            else
                this.uQ( setting.F() );        
           }
        else if (setting.E("InvoiceNumber"))
           {
            if (setting.e())
                return base.M();
            else
                this.bb( setting.F() );        
           }
        else
            return base.j(setting);
            
        return "";
       }    
            
    /// <summary>
    /// Checks run in order, and the first failure throws ru 593. The amount is refused both when q
    /// gives 0 and when B matches it to "0.00", and the approval code is required only when drr is
    /// set.
    /// </summary>
    public int Y()
       {
        if (q(this.n()) == 0 || this.B(this.n(), "0.00") == 0)
            throw new ru(593, "You must set the OriginalTransactionAmount with the TransactionAmount sent in the transaction being reversed.");
        else if (q(Sq()) == 0)
            throw new ru(593, "You must set the POSRetrievalNumber to the retrieval reference number of the transaction being reversed.");
        else if (q(g()) == 0)
            throw new ru(593, "You must set the CardNumber property with the number used in the transaction being reversed.");
        else if (this.drr && q(this.og()) == 0)
            throw new ru(593, "You must set the ApprovalCode to the value received in the authorization response of the transaction being reversed.");
            
        Message msg = new Message();

        // The order is SI(), bN(0), dod.i(4), then uV and Se write the common start of msg.
        SI();
        bN(0);
        dod.i(4);
            
        uV(msg);
        Se(msg);
            
        // Partial reversals add extra sections; full reversals send the amount followed by ten
        // 0x1c separators (empty fields).
        if (this.drr) 
           {
            Sl(msg);
            this.uZ(msg);
            Sq(msg);
            SO(msg);
           }
        else 
           {
            msg.x(this.WQ());
            msg.V(10, (byte)0x1c);
           }
            
        SN(msg);
        this.Fu(msg);

        // The value uK returns for the sent message is Y's result.
        return this.uK(msg);
       }
        
    /// <summary>
    /// The same code also decides SN's layout: "09" puts four empty separators in place of the TC
    /// field.
    /// </summary>
    public override string Sr()
       {
        if (this.drr) 
        return "09";
        else
        return "46";
       }
        
    /// <summary>
    /// Nothing is written when Sl() holds, or when dpz is set and q(dqz.o()) is above 0; otherwise
    /// u gets the approval code with 6, between two separators.
    /// </summary>
    public override int SO(Message msg) 
       {
        // Send the approval code
        if (Sl() || (dpz && q(dqz.o()) > 0) ) return 0;
            
        msg.E(28);
        msg.u(this.og(), 6);
        msg.E(28);
            
        return 0;
       }
         
    public override int SN(Message msg) 
       {
        // Compares the result of Sr() through F, so partial reversals take this branch.
        if (this.F(this.Sr(), "09") == 0) 
           {
            msg.E(28);
            msg.E(28);
            msg.E(28);
            msg.E(28);
           }
        else
           {
            msg.x("TC");
                
            // Types 1 to 3 use Fi with the same number, and 0 reaches the final Fi(0); the rest
            // map to fixed codes, so for example original type 12 writes TC61. w keeps the stored
            // type within 0 to 14.
            if (this.C() == 1) msg.x(this.Fi(1));
            else if (this.C() == 2) msg.x(this.Fi(2));
            else if (this.C() == 3) msg.x(this.Fi(3));
            else if (this.C() == 4) msg.x("21");
            else if (this.C() == 5) msg.x("22");
            else if (this.C() == 6) msg.x("24");
            else if (this.C() == 12) msg.x("61");
            else if (this.C() == 13) msg.x("63");
            else if (this.C() == 14) msg.x("65");
            else if (this.C() == 7) msg.x("70");
            else if (this.C() == 8) msg.x("71");
            else if (this.C() == 9) msg.x("73");
            else if (this.C() == 10) msg.x("82");
            else if (this.C() == 11) msg.x("83");
            else
                msg.x( this.Fi(0) );            
            
            msg.E(28);        
           }
            
        msg.x("RN");
        // RN carries Sq(), which Y requires to be non-empty, passed to F with 12 and a space.
        msg.F(Sq(), 12, ' ');
        msg.E(28);
        
        if (R() != 0) 
           {
            msg.x("RR");
            msg.o(R());
            msg.E(28);
           }
            
        // Computed once and used twice: passed to B for P2, and deciding the FF fallback below.
        bool hasAdditionalData = dqz.J() > 0;
            
        msg.x("P1");
        msg.x(dqn.o());
        msg.x(dqo.o());
        msg.F(dqp.o(), 20, ' ');
        msg.E(28);
            
        msg.x("P2");
        B(hasAdditionalData, msg);
        
        // Each of drs, drt, dru, P and drv above 0 is written as uppercase rm.bs text through m
        // with 2 and '0'. Otherwise a fixed code is written: 4C for drs, 76 for P, 08 for drv, FF
        // for drt only when hasAdditionalData holds, and nothing for dru. The fixed "40" and "10"
        // are written in any case.
        msg.m((this.drs > 0 ? rm.bs(this.drs).ToUpper(CultureInfo.InvariantCulture) : "4C"), 2, '0');
        msg.x("40");
            
        if (this.drt > 0) 
           {
            msg.m(rm.bs(this.drt).ToUpper(CultureInfo.InvariantCulture), 2, '0');
           } 
        else 
           {
            if (hasAdditionalData) 
               {
                msg.x("FF");
               }
           }
            
        if (this.dru > 0) 
           {
            msg.m(rm.bs(this.dru).ToUpper(CultureInfo.InvariantCulture), 2, '0');
           }
            
        msg.x("10");
        if (this.P > 0) 
           {
            msg.m(rm.bs(this.P).ToUpper(CultureInfo.InvariantCulture), 2, '0');
           } 
        else 
           {
            msg.x("76");
           }
            
        msg.m((this.drv > 0 ? rm.bs(this.drv).ToUpper(CultureInfo.InvariantCulture) : "08"), 2, '0');
        msg.E(28);
            
        // DP is written only when dqd.J() is above 0.
        if (dqd.J() > 0) 
           {
            msg.x("DP");
            msg.x(dqd.o());
            msg.E(28);
           }
            
        Fg(msg);

        return 0;
       }   
   }
}
