/*
 * Two sealed subclasses of ZZ send card transactions and pass their callbacks on to an owner
 * component, which is the first constructor argument when it is a WKO (for WGa) or a WKs (for
 * WGE). Each public transaction method checks the card type, sets a code with @is and then calls
 * the private SendTransaction. SendTransaction blocks reentry with the W flag, calls G.F, loads
 * G.cq(Nv()) and runs dbc through iW or iF and then k. The void methods save the current settings
 * and void info before loading the new void info, and put them back when they finish. WGa passes 1
 * to G.F, uses iW and sends "DebitVoidTransaction" calls to g. WGE passes 0 to G.F, uses iF and
 * refuses refunds when ev() is 2.
 */
using System;
using IxraRa;
using System.Security;

namespace calvirix
{
  internal sealed class WGa : ZZ
  {
    /// <summary>
    /// Stays null when the first constructor argument is not a WKO, and every callback override
    /// below then does nothing.
    /// </summary>
    private WKO component = null;

    /// <summary>
    /// An ru thrown by z is swallowed, so the object is built even if z fails.
    /// </summary>
    public WGa(object ac, object ad) : base(ac, ad)
    {
      if (ac is WKO) this.component = (WKO) ac;

      try
      {
        this.z();
      }
      catch (ru)
      {
      }
    }

    /// <summary>
    /// This and the five overrides after it forward errors, inbound and outbound packets, status
    /// and connect/disconnect events to the matching Fire method on the component.
    /// </summary>
    public override void f(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireError(ac, ad);
    }

    public override void Da(byte[] ac)
    {
        if(this.component != null)
            this.component.FireDataPacketIn(ac);
    }

    public override void Dz(byte[] ac)
    {
      if(this.component != null)
        this.component.FireDataPacketOut(ac);
    }

    public override void Dq(string ac)
    {
      if(this.component != null)
        this.component.FireStatus(ac);
    }

    public override void D(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireConnected(ac, ad);
    }

    public override void t(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireDisconnected(ac, ad);
    }

    #region Hidden Properties

    public string SP()
    {
       return G.El();
    }

    public string Sy()
    {
       return G.Ea();
    }

    public string SG()
    {
       return G.Ev();
    }

    public int h(string ac)
    {
        return G.cl(ac);
    }

    public int R(string ac)
    {
        return G.cW(ac);
    }

    public int C(string ac)
    {
      return G.cA(ac);
    }
    #endregion     
    #region Client Profile Methods

    public override void z()
    {
      base.z();
    }
    #endregion
    
    /// <summary>
    /// When ac.E matches "DebitVoidTransaction", the value from ac.F() goes to the debit void g and
    /// an empty string is returned. Any other call is handled by the base j.
    /// </summary>
    protected internal override string j(FunctionArguments ac)
    {
      if (ac.E("DebitVoidTransaction"))
      {
        g(ac.F());
        return "";
      }

      return base.j(ac);
    }

    #region Methods

    public int SO()
    {
      int retVal = 0;

      // AuthOnly is refused when either Nq() or NC() is true; SH below requires the opposite.
      if (Nq() ||
          NC())
        throw new ru(593, "AuthOnly is not available for Debit and EBT Cards.");

      this.@is("4");
      SendTransaction();

      return retVal;
    }

    public int SN()
    {
      int retVal = 0;

      // The code depends on Nv(): "P" gives "V", while "B" or "F" both give "B". Any other value
      // throws before anything is sent.
      if (F(this.Nv(), "P") == 0)
      {
        this.@is("V");
      }
      else if (F(this.Nv(), "B") == 0 ||
          F(this.Nv(), "F") == 0)
      {
        this.@is("B");
      }
      else
      {
        throw new ru(593, "BalanceInquiry is only available for EBT and Pre-Paid cards.");
      }

      SendTransaction();

      return retVal;
    }

    public int SH()
    {
      int retVal = 0;

      // A refund goes out online only when Nq() or NC() is true; when both are false it throws.
      if (!Nq() && !this.NC())
        throw new ru(593, "Credit Card refunds must be performed offline using the OmahaDetailRecord component.");

      this.@is("2");
      SendTransaction();

      return retVal;
    }

    public int Se()
    {
      int retVal = 0;

      this.@is("1");
      // SendTransaction calls G.cq(Nv()) again, so this call runs twice per sale.
      G.cq(Nv());
      SendTransaction();
      
      return retVal;
    }

