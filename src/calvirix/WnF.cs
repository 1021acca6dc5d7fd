/*
 * Builds and sends batch messages and reads their replies. Both d and o first call SI() to empty
 * the detail and total lists, pick a mode with bN (5 for d, 6 for o), fill a Message through
 * BuildBatchMessage and send it with w. When WC() is 5 and an inquiry type other than 0 is set,
 * s(Message) adds a BT/RS inquiry section. Reply text given to SI(string) is sorted by its marker:
 * TT feeds 22-character total records, TD feeds 28-character detail records, and MD sets the flag
 * that L returns. n and o copy the current state into WnG entries and a WnK result.
 */
using System.Runtime;
using System.Net.Sockets;
using ibc16FNu;
using ibckx4V;
using calvirix;

namespace calvirix 
{
internal class WnF : WyZ
   {
    /// <summary>
    /// T writes this through drx with the argument 2, h reads it, and z starts it at "99".
    /// </summary>
    private BitPad batchCode = new BitPad();    
    private int inquiryType;
        
    /// <summary>
    /// n() clears and refills this same list on every call, so a list returned earlier changes
    /// along with it.
    /// </summary>
    internal Wbm G = new Wbm();
    private int requestStatus;
    
    private bool mdmFlag;
    
    private Wbm detailRecords = new Wbm();
    private Wbm totalRecords = new Wbm();    
        
    public WnF(object owner, object context) : base(owner,  context) 
       {
        // Any ru thrown while z sets the defaults is caught and dropped, so construction still
        // succeeds.
        try
        {
            z();
        }
        catch (ru e)
        {
        }
       }
        
    public Wbm n()
       {
        G.Clear();
        
        // One WnG per index below Ra(), built from the u, h and F values at that index.
        for (int index=0; index < this.Ra(); index++)
           {
            G.Add(new WnG(
                this.u(index),
                this.h(index),
                this.F(index)
                ));
           }
       
        return G;
       }
    
    
    public WnK o()
       {
        WnK result = new WnK();
        // The two calls made through a WyP cast bind to WyP's d and w; WnK's own d and w are
        // called further down with RI and RD, filling different fields.
        result.R(this.RS());
        ((WyP)result).d(this.RW());
        result.k(this.RT());
        result.J(this.RQ());
        ((WyP)result).w(this.RX());
        result.d(this.RI());
        result.w(this.RD());
        result.u(this.Rg());
        result.T(this.A());
        result.M(this.E());
        result.Q(this.oZ());
        
        return result;
       }
    
    /// <summary>
    /// Because z sets inquiry type 1, a new object already makes s add the inquiry section when
    /// WC() is 5, unless n(0) is called first.
    /// </summary>
    public override void z()
       {
        base.z();
        
        this.n(1);
        this.C(0);
        T("99");
        mdmFlag = false;
       }
    
    /// <summary>
    /// Emptying the lists here keeps records from a previous reply from mixing with the next one; d
    /// and o call this before each send.
    /// </summary>
    public override void SI()
       {
        base.SI();
        
        detailRecords.Clear();
        totalRecords.Clear();
       }      
       
    public int E()
       {
        return dpj.C();
       }
    
    public int A()
       {
        return dpt.C();
       }
        
    /// <summary>
    /// Only a read of ErrorCode is answered here, with oZ(); a write of ErrorCode and every other
    /// name fall through to base.j.
    /// </summary>
    protected internal override string j(FunctionArguments setting)
       {
        if (setting.E("ErrorCode"))
           {
            if (setting.e())
                return oZ();
           }
        
        return base.j(setting);
       } 
    
    public int d()
       {
        Message msg = new Message();
        
        SI();
        // Mode 5 always sends the all-zero amount, so unlike o it needs no net amount from the
        // caller.
        bN(5);
        BuildBatchMessage(msg, "00000000.00");
        return w(msg, true);
       }
    
    
    public int o(string netAmount)
       {
        Message msg = new Message();
        
        SI();
        
        // This check runs after SI(), so a rejected call has already cleared the previous lists.
        if (q(netAmount) == 0)
            throw new ru(546, "You must include the Batch Net Amount when attempting this transaction.");
        
        bN(6);
        BuildBatchMessage(msg, netAmount);
        return w(msg, true);
       }
        
    
    private int BuildBatchMessage(Message msg, string netAmount) 
       {
        // Checked before uV writes anything, so a rejected amount leaves msg as it was.
        if (q(netAmount) > 11) throw new ru(511, "Net Amount can be a maximum of 11 characters in length.");
            
        uV(msg);
        msg.x("000000");
        msg.x("000");
        msg.w('0');
        msg.x("000000");
        msg.x(netAmount);
        // Byte 28 is the ASCII file-separator code and divides the fields of the message.
        msg.E(28);
        msg.m(this.oW(), 23, ' ');
        msg.E(28);
        msg.x("00000000");
        // s runs before Fu, so the inquiry fields come ahead of whatever Fu adds.
        s(msg);
        Fu(msg);

        return 0;
       }
    
