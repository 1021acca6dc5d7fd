/*
 * Wraps Wnu for card transactions, including prepaid ones, whose kind is read through cF(). The
 * constructor keeps a WEF owner and runs z(), which adds bh("@") and om(true) to the base reset. k
 * adjusts settings for the kind and sends through base.cv when cY() is 3, and through cN
 * otherwise. cc adds three checks ahead of the base ones.
 */
namespace calvirix
{
  internal sealed class Wnh : Wnu
  {
    private WEF owner;

    public Wnh(object ac, object ad) : base(ac, ad)
    {
      if (ac is WEF)
      {
        owner = (WEF)ac;
      }
      try
      {
        z();
      }
      catch (ru)
      {
      }
    }

    public WnL L()
    {
      return V();
    }

    public override void z()
    {
      base.z();
      this.bh("@");
      om(true);
    }

    /// <summary>
    /// Only values for which el gives 2 or 3 are passed to eq; all others throw 503.
    /// </summary>
    public int F(int ac)
    {
      if (el(ac) == 2 || el(ac) == 3)
      {
        return eq(ac);
      }
      throw new ru(503, "Invalid value for TransactionType.");
    }

    public int Y()
    {
      return cF();
    }

    /// <summary>
    /// bm is "Y" only for kind 23. Kinds 20 and 24 also get Y("0") and k(""), and every kind but 16
    /// gets eJ("").
    /// </summary>
    public int k()
    {
      int ac = 0;
      if (cF() == 23)
      {
        bm("Y");
      }
      else
      {
        bm("N");
      }
      if (cF() == 20 || cF() == 24)
      {
        Y("0");
        k("");
      }
      if (cF() != 16)
      {
        eJ("");
      }
      om(true);
      if (cY() == 3)
      {
        ac = base.cv();
      }
      else
      {
        ac = cN();
      }
      return ac;
    }

    protected internal override int cc()
    {
      if (Y() == 16 && q(x()) == 0)
      {
        throw new ru(593, "OriginalPurchaseDate is required for refund transactions.");
      }
      if (dtb.g() == 0 && cY() != 3)
      {
        throw new ru(593, "Track1 data is only valid for prepaid cards.");
      }
      if (cY() == 3 && q(M()) > 0)
      {
        throw new ru(593, "CashBack is not applicable for prepaid cards.");
      }
      return base.cc();
    }

    /// <summary>
    /// Settlement goes through base.ct only for kind 23; any other cF() throws.
    /// </summary>
    public string u()
    {
      if (cF() != 23)
      {
        throw new ru(593, "Only Prepaid Card Purchase transactions can be settled.");
      }
      return base.ct();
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

    protected internal override string j(FunctionArguments ac)
    {
      // Only a read of ResponseBankId is handled here; a write with that name goes to Wnu's j.
      if (ac.E("ResponseBankId") && ac.e())
      {
        return Sz();
      }
      return base.j(ac);
    }
  }
}