    public int Sl()
    {
      int retVal = 0;

      int transactionCategory = iE(G.czy);

      // Only the categories 1 and 7 from iE(G.czy) pass; any other value throws with code 593.
      if (transactionCategory != 1 && transactionCategory != 7)
        throw new ru(593, "Online Refunds are allowed only for Visa Credit " +
                          "Card transactions.");

      this.@is("2");
      
      SendTransaction();
      
      return retVal;
    }

    /// <summary>
    /// Credit void. G.ch and G.cD copy the current settings and void info into the two holders
    /// before G.co loads voidInfo, so the caller's state can be put back.
    /// </summary>
    public int n(string voidInfo)
    {
      int retVal = 0;

      Wby savedSettings = new Wby();
      BitPad savedVoidInfo = new BitPad();
      
      try
      {
        G.ch(savedSettings);
        G.cD(savedVoidInfo);
        G.co(voidInfo);
      
        // Requires Eb() to match "C" and ER() to match "1". Either mismatch throws, and the catch
        // below then restores state.
        if (B(G.Eb(), "C") != 0 ||
            B(G.ER(), "1") != 0)
          throw new ru(593, "Only Credit Card Sale transactions can be voided " +
                            "online with Void method!");

        // iu is 1 only during the credit void; both the success and failure paths reset it to 0.
        this.iu(1);        
        this.@is("5");
        SendTransaction();
      }
      catch (ru e)
      {
        // On failure both the settings and the previous void info are restored, and a new ru
        // carrying the same code and message is thrown.
        G.cr(savedSettings);
        G.co(savedVoidInfo.o());
        this.iu(0);
        throw new ru(e.u(), e.F());
      }

      // On success only the settings are restored, so the voidInfo passed in stays loaded through
      // G.co.
      G.cr(savedSettings);
      this.iu(0);
      
      return retVal;
    }

    /// <summary>
    /// Debit version of n: it checks for "D" instead of "C" and never touches iu. It is also
    /// reached through j.
    /// </summary>
    public int g(string voidInfo)
    {
      int retVal = 0;

      Wby savedSettings = new Wby();
      BitPad savedVoidInfo = new BitPad();
      
      try
      {
        G.ch(savedSettings);
        G.cD(savedVoidInfo);
        G.co(voidInfo);

        if (B(G.Eb(), "D") != 0 ||
            B(G.ER(), "1") != 0)
          throw new ru(593, "Only Debit Card Sale transactions can be voided!");

        this.@is("5");
        SendTransaction();
      }
      catch (ru e)
      {
        G.cr(savedSettings);
        G.co(savedVoidInfo.o());
        throw new ru(e.u(), e.F());
      }

      G.cr(savedSettings);
      
      return retVal;
    }

    public int SI()
    {
      int retVal = 0;

      // Only an Nv() of "B" passes.
      if (F(this.Nv(),"B") != 0)
        throw new ru(593, "Withdraw is only available for EBT Cash Benefit cards.");

      this.@is("M");
      SendTransaction();

      return retVal;
    }
    #endregion

    #region Private Methods

    /// <summary>
    /// Always returns 0, and the public methods ignore the result.
    /// </summary>
    private int SendTransaction()
    {
      int tr = 0;

      // W on the WGG view acts as a busy flag. A second call while one is running gets code 143,
      // and finally clears the flag even when sending throws.
      if (((WGG)this).W)
        throw new ru(143, "Busy performing current action.");

      ((WGG)this).W = true;

      try
      {
        // WGa passes 1 here and uses iW below, where WGE passes 0 and uses iF.
        G.F(1);
        G.cq(Nv());
        iW(dbc);
        this.k(dbc);
      }
      finally
      {
        ((WGG)this).W = false;
      }
      return tr;
    }
    #endregion

  }

  /// <summary>
  /// Same structure as WGa, bound to a WKs component. It has no j override and none of the G
  /// accessor methods.
  /// </summary>
  internal sealed class WGE : ZZ
  {
    private WKs component = null;

    /// <summary>
    /// The first argument is kept only if it is a WKs, and an ru thrown by z is swallowed as in
    /// WGa.
    /// </summary>
    public WGE(object ac, object ad) : base(ac, ad)
    {
      if (ac is WKs) component = (WKs) ac;

      try
      {
        this.z();
      }
      catch (ru)
      {
      }
    }

    public override void f(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireError(ac, ad);
    }

    public override void Da(byte[] ac)
    {
        if(this.component != null)
            this.component.FireDataPacketIn(ac);
    }

    public override void Dz(byte[] ac)
    {
      if(this.component != null)
        this.component.FireDataPacketOut(ac);
    }

    public override void Dq(string ac)
    {
      if(this.component != null)
        this.component.FireStatus(ac);
    }

    public override void D(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireConnected(ac, ad);
    }