    protected internal int s(Message msg)
       {
        int result = 0;
        
        // If either test fails, nothing is written and 0 is returned.
        if (this.WC() != 5) return 0;
        
        if (g() == 0) return 0; // Not Inquiry
            
        msg.V(10, (byte)28);
        msg.x("BT");
        msg.o(g());
        msg.F(h(), 2, ' ');
        msg.E(28);
        msg.x("RS");
        // RS is 'I' for request status 0 and 'S' for 1, the only two values C accepts.
        msg.w( s() == 0 ? 'I' : 'S');            
        msg.E(28);
            
        return result;
       }
    
    public string h()
       {
        return batchCode.o();
       }
    
    public int g()
       {
        return this.inquiryType;
       }
    
    public int s()
       {
        return requestStatus;
       }
       
    public int T(string value)       
       {
        return this.drx.m(batchCode, value, 2);
       }
    
    public int n(int type)
       {
        // Accepts 0 to 3; for example, 4 or -1 throws ru 511 and leaves inquiryType unchanged.
        if (type < 0 || type >= 4) throw new ru(511, "Invalid inquiry type.");
        
        inquiryType = type;
        return 0;
       }
    
    public int C(int status)
       {
        if (status == 0 || status == 1)
           {
            requestStatus = status;
            return 0;
           }
        else
            throw new ru(511, "Invalid Request Status.");
       }
    
    /// <summary>
    /// Null or empty reply text is ignored and 0 is returned; text matching none of TT, TD or MD
    /// also changes nothing.
    /// </summary>
    public override int SI(string data)
       {
        if (data == null || data.Length == 0) 
            return 0;
        
        BitPad response = new BitPad();
        
        response.k(data);
        
        if (response.A("TT"))
           {
            response.qm(2);
            // The count goes through int.Parse, so a non-numeric count throws FormatException out
            // of this method.
            int totalCount = int.Parse( rm.h(response.o(), 0, 2) );
            response.qm(2);
            
            // The loop ends at the count or once J() drops below 22, the width AddTotalRecord
            // slices, so a count larger than the data stops early.
            for (int index=0; index < totalCount && response.J() >= 22; ++index)
               {
                AddTotalRecord(response.o());
                response.qm(22);
               }
           }
        else if (response.A("TD"))
           {
            response.qm(2);
            int detailCount = int.Parse( rm.h(response.o(), 0, 2) );
            response.qm(2);
            
            // Same pattern as the TT branch, with 28 as the record width that AddDetailRecord
            // slices.
            for (int index=0; index < detailCount && response.J() >= 28; ++index)
               {
                AddDetailRecord(response.o());
                response.qm(28);
               }
           }
        else if (response.A("MD"))
           {
            mdmFlag = response.x("MDM");
           }
        
        return 0;
       }

    public bool L()
       {
        return mdmFlag;
       }
    
    public Wbm T()
       {
        return detailRecords;
       }
    
    public Wbm k()
       {
        return totalRecords;
       }
    
    private void AddDetailRecord(string record)
       {
        // The boundary pairs passed to rm.h run from 0 to 28 without gaps, matching the
        // 28-character width checked in SI.
        string field1 = rm.h(record, 0, 6);
        string field2 = rm.h(record, 6, 8);
        string field3 = rm.h(record, 8, 9);
        string field4 = rm.h(record, 9, 15);
        string field5 = rm.h(record, 15, 28);
        
        detailRecords.k(new Wyy(field1, field2, field3, field4, field5));
       }
    
    private void AddTotalRecord(string record)
       {
        // The pairs 0/2, 2/6 and 8/14 skip 6 to 8 and stop at 14, inside the 22 characters checked
        // in SI.
        string field1 = rm.h(record, 0, 2);
        string field2 = rm.h(record, 2, 6);
        string field3 = rm.h(record, 8, 14);
        
        totalRecords.k(new Wyn(field1, field2, field3));
       }    
   }
}
