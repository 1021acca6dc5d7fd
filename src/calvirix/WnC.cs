/*
 * Exposes a Wnq record through a flat set of forwarding methods and through properties looked up
 * by name. Almost every public method passes its argument to one Wnq method and returns that
 * method's result. The exceptions are NC and oW, which turn a bool into the text "M" and back, Nk,
 * which filters transaction types, and oY, which reads through a fresh BitPad. j serves the named
 * properties, some of them write-only, and hands any other name to ty. Errors reach the WEy owner
 * through f when the constructor was given one.
 */
namespace calvirix
{
  internal sealed class WnC : ty
  {
    /// <summary>
    /// Holds the constructor's first argument only when it is a WEy; for any other object it stays
    /// null, and f then reports nothing.
    /// </summary>
    private WEy owner;

    /// <summary>
    /// Created together with the WnC, so the forwarding methods below can call it without a null
    /// check; the values read or written by this class live here.
    /// </summary>
    private Wnq data = new Wnq();

    /// <summary>
    /// Only t goes to the base ty constructor; c is kept as owner when it is a WEy and is otherwise
    /// ignored.
    /// </summary>
    public WnC(object c, object t) : base(t)
    {
      if (c is WEy)
      {
        owner = (WEy)c;
      }
    }

    /// <summary>
    /// Each string setter from here on passes c unchanged to one Wnq method and returns that
    /// method's int result, with no checks added in this class.
    /// </summary>
    public int o(string c)
    {
      return data.hw(c);
    }

    public int J(string c)
    {
      return data.ha(c);
    }

    public int F(string c)
    {
      return data.hI(c);
    }

    /// <summary>
    /// Int setter: c goes to data.hk as given, and this class does no range check of its own.
    /// </summary>
    public int x(int c)
    {
      return data.hk(c);
    }

    public int g(string c)
    {
      return data.hC(c);
    }

    public int C(string c)
    {
      return data.hV(c);
    }

    public int k(string c)
    {
      return data.hB(c);
    }

    public int u(string c)
    {
      return data.hU(c);
    }

    public int s(string c)
    {
      return data.hx(c);
    }

    public int w(string c)
    {
      return data.hz(c);
    }

    public int eo(string c)
    {
      return data.qY(c);
    }

    public int ee(string c)
    {
      return data.qh(c);
    }

    public int eN(string c)
    {
      return data.qq(c);
    }

    public int eJ(string c)
    {
      return data.qL(c);
    }

    public int eF(string c)
    {
      return data.qd(c);
    }

    public int ex(string c)
    {
      return data.qt(c);
    }

    public int ev(string c)
    {
      return data.qJ(c);
    }

    public int eg(string c)
    {
      return data.qE(c);
    }

    /// <summary>
    /// eq, eC, ek, el, eb, eH, ea and eu take ints, as does NF further down; like the string
    /// setters, they forward c unchanged.
    /// </summary>
    public int eq(int c)
    {
      return data.qm(c);
    }

    public int eC(int c)
    {
      return data.hm(c);
    }

    /// <summary>
    /// The bool is forwarded as is; compare NC, which turns its bool into a string before passing
    /// it on.
    /// </summary>
    public int eP(bool c)
    {
      return data.hn(c);
    }

    public int ek(int c)
    {
      return data.hF(c);
    }

    public int el(int c)
    {
      return data.hp(c);
    }

    public int eb(int c)
    {
      return data.hE(c);
    }

    public int eH(int c)
    {
      return data.hO(c);
    }

    public int ea(int c)
    {
      return data.qr(c);
    }

    public int eu(int c)
    {
      return data.ht(c);
    }

    public int eI(string c)
    {
      return data.hL(c);
    }

    public int eD(string c)
    {
      return data.C(c);
    }

    public int es(string c)
    {
      return data.hq(c);
    }

    public int ew(string c)
    {
      return data.V(c);
    }

    public int em(string c)
    {
      return data.k(c);
    }

    public int er(string c)
    {
      return data.x(c);
    }

    public int et(string c)
    {
      return data.B(c);
    }

    public int ey(string c)
    {
      return data.hY(c);
    }

    public int ez(string c)
    {
      return data.hh(c);
    }

    public int No(string c)
    {
      return data.E(c);
    }

    public int Ne(string c)
    {
      return data.p(c);
    }

    public int NN(string c)
    {
      return data.F(c);
    }

    public int NJ(string c)
    {
      return data.n(c);
    }

    public int NF(int c)
    {
      return data.hJ(c);
    }

    public int Nx(string c)
    {
      return data.g(c);
    }

