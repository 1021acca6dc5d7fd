/*
 * Builds an adjustment request for an earlier transaction and keeps the original amount, the A68
 * value and the retrieval number it needs in three BitPads. The constructor records a WEK owner
 * for errors and runs z(), swallowing any ru it throws. z() runs the base reset, then N() on each
 * pad, then response.Wa(). x() checks the inputs, writes the request fields through WbK and passes
 * the request to M.
 */
namespace calvirix
{
  internal sealed class WnO : WFW
  {
    private WEK owner;
    private BitPad originalAmount = new BitPad();
    private BitPad a68Value = new BitPad();
    private BitPad retrievalNumber = new BitPad();

    // The start values Tsyshcadjustment gives the engine's capture mode, goods indicator and SSL
    // provider.
    internal enum TolTsyshcadjustCaptureModes { cmNormal = 0 }
    internal enum TolTsyshcadjustGoodsIndicators { tgiNotUsed = 0 }
    internal enum TolTsyshcadjustSSLProviders { sslpAutomatic = 0 }

    public WnO(object ac, object ad) : base(ac, ad)
    {
      if (ac is WEK)
      {
        owner = (WEK)ac;
      }
      try
      {
        z();
      }
      catch (ru)
      {
      }
    }

    public override void f(int ac, string ad)
    {
      if (owner != null)
      {
        owner.FireError(ac, ad);
      }
    }

    public string B()
    {
      return originalAmount.o();
    }

    public string F()
    {
      return a68Value.o();
    }

    public string M()
    {
      return retrievalNumber.o();
    }

    public Wns o()
    {
      return this.iL();
    }

    public int Y(string ac)
    {
      return originalAmount.k(ac);
    }

    public int i(string ac)
    {
      return a68Value.k(ac);
    }

    public int u(string ac)
    {
      return retrievalNumber.k(ac);
    }

    /// <summary>
    /// Every check runs before any field is written, and each throws ru 593. A retrieval number
    /// with q above 0 goes out as A86; only without one is R() sent as A17. A10 is always "101",
    /// and A73 "CAPTURE" is added only when w() is 3.
    /// </summary>
    public int x()
    {
      BitPad request = new BitPad();
      if (q(M()) == 0 && R() == 0)
      {
        throw new ru(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
      }
      if (q(B()) == 0)
      {
        throw new ru(593, "You must specify the OriginalAmount of the transaction you want to adjust.");
      }
      // If any of the four dxm values has q above 0, im().C() or im().p() must too.
      if ((q(dxm.d()) > 0 || q(dxm.h()) > 0 || q(dxm.s()) > 0 || q(dxm.g()) > 0) && q(this.im().C()) == 0 && q(this.im().p()) == 0)
      {
        throw new ru(593, "You must specify the Card Number or Magnetic Stripe when sending Level2 data in the Adjust transaction.");
      }
      WbK.q(request, "A1", ((WFy)this).g());
      WbK.q(request, "A3", base.x());
      WbK.q(request, "A10", "101");
      WbK.q(request, "A15", B());
      WbK.q(request, "A19", T());
      if (q(M()) > 0)
      {
        WbK.q(request, "A86", M());
      }
      else if (R() > 0)
      {
        WbK.h(request, "A17", R());
      }
      dd(request);
      if (Y() > 0)
      {
        WbK.q(request, "A64", dq(Y()));
      }
      WbK.q(request, "A66", this.n());
      WbK.q(request, "A67", this.u());
      WbK.q(request, "A68", this.F());
      if (w() == 3)
      {
        WbK.q(request, "A73", "CAPTURE");
      }
      if (g() > 0)
      {
        WbK.h(request, "A99", g());
      }
      if (p() > 0)
      {
        WbK.h(request, "A100", p());
      }
      M(request);
      return 0;
    }

    public override void z()
    {
      base.z();
      originalAmount.N();
      a68Value.N();
      retrievalNumber.N();
      response.Wa();
    }
  }
}