    public override void t(int ac, string ad)
    {
      if(this.component != null)
        this.component.FireDisconnected(ac, ad);
    }

    #region Client Profile Methods

    public override void z()
    {
      base.z();
    }
    #endregion        
    #region Methods

    public int C()
    {
      int ac = 0;

      if (this.Nq() ||
          this.NC())
        throw new ru(593, "AuthOnly is not available for Debit and EBT Cards.");

      this.@is("4");
      this.SendTransaction();

      return ac;
    }

    public int i()
    {
      int ac = 0;

      if (F(this.Nv(),"P") == 0)
      {
        this.@is("V");
      }
      else if (F(this.Nv(),"B") == 0 ||
        F(this.Nv(),"F") == 0)
      {
        this.@is("B");
      }
      else
      {
        throw new ru(593, "BalanceInquiry is only available for EBT and Pre-Paid cards.");
      }

      this.SendTransaction();

      return ac;
    }

    public int L()
    {
      int ac = 0;

      // Refuses the refund when ev() returns 2, before the Nq/NC check that SH also makes.
      if (this.ev() == 2)
        throw new ru(593, "Cash Benefit cards do not support Refund transactions. " +
                          "Ensure that the EBTPaymentType property is set correctly.");

      if (!Nq() && !this.NC())
        throw new ru(593, "Credit Card refunds must be performed offline using the OmahaDetailRecord component.");

      this.@is("2");
      this.SendTransaction();

      return ac;
    }

    public int R()
    {
      int ac = 0;

      // Unlike Se, there is no extra G.cq call before sending.
      this.@is("1");
      this.SendTransaction();
      
      return ac;
    }

    public int w()
    {
      int ac = 0;

      int transactionCategory = this.iE(G.czy);

      if (transactionCategory != 1 && transactionCategory != 7)
        throw new ru(593, "Online Refunds are allowed only for Visa Credit " +
                          "Card transactions.");

      this.@is("2");
      
      this.SendTransaction();
      
      return ac;
    }

    /// <summary>
    /// Credit void, built the same way as WGa.n, with the iu flag reset on both paths.
    /// </summary>
    public int d(string voidInfo)
    {
      int tr = 0;

      Wby savedSettings = new Wby();
      BitPad savedVoidInfo = new BitPad();
      
      try
      {
        G.ch(savedSettings);
        G.cD(savedVoidInfo);
        G.co(voidInfo);
      
        if (B(G.Eb(), "C") != 0 ||
            B(G.ER(), "1") != 0)
          throw new ru(593, "Only Credit Card Sale transactions can be voided " +
                            "online with Void method!");

        this.iu(1);        
        this.@is("5");
        this.SendTransaction();
      }
      catch (ru e)
      {
        G.cr(savedSettings);
        G.co(savedVoidInfo.o());
        this.iu(0);
        throw new ru(e.u(), e.F());
      }

      G.cr(savedSettings);
      this.iu(0);
      
      return tr;
    }

    /// <summary>
    /// Overload of w that takes void info and performs the debit void; it leaves iu alone.
    /// </summary>
    public int w(string voidInfo)
    {
      int tr = 0;

      Wby savedSettings = new Wby();
      BitPad savedVoidInfo = new BitPad();
      
      try
      {
        G.ch(savedSettings);
        G.cD(savedVoidInfo);
        G.co(voidInfo);

        if (B(G.Eb(), "D") != 0 ||
            B(G.ER(), "1") != 0)
          throw new ru(593, "Only Debit Card Sale transactions can be voided!");

        this.@is("5");
        this.SendTransaction();
      }
      catch (ru e)
      {
        G.cr(savedSettings);
        G.co(savedVoidInfo.o());
        throw new ru(e.u(), e.F());
      }

      G.cr(savedSettings);
      
      return tr;
    }

    public int Q()
    {
      int ac = 0;

      // Withdraw needs Nv() to match "B".
      if (F(this.Nv(),"B") != 0)
        throw new ru(593, "Withdraw is only available for EBT Cash Benefit cards.");

      this.@is("M");
      this.SendTransaction();

      return ac;
    }
    #endregion

    #region Private Methods

    private int SendTransaction()
    {
      int tr = 0;

      if (((WGG)this).W)
        throw new ru(143, "Busy performing current action.");

      ((WGG)this).W = true;

      try
      {
        // Passes 0 where WGa passes 1, then runs dbc through iF instead of iW before k.
        G.F(0);
        G.cq(Nv());
        this.iF(dbc);
        this.k(dbc);
      }
      finally
      {
        ((WGG)this).W = false;
      }
      return tr;
    }
    #endregion

  }
}
