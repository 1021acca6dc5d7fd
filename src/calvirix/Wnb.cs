/*
 * Runs one kind of card transaction and turns the reply into a WnP result. The constructor keeps
 * the owner as the event sink when it is a WEG, and the overrides for packets in and out, errors,
 * connect and disconnect forward to it when set. cc checks the rules for each transaction type
 * before base.cc runs. cK splits a reply packet on bytes 28 and 29 into the fixed debit block and
 * the 200, 013 and 022 sections, storing them in the pads and lists that Sa clears. x then copies
 * the base details plus these values into a new WnP.
 */
using System;
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal sealed class Wnb : Wnu
   {
    /// <summary>
    /// Null when the owner is not a WEG; every forwarding method checks for that before calling it.
    /// </summary>
    private WEG eventSink;
    
    private BitPad debitData1 = new BitPad();
    private BitPad debitData2 = new BitPad();
    private BitPad debitData3 = new BitPad();
    private BitPad debitData4 = new BitPad();
    private BitPad debitData5 = new BitPad();
    private BitPad primaryAmount = new BitPad();
    private BitPad secondaryAmount = new BitPad();
    
    /// <summary>
    /// Three parallel lists, one slot per entry of a 022 section, indexed 0 to 3; cK writes slot
    /// index in each for the same entry.
    /// </summary>
    private StringList amountTypes = new StringList();
    private StringList accountTypes = new StringList();
    private StringList amounts = new StringList();
    
    /// <summary>
    /// Filled from 022 entries by account type 96 or 98 and amount type 01 or 02; x hands them to
    /// WnP in this order.
    /// </summary>
    private BitPad account96Amount01 = new BitPad();
    private BitPad account96Amount02 = new BitPad();
    private BitPad account98Amount01 = new BitPad();
    private BitPad account98Amount02 = new BitPad();
    
    public Wnb(object owner, object context) : base(owner, context)
       {
        if (owner is WEG)
           {            
            eventSink = (WEG) owner;
           }        
        
        // eventSink is assigned before z runs, so any f call made during z is already forwarded; a
        // ru from z is caught so construction still succeeds.
        try
        {
            z();
        }
        catch (ru e)
        {
        }        
       }
    
    public WnP x()
       {
        // The cast to Wnt selects that type's F, which supplies the shared details copied first;
        // values read from this object follow.
        WnL details = ((Wnt)this).F();
        WnP result = new WnP();
        
        ((WFZ)result).n(((WFZ)details).d());
        result.F(details.w());
        ((WFZ)result).E(details.p());
        result.u(details.V());
        result.WF(details.wd());
        result.L(details.o());
        result.C(details.J());
        result.h(details.n());
        result.s(details.x());
        result.i(((WFZ)details).i());
        result.J(details.h());
        result.Z(details.s());
        result.WG(details.C());
        result.WW(details.F());
        result.Wy(details.R());
        result.Wn(details.Z());
        result.F(this.cS());
        result.p(this.cD());
        result.w(this.cX());
        ((WnL)result).o(this.cf());
        ((WnL)result).n(this.cK());
        result.k(this.cU());
        // These are WnP's setters for its four account pads, fed B, n, h, E, so WnP's F, C, h and
        // L return the same values as Wnb's B, n, h and E.
        result.n(this.B());
        result.o(this.n());
        result.E(this.h());
        result.A(this.E());
        return result;
       }
    
    public override void z()
       {
        base.z();        
        
        om(true);
        ev(0);
        this.bm("N");        
        
        Sa();
       }

    /// <summary>
    /// Clears every reply value this class stores before base.Sa runs; each list is emptied and
    /// then given F(4), matching the four entries a 022 section holds.
    /// </summary>
    public override int Sa()
       {
        debitData1.N();
        debitData2.N();
        debitData3.N();
        debitData4.N();
        debitData5.N();
        primaryAmount.N();
        secondaryAmount.N();
        
        amountTypes.e();
        accountTypes.e();
        amounts.e();
        
        accountTypes.F(4);
        amountTypes.F(4);
        amounts.F(4);
        
        account96Amount01.N();
        account96Amount02.N();
        account98Amount01.N();
        this.account98Amount02.N();
        
        return base.Sa();
       }
    
    public int o(string value) 
       {
        return this.u(value);        
       }
    
    public int J(string value) 
       {
        return this.s(value);        
       }
    
    /// <summary>
    /// el decides validity: only when it returns 1 is the type passed to eq, and any other result
    /// throws ru 503.
    /// </summary>
    public int F(int transactionType)
       {
        if (el(transactionType) == 1)        
            return eq(transactionType);
        else
            throw new ru(503, "Invalid value for TransactionType.");
       }
    
    public string k()
       {
        return base.Y();        
       }
    
    public string V() 
       {
        return this.u();
       }
       
    public int R()
       {
        return cF();
       }
       
    public override string Sz() 
       {
        return debitData1.o();
       }
    
    public override string cX() 
       {
        return debitData2.o();
       }
    
    public override string cU() 
       {
        return debitData3.o();
       }
        
    public override string cf() 
       {
        return debitData4.o();
       }
    
    public override string cK() 
       {
        return debitData5.o();
       }
    
    public override string cD() 
       {
        return primaryAmount.o();
       }
    
    public override string cS() 
       {
        return secondaryAmount.o();
       }
       
    public override string Sa(int index) 
       {
        return amounts.o(index);
       }
    
    public override string Sz(int index) 
       {
        return amountTypes.o(index);
       }
    
    public override string cX(int index) 
       {
        return accountTypes.o(index);
       }
    
    public string B() 
       {
        return account96Amount01.o();
       }
    
    public string n() 
       {
        return account96Amount02.o();
       }
    
    public string h() 
       {
        return account98Amount01.o();
       }
    
    public string E() 
       {
        return this.account98Amount02.o();
       }
    
    /// <summary>
    /// Checks run in this order, and the first failure throws ru 593. Type 10 needs dvc and X;
    /// types 8 to 11 need r; every type but 10 needs both duz and dva. A nonzero dvb is refused for
    /// types 8 to 11, 12 and 14, and type 10 also refuses dtb.g() values 0, 1 and 6. For example,
    /// type 9 with dvb set and r, duz and dva present passes the first three checks, then throws at
    /// the cash-back switch.
    /// </summary>
    protected internal override int cc()
       {
        if (cF() == 10)
           {
            if (dvc.J() == 0)
                throw new ru(593, "You must set the VoucherNumber for this transaction type.");
            
            if (base.X.J() == 0)
                throw new ru(593, "You must set the VoucherCode for this transaction type.");
           }        
        
        if (cF() >= 8 &&
            cF() <= 11)
           {
            if (r.J() == 0)
                throw new ru(593, "You must set the MerchantFCSId for Food Stamp transactions.");
           }        
                
        // Type 10 is exempt here, so it can run without duz and dva.
        if ((duz.J() == 0 || dva.J() == 0))
           {
            if (cF() != 10)
                throw new ru(593, "The CardKSN and CardPIN are required for this transaction type.");             
           }
        
        if (dvb.J() > 0)
           {
            // Transaction types not named in this switch pass with a nonzero dvb.
            switch (cF())
                {
                case 8: case 9: case 10: case 11:
                    throw new ru(593, "Food Stamp transactions may not receive cash back.");
                    
                case 12:
                    throw new ru(593, "Cash Benefit Withdrawals may not specify a Cash Back amount. The amount to withdrawal must be specified in TransactionType.");
                
                case 14:
                    throw new ru(593, "Balance inquiries cannot receive cash back.");
                }
           }
        
        if (cF() == 10)
           {
            switch (dtb.g())
                {
                case 0: case 1: case 6:
                    throw new ru(593, "Food Stamp Voucher transactions must be manually keyed.");     
                }                
           }        
        
        return base.cc();
       }
    
    public int Y() 
       {
        return cN();
       }
    
    /// <summary>
    /// This and the next four overrides only forward to the WEG owner; D and t call the base first,
    /// so base handling happens before the owner's Connected or Disconnected event.
    /// </summary>
    public override void cU(byte[] data) 
       {
        if (eventSink != null) eventSink.FireDataPacketIn(data);
       }
    
    public override void cf(byte[] data) 
       {
        if (eventSink != null) eventSink.FireDataPacketOut(data);
       }
        
    public override void f(int code, string description) 
       {
        if (eventSink != null) eventSink.FireError(code, description);
       }
    
    public override void D(int ac, string ad)
       {
        base.D(ac, ad);
        
        if (eventSink != null) eventSink.FireConnected(ac, ad);
       }
    
    public override void t(int ac, string ad)
       {
        base.t(ac, ad);
        
        if (eventSink != null) eventSink.FireDisconnected(ac, ad);
       }
    
    /// <summary>
    /// Runs base.cK first, then walks the packet with a JL reader set up on packet.u() with bytes
    /// 28 and 29 as delimiters. Values from reader.F() are used strictly in call order, so adding
    /// or removing any F() call shifts every later field.
    /// </summary>
    public override int cK(FieldList packet)
       {
        base.cK(packet);
        
        FieldList field = new FieldList();
        JL reader = new JL();
        
        byte[] delimiters = new byte[]{28, 29};
        reader.g(packet.u(), delimiters);
        // The results of the two F() calls after F(false) are dropped before any value is used.
        reader.F(false);
        reader.F();
        reader.F();
        
        // When cY() is 3 no fixed debit block is read, and parsing goes straight to the tagged
        // sections.
        if (cY() != 3) 
           {
            field.V(reader.F());
            
            // field.i() must be 0x19 (25), the same as the sum of the slices below: 6+8+6+1+4 at
            // offsets 0, 6, 14, 20 and 21. Otherwise f reports 519 and the method returns 0
            // without reading the tagged sections.
            if (field.i() != 0x19)
               {
                f(519, "Missing Debit response data.");
                return 0;
               }
            
            this.F(debitData1, field.Z(0), 6);
            this.F(debitData2, field.Z(6), 8);
            this.F(debitData3, field.Z(14), 6);
            this.F(debitData4, field.Z(20), 1);
            this.F(debitData5, field.Z(21), 4);
           }
        
        while (reader.u())
           {
            field.V(reader.F());
            
            // A 200 section takes field.Z(3) as the primary amount and the next reader value as
            // the secondary amount.
            if (field.p("200"))
               {
                primaryAmount.k(field.Z(3));
                secondaryAmount.k(reader.F());
               }
            else if (field.p("013"))
               {
                // In an 013 section the primary amount is set only when Qx(3) is not 3.
                if (field.Qx(3) != 3)
                   {
                    primaryAmount.k(field.Z(3));
                   }
               }
            else if (field.p("022"))
               {
                // One BitPad is reused for all four entries and cleared at the top of each pass;
                // amounts keeps amount.o() per slot.
                BitPad amount = new BitPad();
                
                // The first account type comes from the 022 field itself; later ones are read at
                // the end of each pass while index is below 3. Each entry is therefore read as
                // amount type, a dropped value, a sign value, the amount, then the next account
                // type.
                accountTypes.C(0, field.Z(3));
                
                for (int index=0; index < 4; ++index)
                   {
                    amount.N();
                    amountTypes.C(index, reader.F());
                    reader.F();
                    
                    try
                       {
                        // A sign value starting with 'D' puts "-" into the pad before p gets the
                        // amount. Any exception here, such as an empty or null value, is
                        // swallowed, and the amount keeps no sign.
                        if (reader.F()[0] == 'D') amount.k("-");                        
                       }
                    catch (Exception)
                       {}
                    
                    amount.p(reader.F());
                    amounts.C(index, amount.o());
                    
                    // B returning 0 is the match test. For example, account type 96 with amount
                    // type 02 lands in account96Amount02, and a later match overwrites an earlier
                    // one.
                    if (B(accountTypes.o(index), "96") == 0)
                       {
                        if (B(amountTypes.o(index), "01") == 0)
                           {
                            account96Amount01.k(amount.o());
                           }
                        else if (B(amountTypes.o(index), "02") == 0)
                           {
                            account96Amount02.k(amount.o());
                           }                        
                       }
                    else if (B(accountTypes.o(index), "98") == 0)
                       {
                        if (B(amountTypes.o(index), "01") == 0)
                           {
                            account98Amount01.k(amount.o());
                           }
                        else if (B(amountTypes.o(index), "02") == 0)
                           {
                            this.account98Amount02.k(amount.o());
                           }                        
                       }
                               
                    // Amount type 10 is copied to secondaryAmount whatever the account type,
                    // overwriting a value from a 200 section.
                    if (B(amountTypes.o(index), "10") == 0)
                       {
                        secondaryAmount.k(amount.o());
                       }
                    
                    if (index < 3) 
                       {
                        accountTypes.C(index + 1, reader.F());
                       }
                   }
                
                // For transaction type 7, or when cY() is 3, the first entry's amount replaces the
                // primaryAmount set so far.
                if (cF() == 7 || cY() == 3)
                   {
                    primaryAmount.k(amounts.o(0));                    
                   }
               }
           }
        
        return 0;
       }
   }
}