    public int Nv(string c)
    {
      return data.h(c);
    }

    public int Ng(string c)
    {
      return data.qn(c);
    }

    /// <summary>
    /// Goes to data.qC, the same call that the PartiallyReversed branch of j makes when writing and
    /// that Nk makes with false.
    /// </summary>
    public int Nq(bool c)
    {
      return data.qC(c);
    }

    /// <summary>
    /// Passes "M" for true and an empty string for false. oW and the Healthcare branch of j read
    /// the value back by comparing data.wz() with "M". Example: after NC(true), oW returns true.
    /// </summary>
    public int NC(bool c)
    {
      return data.qI(c ? "M" : "");
    }

    public int NP(int c)
    {
      return data.qV(c);
    }

    /// <summary>
    /// data.qC(false) runs before the type is checked, so the value Nq writes is set back to false
    /// on every call, including calls that then throw.
    /// </summary>
    public int Nk(int c)
    {
      data.qC(false);
      // Only 0 to 6, 8, 9, 10, 12, 13, 30 and 31 reach data.hr; 7, 11, 14 to 29, negatives and
      // anything above 31 fall to the default case. Example: Nk(12) returns data.hr(12), while
      // Nk(7) throws.
      switch (c)
      {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 8:
        case 9:
        case 10:
        case 12:
        case 13:
        case 30:
        case 31:
          return data.hr(c);
        default:
          // Error 503 is thrown here, so data.hr is never called with an unlisted type.
          throw new ru(503, "Invalid TransactionType.");
      }
    }

    /// <summary>
    /// The string getters from here on return Wnq's values directly, with none of the ?? ""
    /// fallback that many of j's read branches apply.
    /// </summary>
    public string o()
    {
      return data.qi();
    }

    public string L()
    {
      return data.qv();
    }

    public string k()
    {
      return data.qb();
    }

    public string F()
    {
      return data.qF();
    }

    public string Y()
    {
      return data.qA();
    }

    public string p()
    {
      return data.qe();
    }

    public string B()
    {
      return data.qz();
    }

    public string T()
    {
      return data.wp();
    }

    public string C()
    {
      return data.wq();
    }

    public string V()
    {
      return data.ww();
    }

    public string jr()
    {
      return data.wU();
    }

    public string jj()
    {
      return data.wy();
    }

    public string jo()
    {
      return data.wo();
    }

    public string jW()
    {
      return data.wn();
    }

    public string jL()
    {
      return data.wr();
    }

    public string jX()
    {
      return data.wc();
    }

    public string ja()
    {
      return data.wj();
    }

    public int jq()
    {
      return data.wG();
    }

    public int jk()
    {
      return data.wD();
    }

    public int jG()
    {
      return data.wH();
    }

    public int jF()
    {
      return data.ql();
    }

    public bool jD()
    {
      return data.qG();
    }

    public int jN()
    {
      return data.qj();
    }

    /// <summary>
    /// Calls data.qt with no argument, while ex(string) calls it with one; jm, jS and jU pair the
    /// same way with eq, ea and Ng.
    /// </summary>
    public int jY()
    {
      return data.qt();
    }

    public int jp()
    {
      return data.qs();
    }

    public int jm()
    {
      return data.qm();
    }

    public int jS()
    {
      return data.qr();
    }

    public string jU()
    {
      return data.qn();
    }

    public string je()
    {
      return data.A();
    }

    public string jH()
    {
      return data.qo();
    }

    public string jB()
    {
      return data.qp();
    }

    public string jI()
    {
      return data.F();
    }

    public string jT()
    {
      return data.qw();
    }

    public string jC()
    {
      return data.qq();
    }

    public string jV()
    {
      return data.qU();
    }

    public string jz()
    {
      return data.qy();
    }

    public string @or()
    {
      return data.p();
    }

    public string oj()
    {
      return data.wm();
    }

    /// <summary>
    /// Reads data.Uw(), which is also what the PartiallyReversed branch of j reports on a read.
    /// </summary>
    public bool oo()
    {
      return data.Uw();
    }

    /// <summary>
    /// True only when data.wz() equals "M" exactly, so any other stored text, an empty string
    /// included, reads as false.
    /// </summary>
    public bool oW()
    {
      return data.wz().Equals("M");
    }

    public int oL()
    {
      return data.Uo();
    }

    public string oX()
    {
      return data.x();
    }

    public string oa()
    {
      return data.n();
    }

    public string oq()
    {
      return data.k();
    }

    public string ok()
    {
      return data.o();
    }

    public int oG()
    {
      return data.s();
    }

