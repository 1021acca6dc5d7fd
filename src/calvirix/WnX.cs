/*
 * Runs e-commerce card transactions on top of Wnt and keeps a transaction type from 0 to 4, which
 * n maps onto base settings. A caller sends with T or M: each sets the bg mode, validates through
 * u and then calls base.cv. z returns the settings to their start values and is run by the
 * constructor, with any ru swallowed. Packet, connection, error and response hooks reach the WEn
 * owner only when the constructor was given one.
 */
namespace calvirix
{
  internal sealed class WnX : Wnt
  {
    private WEn owner;

    private int transactionType;

    public WnX(object ac, object ad) : base(ac, ad)
    {
      if (ac is WEn)
      {
        owner = (WEn)ac;
      }
      try
      {
        z();
      }
      catch (ru)
      {
      }
    }

    public WFZ d()
    {
      return this.F();
    }

    /// <summary>
    /// Accepts 0 to 4 and throws ru 502 otherwise. bm goes back to "Y" first, so only type 2 ends
    /// with "R", and type 4 has no case and keeps the old bv. Example: n(2) sets bv "2" and bm "R",
    /// then bv is emptied if Bd() is true.
    /// </summary>
    public int n(int ac)
    {
      if (ac < 0 || ac > 4)
      {
        throw new ru(502, "Invalid TransactionType");
      }
      transactionType = ac;
      this.bm("Y");
      switch (transactionType)
      {
        case 0:
          this.bv("7");
          break;
        case 1:
          this.bv("1");
          break;
        case 2:
          this.bv("2");
          this.bm("R");
          break;
        case 3:
          this.bv("3");
          break;
      }
      if (Bd())
      {
        this.bv("");
      }
      return 0;
    }

    public int w()
    {
      return transactionType;
    }

    /// <summary>
    /// transactionType returns to 0 and bv to "7", the same pair n(0) would set.
    /// </summary>
    public override void z()
    {
      base.z();
      ((Wnm)this).A("Q");
      this.bm("Y");
      bg(0);
      om(false);
      this.bh("N");
      dtb.x();
      dtb.i(4);
      this.bv("7");
      this.bn("");
      this.Z("");
      this.bb("");
      mU.N();
      bo("");
      bd("");
      A("");
      bc("");
      this.bX(false);
      this.s(4);
      w("");
      R("");
      Y("0");
      ((Wnm)this).E(0);
      dtb.i(4);
      transactionType = 0;
    }

    protected internal override string j(FunctionArguments ac)
    {
      // Flag reads here return capitalised "True" or "False", unlike the lowercase text from WnC's
      // j.
      if (ac.E("IsBillPayment"))
      {
        if (ac.e())
        {
          return BR() ? "True" : "False";
        }
        oA(ac.g());
      }
      else if (ac.E("IsPassengerTransport"))
      {
        if (ac.e())
        {
          return Bd() ? "True" : "False";
        }
        oc(ac.g());
      }
      else
      {
        if (!ac.E("BusinessApplicationId"))
        {
          return base.j(ac);
        }
        if (ac.e())
        {
          return this.FW();
        }
        jh(ac.F());
      }
      return "";
    }

    /// <summary>
    /// Validates the request before sending and throws ru 593 on the first failure. ac is the value
    /// from base.duA.w(dtb).
    /// </summary>
    private int u()
    {
      be();
      int ac = base.duA.w(dtb);
      switch (dtm.qt(0))
      {
        case 'N':
        case 'P':
        case 'R':
        case 'Y':
          break;
        case 'I':
          if (C.J() == 0 || r.J() == 0 || dth.J() == 0 || m.J() == 0 || dtg.J() == 0)
          {
            throw new ru(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
          }
          break;
        default:
          throw new ru(593, "Invalid ACI.");
      }
      // A false dtb.n() stops the transaction, but a g() other than 4 only raises a warning
      // through f, and validation goes on.
      if (!dtb.n())
      {
        throw new ru(593, "Specified EntryDataSource is not valid for E-Commerce transactions.");
      }
      if (dtb.n() && dtb.g() != 4)
      {
        f(593, "The Entry Data Source should be edsManualEntryNoCardReader for E-Commerce transactions. Changing this value may result in a transaction failure or downgrade.");
      }
      // When q(vo()) is above 0, Q.qt(0) must be '1' to '8', 'A', 'R' or 'T'; for example '9' or
      // 'B' throws. Otherwise B(bD(), "P") must give 0.
      if (q(vo()) > 0)
      {
        if ((Q.qt(0) < '1' || Q.qt(0) > '8') && Q.qt(0) != 'A' && Q.qt(0) != 'R' && Q.qt(0) != 'T')
        {
          throw new ru(593, "Specified ECI is not valid for E-Commerce transactions.");
        }
      }
      else if (B(this.bD(), "P") != 0)
      {
        throw new ru(593, "Specified ECI is not valid for E-Commerce transactions.");
      }
      if (q(dtb.C()) == 0 && q(BN()) == 0)
      {
        throw new ru(593, "Missing CardNumber.");
      }
      if (vB() != 4 && vB() != 5)
      {
        if (dtl.C() == 0)
        {
          throw new ru(593, "You must send a non-zero TransactionAmount.");
        }
      }
      // Name, service phone and state are all or nothing: with all three set, none may start with
      // a space, and with one or two set, the else branch throws.
      if (q(((Wnm)this).J()) > 0 && q(((Wnm)this).p()) > 0 && q(V()) > 0)
      {
        if (((Wnm)this).J()[0] == ' ')
        {
          throw new ru(593, "Merchant.Name cannot start with a space.");
        }
        if (((Wnm)this).p()[0] == ' ')
        {
          throw new ru(593, "Merchant.ServicePhone cannot start with a space.");
        }
        if (V()[0] == ' ')
        {
          throw new ru(593, "Merchant.State cannot start with a space.");
        }
      }
      else if (q(((Wnm)this).J()) != 0 || q(((Wnm)this).p()) != 0 || q(V()) != 0)
      {
        throw new ru(593, "Merchant Name, ServicePhone, and State must ALL be specified, or ALL be empty.");
      }
      if (this.bi() == 0)
      {
        throw new ru(593, "The TransactionNumber cannot be 0.");
      }
      if (this.br() == 1 && bw() > 0 && q(bc()) == 0)
      {
        throw new ru(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
      }
      // These checks apply only when vI() is true and q(x()) is above 0. ac 1 or 7 needs vU() or
      // vd(); ac 4, 5, 6 or 9 with MK() of P, R or A needs both A() and s().
      if (vI() && q(x()) > 0)
      {
        if (ac == 1 || ac == 7)
        {
          if (q(vU()) == 0 && q(vd()) == 0)
          {
            throw new ru(593, "For Visa MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
          }
        }
        else
        {
          switch (ac)
          {
            case 4:
            case 5:
            case 6:
            case 9:
              if ((B(MK(), "P") == 0 || B(MK(), "R") == 0 || B(MK(), "A") == 0) && (q(A()) == 0 || q(this.s()) == 0))
              {
                throw new ru(593, "For Discover MIT transactions with TransactionStatus (P) Partial Shipment, (R) Recurring Payment, or (A) Re-authorize you must specify both the OriginalAmount and the OriginalAmountAccountType.");
              }
              break;
          }
        }
      }
      // A bill payment passes only with an empty BusinessApplicationId or one for which F(...,
      // "CB") is 0.
      if (!BR() || q(this.FW()) <= 0 || this.F(this.FW(), "CB") == 0)
      {
        return 0;
      }
      throw new ru(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
    }

    /// <summary>
    /// The bg mode comes from W and dut: 7 or 6 when W is set, 2 or 0 when not, with the first of
    /// each pair chosen when dut is set. Example: W true and dut false give bg(6).
    /// </summary>
    public int T()
    {
      if (W)
      {
        bg(dut ? 7 : 6);
      }
      else
      {
        bg(dut ? 2 : 0);
      }
      if (br() == 0 && W && q(Fp()) == 0 && (base.duA.w(dtb) == 2 || base.duA.w(dtb) == 8))
      {
        jo("F");
      }
      // dut and W are cleared before u() runs, so they stay false even when validation throws.
      dut = false;
      W = false;
      if (Bd())
      {
        bv("");
      }
      om(false);
      u();
      return base.cv();
    }

    /// <summary>
    /// Uses mode 5 when dut is set, clearing it, and 4 otherwise; W is left unchanged.
    /// </summary>
    public int M()
    {
      if (dut)
      {
        bg(5);
        dut = false;
      }
      else
      {
        bg(4);
      }
      Y("0");
      bm("Y");
      om(false);
      this.u();
      return base.cv();
    }

    public override void cU(byte[] ac)
    {
      if (owner != null)
      {
        owner.FireDataPacketIn(ac);
      }
    }

    public override void cf(byte[] ac)
    {
      if (owner != null)
      {
        owner.FireDataPacketOut(ac);
      }
    }

    public override void f(int ac, string ad)
    {
      if (owner != null)
      {
        owner.FireError(ac, ad);
      }
    }

    /// <summary>
    /// D and t run the base handling before notifying the owner, while b does not call the base.
    /// </summary>
    public override void D(int ac, string ad)
    {
      base.D(ac, ad);
      if (owner != null)
      {
        owner.FireConnected(ac, ad);
      }
    }

    public override void t(int ac, string ad)
    {
      base.t(ac, ad);
      if (owner != null)
      {
        owner.FireDisconnected(ac, ad);
      }
    }

    public override void b(string ac, string ad, string ae, string af)
    {
      if (owner != null)
      {
        owner.FireResponse(ac, ad, ae, af);
      }
    }
  }
}