    public string oF()
    {
      return data.w();
    }

    public int oD()
    {
      return data.wF();
    }

    public int oN()
    {
      return data.nt();
    }

    public int Nl(string c)
    {
      return data.tO(c);
    }

    /// <summary>
    /// c is a new BitPad on each call and is handed to data.tE; the string returned is c.o() read
    /// after that call, so no text from an earlier call is reused.
    /// </summary>
    public string oY()
    {
      BitPad c = new BitPad();
      data.tE(c);
      return c.o();
    }

    /// <summary>
    /// Forwards code c and text t to owner.FireError; with no owner the error is dropped.
    /// </summary>
    public override void f(int c, string t)
    {
      if (owner != null)
      {
        owner.FireError(c, t);
      }
    }

    /// <summary>
    /// For each known name, the branch where c.e() is true returns the current value as text, and
    /// the other branch passes the value from c to data.
    /// </summary>
    protected internal override string j(FunctionArguments c)
    {
      if (c.E("MerchantDescriptor"))
      {
        if (c.e())
        {
          return data.ol() ?? "";
        }
        // String values come from c.F(); RentalDuration, Processor and HeartlandEncryptionMode
        // take c.q(), and the flag properties take c.g().
        data.da(c.F());
      }
      else if (c.E("RentalDuration"))
      {
        if (c.e())
        {
          return data.qk().ToString() ?? "";
        }
        data.hg(c.q());
      }
      else if (c.E("TotalAuthorizedAmount"))
      {
        if (c.e())
        {
          // Reads go through data.wm(), the same call oj() makes, while writes go to data.qn,
          // which Ng(string) also calls.
          return data.wm();
        }
        data.qn(c.F());
      }
      else if (c.E("VisaMVV"))
      {
        if (c.e())
        {
          return data.Up();
        }
        data.qk(c.F());
      }
      else if (c.E("Healthcare"))
      {
        if (c.e())
        {
          // Uses the same "M"-or-empty text as NC and oW: writing true stores "M", and a read
          // answers "true" only when that exact text is stored.
          return data.wz().Equals("M") ? "true" : "false";
        }
        data.qI(c.g() ? "M" : "");
      }
      else if (c.E("PartiallyReversed"))
      {
        if (c.e())
        {
          // Written through data.qC like Nq and read through data.Uw like oo; the answer is
          // lowercase "true" or "false".
          return data.Uw() ? "true" : "false";
        }
        data.qC(c.g());
      }
      else if (c.E("IsBillPayment"))
      {
        if (c.e())
        {
          return data.UF() ? "true" : "false";
        }
        data.Lh(c.g());
      }
      else if (c.E("SpecialConditionIndicator"))
      {
        if (c.e())
        {
          return data.ym();
        }
        data.Lw(c.F());
      }
      else if (c.E("CashOverAmount"))
      {
        if (c.e())
        {
          return data.ws();
        }
        data.qp(c.F());
      }
      else if (c.E("Processor"))
      {
        if (c.e())
        {
          return data.Us().ToString() ?? "";
        }
        data.qx(c.q());
      }
      else if (c.E("HeartlandEncryptionMode"))
      {
        if (c.e())
        {
          return data.Ux().ToString() ?? "";
        }
        data.qz(c.q());
      }
      else if (c.E("TsysETB"))
      {
        if (c.e())
        {
          return data.nr() ?? "";
        }
        data.tn(c.F());
      }
      else if (c.E("Token"))
      {
        if (c.e())
        {
          return data.nc() ?? "";
        }
        data.tp(c.F());
      }
      else if (c.E("MobileDeviceType"))
      {
        if (c.e())
        {
          // MobileDeviceType and SpendQualifiedIndicator share the keyed pair data.Jq and data.h
          // and differ only in their keys, "MDE" and "SQI".
          return data.Jq("MDE");
        }
        data.h("MDE", c.F());
      }
      else if (c.E("SpendQualifiedIndicator"))
      {
        if (c.e())
        {
          return data.Jq("SQI");
        }
        data.h("SQI", c.F());
      }
      else if (c.E("RestrictedTicketIndicator"))
      {
        if (c.e())
        {
          return data.yw() ? "true" : "false";
        }
        data.Lt(c.g());
      }
      else if (c.E("TicketNumber"))
      {
        if (c.e())
        {
          return data.yU();
        }
        data.LJ(c.F());
      }
      else if (c.E("PassengerName"))
      {
        if (c.e())
        {
          return data.yy();
        }
        data.LS(c.F());
      }
      else if (c.E("DepartureDate"))
      {
        if (c.e())
        {
          return data.yo();
        }
        data.Lg(c.F());
      }
      else if (c.E("Origin"))
      {
        if (c.e())
        {
          return data.yn();
        }
        data.Ln(c.F());
      }
      else if (c.E("Leg1"))
      {
        if (c.e())
        {
          // Each of the four Leg branches maps to its own pair of Wnq methods; nothing here checks
          // that earlier legs are set before later ones.
          return data.yr();
        }
        data.Lp(c.F());
      }
      else if (c.E("Leg2"))
      {
        if (c.e())
        {
          return data.yc();
        }
        data.LF(c.F());
      }
      else if (c.E("Leg3"))
      {
        if (c.e())
        {
          return data.yk();
        }
        data.LO(c.F());
      }
      else if (c.E("Leg4"))
      {
        if (c.e())
        {
          return data.yt();
        }
        data.LE(c.F());
      }
      else if (c.E("ACHSECCode"))
      {
        if (c.e())
        {
          // The ACH reads below return Wnq's values without a ?? "" fallback, unlike the EMV reads
          // that follow.
          return data.op();
        }
        data.dq(c.F());
      }
      else if (c.E("ACHRoutingNumber"))
      {
        if (c.e())
        {
          return data.oq();
        }
        data.dL(c.F());
      }
      else if (c.E("ACHCheckNumber"))
      {
        if (c.e())
        {
          return data.ow();
        }
        data.dd(c.F());
      }
      else if (c.E("ACHIndividualName"))
      {
        if (c.e())
        {
          return data.oU();
        }
        data.dt(c.F());
      }
      else if (c.E("ACHIndividualReferenceID"))
      {
        if (c.e())
        {
          return data.oy();
        }
        data.dJ(c.F());
      }
      else if (c.E("ACHTelephoneNumber"))
      {
        if (c.e())
        {
          return data.oo();
        }
        data.dS(c.F());
      }
      else if (c.E("ACHTerminalCity"))
      {
        if (c.e())
        {
          return data.on();
        }
        data.dg(c.F());
      }
      else if (c.E("ACHTerminalState"))
      {
        if (c.e())
        {
          return data.@or();
        }
        data.dn(c.F());
      }
      else if (c.E("ACHPrenoteIndicator"))
      {
        if (c.e())
        {
          return data.oc();
        }
        data.dp(c.F());
      }
      else if (c.E("ACHCheckingSavingsIndicator"))
      {
        if (c.e())
        {
          return data.ok();
        }
        data.dF(c.F());
      }
      else if (c.E("ACHPaymentTypeIndicator"))
      {
        if (c.e())
        {
          return data.ot();
        }
        data.dO(c.F());
      }
      else if (c.E("ACHPresentmentInformation"))
      {
        if (c.e())
        {
          return data.oj();
        }
        data.dE(c.F());
      }
      else if (c.E("ACHReturnedCheckIndicator"))
      {
        if (c.e())
        {
          return data.om();
        }
        data.dm(c.F());
      }
      else if (c.E("ACHCheckReversalIndicator"))
      {
        if (c.e())
        {
          return data.os();
        }
        data.dw(c.F());
      }
      else if (c.E("EMVTranType"))
      {
        if (c.e())
        {
          // Each EMV read from here to EMVDedicatedFileName returns an empty string in place of
          // null.
          return data.oG() ?? "";
        }
        data.dr(c.F());
      }
      else if (c.E("EMVTranDate"))
      {
        if (c.e())
        {
          return data.oD() ?? "";
        }
        data.dI(c.F());
      }
      else if (c.E("EMVVerificationResult"))
      {
        if (c.e())
        {
          return data.oH() ?? "";
        }
        data.dk(c.F());
      }
      else if (c.E("EMVCurrencyCode"))
      {
        if (c.e())
        {
          return data.ox() ?? "";
        }
        data.dC(c.F());
      }
      else if (c.E("EMVAppTranCounter"))
      {
        if (c.e())
        {
          return data.oi() ?? "";
        }
        data.dV(c.F());
      }
      else if (c.E("EMVAppInterchangeProfile"))
      {
        if (c.e())
        {
          return data.ov() ?? "";
        }
        data.dB(c.F());
      }
      else if (c.E("EMVAppCryptogram"))
      {
        if (c.e())
        {
          return data.ob() ?? "";
        }
        data.dU(c.F());
      }
      else if (c.E("EMVUnpredictableNum"))
      {
        if (c.e())
        {
          return data.oF() ?? "";
        }
        data.dx(c.F());
      }
      else if (c.E("EMVIssuerAppData"))
      {
        if (c.e())
        {
          return data.oA() ?? "";
        }
        data.dz(c.F());
      }
      else if (c.E("EMVCryptogramInfoData"))
      {
        if (c.e())
        {
          return data.oe() ?? "";
        }
        data.tY(c.F());
      }
      else if (c.E("EMVTerminalCapabilities"))
      {
        if (c.e())
        {
          return data.oz() ?? "";
        }
        data.th(c.F());
      }
      else if (c.E("EMVCardSeqNum"))
      {
        if (c.e())
        {
          return data.np() ?? "";
        }
        data.tq(c.F());
      }
      else if (c.E("EMVIssuerAuthData"))
      {
        if (c.e())
        {
          return data.nq() ?? "";
        }
        data.tL(c.F());
      }
      else if (c.E("EMVCVMResults"))
      {
        if (c.e())
        {
          return data.nw() ?? "";
        }
        data.td(c.F());
      }
      else if (c.E("EMVIssuerScriptResults"))
      {
        if (c.e())
        {
          return data.nU() ?? "";
        }
        data.tt(c.F());
      }
      else if (c.E("EMVFormFactorID"))
      {
        if (c.e())
        {
          return data.ny() ?? "";
        }
        data.tJ(c.F());
      }
      else if (c.E("EMVCryptogramAmount"))
      {
        if (c.e())
        {
          return data.no() ?? "";
        }
        data.tS(c.F());
      }
      else if (c.E("EMVDedicatedFileName"))
      {
        if (c.e())
        {
          return data.nn() ?? "";
        }
        data.tg(c.F());
      }
      else if (c.E("RequesterName"))
      {
        if (c.e())
        {
          return data.yA() ?? "";
        }
        data.Lz(c.F());
      }
      else if (c.E("TotalTaxAmount"))
      {
        if (c.e())
        {
          return data.ye() ?? "";
        }
        data.dY(c.F());
      }
      else if (c.E("DetailExtension"))
      {
        if (c.e())
        {
          return data.yz() ?? "";
        }
        data.dh(c.F());
      }
      else if (c.E("EMVData"))
      {
        // EMVData can only be written; a read skips the write and falls through to the final
        // return, which gives an empty string.
        if (!c.e())
        {
          data.tV(c.F());
        }
      }
      else if (c.E("AccountDataSource"))
      {
        if (c.e())
        {
          return data.we() ?? "";
        }
        data.qO(c.F());
      }
      else if (c.E("POSDataCode"))
      {
        if (c.e())
        {
          return data.ys() ?? "";
        }
        data.La(c.F());
      }
      else if (c.E("PFNameSubMerchantName"))
      {
        // The PF names are write-only and share setters with the LocationDetail names: the two
        // Name entries both call data.LI, City LV, State and Region LB, Country LU, and Postal Lx.
        if (!c.e())
        {
          data.LI(c.F());
        }
      }
      else if (c.E("PFSubMerchantCity"))
      {
        if (!c.e())
        {
          data.LV(c.F());
        }
      }
      else if (c.E("PFSubMerchantState"))
      {
        if (!c.e())
        {
          data.LB(c.F());
        }
      }
      else if (c.E("PFSubMerchantCountry"))
      {
        if (!c.e())
        {
          data.LU(c.F());
        }
      }
      else if (c.E("PFSubMerchantPostalCode"))
      {
        if (!c.e())
        {
          data.Lx(c.F());
        }
      }
      else if (c.E("LocationDetailName"))
      {
        if (!c.e())
        {
          data.LI(c.F());
        }
      }
      else if (c.E("LocationDetailAddress"))
      {
        if (!c.e())
        {
          // LocationDetailAddress is the only name in this group with a setter of its own,
          // data.Lk.
          data.Lk(c.F());
        }
      }
      else if (c.E("LocationDetailCity"))
      {
        if (!c.e())
        {
          data.LV(c.F());
        }
      }
      else if (c.E("LocationDetailRegion"))
      {
        if (!c.e())
        {
          data.LB(c.F());
        }
      }
      else if (c.E("LocationDetailCountry"))
      {
        if (!c.e())
        {
          data.LU(c.F());
        }
      }
      else if (c.E("LocationDetailPostal"))
      {
        if (!c.e())
        {
          data.Lx(c.F());
        }
      }
      else
      {
        // Any name not matched above is left to ty's handling, and ty's result is returned
        // unchanged.
        return base.j(c);
      }
      // Reached after every write and after a read of a write-only property.
      return "";
    }
  }
}
