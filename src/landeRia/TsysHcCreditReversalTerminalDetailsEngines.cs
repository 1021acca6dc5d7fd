/*
 * Builds the request messages for several transaction kinds and copies response fields back into
 * result objects. SLn assembles the card requests, SLk the reversal request, SLh the activation
 * and deactivation requests, and SLi a lookup request. In each request, SPj calls add tagged
 * values to one vj, and some values are grouped by hand-written open and close tags such as A21
 * and A43. Each public request method checks its inputs first, throwing vC 593, then adds the
 * fields in a fixed order and hands the finished vj to XA. The Xo overrides then read response
 * tags through XZ and fill the SLn, SLC or SLF state that callers read back.
 */
using System.Runtime.CompilerServices;

namespace landeRia
{
  //SLn
  internal sealed class SLn : SLP
  {
    /// <summary>
    /// Set only when the component passed to the constructor is an SOh; otherwise it stays null and
    /// B drops every error.
    /// </summary>
    private SOh owner;
    protected internal vj L = new vj();
    protected internal vj dku = new vj();
    protected internal vj dkv = new vj();
    /// <summary>
    /// TB resets all fields; a vC thrown during that reset is caught and discarded, so construction
    /// always completes with whatever state TB reached.
    /// </summary>
    public SLn(object component, object context) : base(component, context)
    {
      if (component is SOh)
        owner = (SOh) component;
      try
      {
        TB();
      }
      catch (vC)
      {
      }
    }
    public override void B(int code, string message)
    {
      if (owner != null)
        owner.FireError(code, message);
    }
    public string d()
    {
      return L.K();
    }
    public string Y()
    {
      return dku.K();
    }
    public string P()
    {
      return dkv.K();
    }
    public SLE R()
    {
      return Ni();
    }
    public int XM(string value)
    {
      return L.TI(value);
    }
    public int XS(string value)
    {
      return dku.TI(value);
    }
    public int Xo(string value)
    {
      return dkv.TI(value);
    }
    /// <summary>
    /// Base state is reset first and base.Xk(true) is applied before the three local values are
    /// set, so L and dku end as "" and dkv as "840" after every reset.
    /// </summary>
    public override void TB()
    {
      base.TB();
      base.Xk(true);
      XM("");
      XS("");
      Xo("840");
    }
    /// <summary>
    /// Dispatches by property name: when property.d() is true it returns the matching getter,
    /// otherwise it passes property.Q() to the matching setter and returns "". Names not matched
    /// here fall through to base.TT.
    /// </summary>
    protected internal override string TT(vE property)
    {
      if (property.h("CashOverAmount"))
      {
        if (property.d())
          return d();
        XM(property.Q());
        return "";
      }
      // There is no setter branch for this name, so when property.d() is false control skips the
      // else block and reaches base.TT.
      if (property.h("ResponseCashOverAmount"))
      {
        if (property.d())
          return Y();
      }
      else
      {
        if (property.h("CashOverCurrency"))
        {
          if (property.d())
            return P();
          Xo(property.Q());
          return "";
        }
        if (property.h("EMVOnlinePIN"))
        {
          if (property.d())
            return Mu();
          rT(property.Q());
          return "";
        }
        if (property.h("EMVOnlineKSN"))
        {
          if (property.d())
            return MZ();
          rG(property.Q());
          return "";
        }
        // Whatever property.d() gives, this name sends the F request as a side effect and returns
        // "".
        if (property.h("RetrieveToken"))
        {
          F();
          return "";
        }
      }
      return base.TT(property);
    }
    /// <summary>
    /// Needs a retrieval number or a nonzero i() and a positive originalAmount. Xk(true) skips the
    /// card-data checks, so no card or track data is needed here. The result is always 0; every
    /// failure arrives as vC.
    /// </summary>
    public int Q(string retrievalNumber, string originalAmount, string extraData)
    {
      int result = 0;
      vj request = new vj();
      if (TL(retrievalNumber) == 0 && i() == 0)
        throw new vC(593, "You must specify either a RetrievalNumber or TransactionNumber.");
      // amountValue is used only for the check; A15 receives the originalAmount string as passed.
      vj amountValue = new vj();
      amountValue.TI(originalAmount);
      if (!(amountValue.h() > 0))
        throw new vC(593, "You must send an OriginalAmount that is greater than 0.");
      Xk(true);
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", "102");
      SPj.W(request, "A15", originalAmount);
      SPj.W(request, "A19", vJ());
      // A86 wins when a retrieval number is given; only when it is empty is i() written to A17.
      // For example, with retrievalNumber "" and i() of 42, the request carries A17 with 42 and no
      // A86.
      if (TL(retrievalNumber) == 0)
        SPj.Q(request, "A17", i());
      else
        SPj.W(request, "A86", retrievalNumber);
      SPj.W(request, "A60", extraData);
      XA(request);
      return result;
    }
    public int V()
    {
      int result = 0;
      vj request = new vj();
      if (!(base.s.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      // dkf must be set before b() runs, because b() reads it for A11, A22 and A32. It is cleared
      // again if validation, building or XA throws, so a failed attempt cannot leave later requests
      // marked as dkf. On success it stays set.
      dkf = true;
      try
      {
        Xk(false);
        b(request, "10", "C");
        XA(request);
      }
      catch (vC error)
      {
        dkf = false;
        throw error;
      }
      return result;
    }
    /// <summary>
    /// Builds the same request as V but leaves dkf untouched, so A11, A22 and A32 follow whatever
    /// value dkf already holds.
    /// </summary>
    public int s()
    {
      int result = 0;
      vj request = new vj();
      if (!(base.s.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      Xk(false);
      b(request, "10", "C");
      XA(request);
      return result;
    }
    /// <summary>
    /// Unlike s() and x(), this path sends code "20" without any TransactionAmount check.
    /// </summary>
    public int q()
    {
      int result = 0;
      vj request = new vj();
      Xk(false);
      b(request, "20", "C");
      XA(request);
      return result;
    }
    /// <summary>
    /// Uses the s(request, accountType) builder, which writes code "13" and adds none of the
    /// dkf-driven fields.
    /// </summary>
    public int x()
    {
      int result = 0;
      vj request = new vj();
      if (!(base.s.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      Xk(false);
      s(request, "C");
      XA(request);
      return result;
    }
    /// <summary>
    /// The approval code must be 1 to 6 long. Shorter codes go through code.w(" ", 6 -
    /// TL(approvalCode)), so a four-character code passes a count of 2. The padded code.K() is what
    /// goes into A84.
    /// </summary>
    public int A(string approvalCode, string transactionDate, string transactionTime)
    {
      int result = 0;
      vj request = new vj();
      vj code = new vj();
      code.TI(approvalCode);
      if (code.g() == 0 || code.g() > 6)
        throw new vC(593, "You must send an ApprovalCode that is 1 to 6 characters in length.");
      if (code.g() < 6)
        code.w(" ", 6 - TL(approvalCode));
      // Only the length of the date and time strings is checked here; their content goes into A81
      // and A82 as given.
      if (TL(transactionDate) != 6)
        throw new vC(593, "TransactionDate must be in 'MMDDYY' format.");
      if (TL(transactionTime) != 6)
        throw new vC(593, "TransactionTime must be in 'HHMMSS' format.");
      // The amount is checked after the code, date and time, so those format errors are reported
      // first.
      if (!(base.s.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      Xk(false);
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", "19");
      SPj.W(request, "A12", "C");
      SPj.W(request, "A14", base.q() ? "RPT" : "");
      SPj.W(request, "A15", base.x());
      SPj.W(request, "A16", "");
      SPj.Q(request, "A17", i());
      SPj.W(request, "A18", Xk());
      SPj.W(request, "A19", vJ());
      XU(request);
      Xc(request);
      SPj.W(request, "A41", MM());
      SPj.W(request, "A42", MN());
      SPj.W(request, "A60", Xc());
      ry(request);
      SPj.W(request, "A67", base.P());
      SPj.W(request, "A81", transactionDate);
      SPj.W(request, "A82", transactionTime);
      SPj.W(request, "A84", code.K());
      XA(request);
      return result;
    }
    /// <summary>
    /// Checks amount and reference before Xk(true), then leaves building to the three-argument
    /// Q(request, ...) overload and sends the result; it always returns 0.
    /// </summary>
    public int l(string retrievalNumber, string amount)
    {
      vj request = new vj();
      vj amountValue = new vj();
      amountValue.TI(amount);
      if (amountValue.g() == 0 || !(amountValue.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      if (TL(retrievalNumber) == 0 && i() == 0)
        throw new vC(593, "You must specify either a RetrievalNumber or TransactionNumber.");
      Xk(true);
      Q(request, retrievalNumber, amount);
      XA(request);
      return 0;
    }
    /// <summary>
    /// Built by hand instead of through b, with fixed code "5T", A32 "1" and A79 "TKR", and no
    /// amount check.
    /// </summary>
    public int F()
    {
      int result = 0;
      vj request = new vj();
      Xk(false);
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", "5T");
      SPj.W(request, "A12", "C");
      XU(request);
      Xc(request);
      SPj.W(request, "A32", "1");
      SPj.W(request, "A41", MM());
      SPj.W(request, "A42", MN());
      SPj.W(request, "A48", Mh());
      SPj.W(request, "A79", "TKR");
      XA(request);
      return result;
    }
    /// <summary>
    /// Shared builder for V, s() and q(); the order of the SPj calls is the order of the fields in
    /// the request. transactionCode "14" forces A15 to "0" in place of base.x(), and dkf adds A11
    /// "Y" and A22 "B".
    /// </summary>
    protected internal int b(vj request, string transactionCode, string accountType)
    {
      int result = 0;
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", transactionCode);
      SPj.W(request, "A11", dkf ? "Y" : "");
      SPj.W(request, "A12", accountType);
      SPj.W(request, "A14", base.q() ? "RPT" : "");
      SPj.W(request, "A15", transactionCode == "14" ? "0" : base.x());
      SPj.W(request, "A16", b());
      SPj.Q(request, "A17", i());
      SPj.W(request, "A18", Xk());
      SPj.W(request, "A19", vJ());
      XU(request);
      if (dkf)
        SPj.W(request, "A22", "B");
      Xc(request);
      // A32 "1" is left out only when dkf is false, t() is true and NN() is empty; any token in
      // NN() adds it regardless of the other two.
      if (!(!dkf && t()) || TL(NN()) > 0)
        SPj.W(request, "A32", "1");
      SPj.W(request, "A41", MM());
      SPj.W(request, "A42", MN());
      // A46 "A" needs MJ() and an rp(base.J) result other than 5 or 6.
      if (MJ() && rp(base.J) != 5 && rp(base.J) != 6)
        SPj.W(request, "A46", "A");
      SPj.W(request, "A48", Mh());
      SPj.W(request, "A60", Xc());
      ry(request);
      SPj.W(request, "A67", base.P());
      SPj.W(request, "A69", Ma());
      SPj.W(request, "A94", MP());
      SPj.W(request, "A79", NM() ? "TKR" : "");
      // A98 "DLY" is added only for code "10" when base.d() is 1, so V and s() can carry it but
      // q() never does.
      if (transactionCode == "10" && base.d() == 1)
        SPj.W(request, "A98", "DLY");
      // The A43 group is added only when rp(base.J) is 4 and a cash-over amount is set. It carries
      // fixed B1 "30" and B2 "80", the currency from P() in B3, and the amount from d() in B5.
      if (rp(base.J) == 4 && TL(d()) > 0)
      {
        request.TX('<');
        request.A("A43");
        request.TX('>');
        SPj.W(request, "B1", "30");
        SPj.W(request, "B2", "80");
        SPj.W(request, "B3", P());
        SPj.W(request, "B4", "C");
        SPj.W(request, "B5", d());
        request.A("</");
        request.A("A43");
        request.TX('>');
      }
      if (Nt())
        SPj.W(request, "A111", Mf());
      // The A115 group needs rp(base.J) of 2 and at least one of MY() or Mc() non-empty; both B1
      // and B2 are written even if one is empty.
      if ((TL(Mc()) > 0 || TL(MY()) > 0) && rp(base.J) == 2)
      {
        request.TX('<');
        request.A("A115");
        request.TX('>');
        SPj.W(request, "B1", MY());
        SPj.W(request, "B2", Mc());
        request.A("</");
        request.A("A115");
        request.TX('>');
      }
      // A130 is never sent with code "20"; for other codes it needs Mw() non-empty and rp(base.J)
      // of 2.
      if (transactionCode != "20")
      {
        if (TL(Mw()) > 0 && rp(base.J) == 2)
          SPj.W(request, "A130", Mw());
      }
      return result;
    }
    /// <summary>
    /// Builder used by x(), with fixed code "13". A28 and A29 are added only when Pw and PC both
    /// have g() above 0 and Nt() is true. A32 depends only on NN() here.
    /// </summary>
    protected internal int s(vj request, string accountType)
    {
      int result = 0;
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", "13");
      SPj.W(request, "A12", accountType);
      SPj.W(request, "A14", base.q() ? "RPT" : "");
      SPj.W(request, "A15", base.x());
      SPj.W(request, "A16", b());
      SPj.Q(request, "A17", i());
      SPj.W(request, "A18", Xk());
      SPj.W(request, "A19", vJ());
      XU(request);
      Xc(request);
      if (Pw.g() > 0 && PC.g() > 0 && Nt())
      {
        SPj.W(request, "A28", PC.K());
        SPj.W(request, "A29", Pw.K());
      }
      if (TL(NN()) > 0)
        SPj.W(request, "A32", "1");
      SPj.W(request, "A41", MM());
      SPj.W(request, "A42", MN());
      SPj.W(request, "A69", Ma());
      SPj.W(request, "A79", NM() ? "TKR" : "");
      if (Nt())
        SPj.W(request, "A111", Mf());
      return result;
    }
    /// <summary>
    /// Writes the A21 group. The switch on base.J.e() picks defaults for B2, B3 and B6, and B1, B4
    /// and B5 start as "0", "5" and "4". Each B value is then replaced by its configured
    /// counterpart, Mr() through Mk(), when that one is non-empty. For example, source 0 with
    /// track.h() of 3 and a non-empty base.J.P() gives B2 "1", B3 "W", B6 "B".
    /// </summary>
    protected internal int XU(vj request)
    {
      int result = 0;
      SPW track = new SPW();
      string fieldB2 = "0";
      string fieldB3 = "0";
      string fieldB6 = "0";
      switch (base.J.e())
      {
        case 0 :
        case 1 :
          fieldB2 = "1";
          track.a(base.J.F());
          track.ee();
          if (track.h() == 3 && TL(base.J.P()) > 0)
            fieldB3 = "W";
          else
            fieldB3 = "B";
          fieldB6 = "B";
          break;
        case 2 :
        case 3 :
        case 7 :
          fieldB2 = "1";
          if (SPW.i(base.J.N()) == 3 && TL(base.J.P()) > 0)
            fieldB3 = "V";
          else
            fieldB3 = "6";
          if (base.J.e() == 7)
            fieldB6 = "A";
          else
            fieldB6 = "B";
          break;
        case 5 :
        case 6 :
          fieldB2 = "W";
          fieldB3 = "A";
          fieldB6 = "A";
          break;
        default :
          fieldB2 = "1";
          fieldB3 = "0";
          fieldB6 = "B";
          break;
      }
      string fieldB1 = "0";
      string fieldB4 = "5";
      string fieldB5 = "4";
      // This block runs after the switch, so a token in NN() replaces every entry-source default;
      // explicit Mr() to MS() values below still take precedence.
      if (TL(NN()) > 0)
      {
        fieldB1 = "1";
        fieldB2 = "0";
        fieldB3 = "1";
        fieldB4 = "0";
        fieldB5 = "0";
        fieldB6 = "0";
      }
      request.TX('<');
      request.A("A21");
      request.TX('>');
      SPj.W(request, "B1", TL(Mr()) > 0 ? Mr() : fieldB1);
      SPj.W(request, "B2", TL(Mx()) > 0 ? Mx() : fieldB2);
      SPj.W(request, "B3", TL(Mi()) > 0 ? Mi() : fieldB3);
      SPj.W(request, "B4", TL(Md()) > 0 ? Md() : fieldB4);
      SPj.W(request, "B5", TL(Mt()) > 0 ? Mt() : fieldB5);
      SPj.W(request, "B6", TL(MS()) > 0 ? MS() : fieldB6);
      SPj.W(request, "B7", TL(Mv()) > 0 ? Mv() : "9");
      SPj.W(request, "B8", TL(ME()) > 0 ? ME() : "9");
      SPj.W(request, "B9", TL(Mb()) > 0 ? Mb() : "1");
      SPj.W(request, "B10", TL(ML()) > 0 ? ML() : "0");
      SPj.W(request, "B11", TL(Mq()) > 0 ? Mq() : "0");
      SPj.W(request, "B12", TL(MG()) > 0 ? MG() : "1");
      SPj.W(request, "B13", TL(Mk()) > 0 ? Mk() : "");
      request.A("</");
      request.A("A21");
      request.TX('>');
      return result;
    }
    public override int Xn(vj request)
    {
      return XU(request);
    }
    /// <summary>
    /// Adds the card data. A token in NN() writes only the A110 group and returns early, so none of
    /// the card fields below are added. A non-empty Nh() adds an A106 group and moves card data to
    /// A107, A108 or A109 in place of A23 to A31.
    /// </summary>
    protected internal int Xc(vj request)
    {
      int result = 0;
      vj formatted = new vj();
      if (TL(NN()) > 0)
      {
        request.TX('<');
        request.A("A110");
        request.TX('>');
        SPj.W(request, "B1", NN());
        SPj.W(request, "B2", base.J.BP());
        request.A("</");
        request.A("A110");
        request.TX('>');
        return result;
      }
      if (TL(Nh()) > 0)
      {
        request.TX('<');
        request.A("A106");
        request.TX('>');
        SPj.W(request, "B1", "V");
        SPj.W(request, "B2", Nh());
        request.A("</");
        request.A("A106");
        request.TX('>');
      }
      // Sources 0 and 5 use A23 or A107, sources 1 and 6 use A24 or A108, and 2, 3 and 7 use A109
      // or A25, A26 and A31. Any other source throws, possibly after A106 was already added to
      // request.
      switch (base.J.e())
      {
        case 0 :
        case 5 :
          SPj.W(request, TL(Nh()) > 0 ? "A107" : "A23", base.J.F());
          break;
        case 1 :
        case 6 :
          SPj.W(request, TL(Nh()) > 0 ? "A108" : "A24", base.J.F());
          break;
        case 2 :
        case 3 :
        case 7 :
          if (TL(Nh()) > 0)
          {
            request.TX('<');
            request.A("A109");
            request.TX('>');
            SPj.W(request, "B1", base.J.N());
            SPj.W(request, "B2", base.J.BP());
            SPj.W(request, "B3", base.J.P());
            request.A("</");
            request.A("A109");
            request.TX('>');
          }
          else
          {
            SPj.W(request, "A25", base.J.N());
            SPj.W(request, "A26", base.J.BP());
            rf(request);
            // formatted is filled by TB from base.J.P() and its K() text goes to A31.
            TB(formatted, base.J.P());
            SPj.W(request, "A31", formatted.K());
          }
          break;
        default :
          throw new vC(593, "Unsupported Entry Data Source.");
      }
      return result;
    }
    /// <summary>
    /// Every request needs XU() to be non-empty. Unless referenceOnly is true, it also needs track
    /// data, a card number or a token, and a nonzero i(); the value returned is Nd().
    /// </summary>
    private int Xk(bool referenceOnly)
    {
      if (TL(XU()) == 0)
        throw new vC(593, "A GenKey value must be specified.");
      if (!referenceOnly)
      {
        if (TL(base.J.F()) == 0 && TL(base.J.N()) == 0 && TL(NN()) == 0)
          throw new vC(593, "You must specify track data, a card number, or a token to authorize a transaction.");
        if (i() == 0)
          throw new vC(593, "The TransactionNumber cannot be 0.");
      }
      return Nd();
    }
    /// <summary>
    /// Reads the "30"/"80" value from the response into dku, which is what ResponseCashOverAmount
    /// returns, before base.Xo handles the rest.
    /// </summary>
    protected internal override int Xo()
    {
      vj response = new vj();
      A(response, "30", "80");
      XS(response.K());
      return base.Xo();
    }
  }
  //SLk
  internal sealed class SLk : SLP
  {
    /// <summary>
    /// Null unless the component is an SOC; B then ignores errors.
    /// </summary>
    private SOC owner;
    /// <summary>
    /// Held between 0 and 7 by XM; s(), h() and XU(vj) map it to field values.
    /// </summary>
    private int transactionType;
    private vj retrievalNumber = new vj();
    private vj settleAmount = new vj();
    public SLk(object component, object context) : base(component, context)
    {
      if (component is SOC)
        owner = (SOC) component;
      try
      {
        TB();
      }
      catch (vC)
      {
      }
    }
    public override void B(int code, string message)
    {
      if (owner != null)
        owner.FireError(code, message);
    }
    public int q()
    {
      return transactionType;
    }
    public string e()
    {
      return retrievalNumber.K();
    }
    public string O()
    {
      return settleAmount.K();
    }
    public SLA w()
    {
      return Ni();
    }
    /// <summary>
    /// Values outside 0 to 7 throw vC 503 and leave the stored type unchanged.
    /// </summary>
    public int XM(int value)
    {
      if (value < 0 || value >= 8)
        throw new vC(503, "Invalid TransactionType.");
      transactionType = value;
      return 0;
    }
    public int XS(string value)
    {
      return retrievalNumber.TI(value);
    }
    public int Xo(string value)
    {
      return settleAmount.TI(value);
    }
    public override void TB()
    {
      base.TB();
      transactionType = 0;
      retrievalNumber.A();
      settleAmount.A();
    }
    /// <summary>
    /// Checks in order: GenKey, a retrieval number or transaction number, then a positive
    /// TransactionAmount. A settle amount is optional, but when set it must not be used with rp(J)
    /// of 3. It must also be positive and not above the TransactionAmount.
    /// </summary>
    public int u()
    {
      vj request = new vj();
      if (TL(XU()) == 0)
        throw new vC(593, "A GenKey value must be specified.");
      if (TL(e()) == 0 && i() == 0)
        throw new vC(593, "You must specify either a RetrievalNumber or TransactionNumber.");
      if (!(base.s.h() > 0))
        throw new vC(593, "You must send a TransactionAmount that is greater than 0.");
      if (TL(settleAmount.K()) > 0)
      {
        if (rp(J) == 3)
          throw new vC(593, "Partial reversals are not supported by Amex.");
        if (!(settleAmount.h() > 0))
          throw new vC(593, "You must send a SettleAmount that is greater than 0.");
        if (settleAmount.h() > base.s.h())
          throw new vC(593, "The SettleAmount cannot be greater than the TransactionAmount.");
      }
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", h());
      SPj.W(request, "A12", s());
      SPj.W(request, "A13", "RVR");
      SPj.W(request, "A15", x());
      SPj.W(request, "A19", vJ());
      XU(request);
      // The retrieval number in A86 takes precedence; A17 is written only if it is empty and i()
      // is above 0.
      if (TL(e()) > 0)
        SPj.W(request, "A86", e());
      else if (i() > 0)
        SPj.Q(request, "A17", i());
      SPj.W(request, "A41", MM());
      SPj.W(request, "A42", MN());
      if (MJ() && rp(J) != 5 && rp(J) != 6)
        SPj.W(request, "A46", "A");
      SPj.W(request, "A67", P());
      // A68 is sent only for a partial amount. With settleAmount.h() of 4 and base.s.h() of 10 it
      // is included; at 10 it is left out, so the request stays a full reversal.
      if (TL(settleAmount.K()) > 0 && settleAmount.h() < base.s.h())
        SPj.W(request, "A68", O());
      SPj.W(request, "A69", Ma());
      if (TL(Mw()) > 0 && rp(J) == 2)
        SPj.W(request, "A130", Mw());
      XA(request);
      return 0;
    }
    /// <summary>
    /// Gives the A12 value: types 1 and 2 give "D", 3 gives "G", 4 and 6 give "F", 5 and 7 give
    /// "E", and 0 falls through to "C".
    /// </summary>
    protected internal string s()
    {
      switch (q())
      {
        case 0 :
          break;
        case 1 :
        case 2 :
          return "D";
        case 3 :
          return "G";
        case 4 :
        case 6 :
          return "F";
        case 5 :
        case 7 :
          return "E";
        default :
          break;
      }
      return "C";
    }
    /// <summary>
    /// Gives the A10 value: types 2, 6 and 7 give "13", and all others give "10".
    /// </summary>
    protected internal string h()
    {
      switch (q())
      {
        case 0 :
        case 1 :
          break;
        case 2 :
        case 6 :
        case 7 :
          return "13";
        default :
          break;
      }
      return "10";
    }
    /// <summary>
    /// Same A21 layout as SLn.XU, with defaults chosen by transaction type instead of entry source.
    /// Type 0 with t() false switches to the B1 "1", B3 "6", B9 "9" set; type 0 with t() true keeps
    /// the initial defaults. Types 1 to 7 set B4 "1", B5 "9", B6 "B".
    /// </summary>
    protected internal int XU(vj request)
    {
      int result = 0;
      string fieldB1 = "0";
      string fieldB2 = "1";
      string fieldB3 = "0";
      string fieldB4 = "5";
      string fieldB5 = "4";
      string fieldB6 = "0";
      string fieldB9 = "1";
      switch (q())
      {
        case 0 :
          if (!t())
          {
            fieldB1 = "1";
            fieldB2 = "0";
            fieldB3 = "6";
            fieldB4 = "0";
            fieldB5 = "0";
            fieldB9 = "9";
          }
          break;
        case 1 :
        case 2 :
        case 3 :
        case 4 :
        case 5 :
        case 6 :
        case 7 :
        default :
          fieldB4 = "1";
          fieldB5 = "9";
          fieldB6 = "B";
          break;
      }
      request.TX('<');
      request.A("A21");
      request.TX('>');
      SPj.W(request, "B1", TL(Mr()) > 0 ? Mr() : fieldB1);
      SPj.W(request, "B2", TL(Mx()) > 0 ? Mx() : fieldB2);
      SPj.W(request, "B3", TL(Mi()) > 0 ? Mi() : fieldB3);
      SPj.W(request, "B4", TL(Md()) > 0 ? Md() : fieldB4);
      SPj.W(request, "B5", TL(Mt()) > 0 ? Mt() : fieldB5);
      SPj.W(request, "B6", TL(MS()) > 0 ? MS() : fieldB6);
      SPj.W(request, "B7", TL(Mv()) > 0 ? Mv() : "9");
      SPj.W(request, "B8", TL(ME()) > 0 ? ME() : "9");
      SPj.W(request, "B9", TL(Mb()) > 0 ? Mb() : fieldB9);
      SPj.W(request, "B10", TL(ML()) > 0 ? ML() : "0");
      SPj.W(request, "B11", TL(Mq()) > 0 ? Mq() : "0");
      SPj.W(request, "B12", TL(MG()) > 0 ? MG() : "1");
      SPj.W(request, "B13", TL(Mk()) > 0 ? Mk() : "");
      request.A("</");
      request.A("A21");
      request.TX('>');
      return result;
    }
  }
  //SLh
  internal sealed class SLh : SLy
  {
    private SOi owner;
    private vj merchantPhone = new vj();
    private vj merchantZip = new vj();
    private vj authenticationCode = new vj();
    /// <summary>
    /// Filled only by Xo from the response; TB resets it through activation.s().
    /// </summary>
    private SLC activation = new SLC();
    public SLh(object component, object context) : base(component, context)
    {
      if (component is SOi)
        owner = (SOi) component;
      try
      {
        TB();
      }
      catch (vC)
      {
      }
    }
    public override void B(int code, string message)
    {
      if (owner != null)
        owner.FireError(code, message);
    }
    public string q()
    {
      return authenticationCode.K();
    }
    public string e()
    {
      return merchantPhone.K();
    }
    public string O()
    {
      return merchantZip.K();
    }
    public SLC w()
    {
      return activation;
    }
    public int XM(string value)
    {
      return merchantPhone.TI(value);
    }
    public int XS(string value)
    {
      return merchantZip.TI(value);
    }
    public int Xo(string value)
    {
      return authenticationCode.TI(value);
    }
    /// <summary>
    /// Requires an AuthenticationCode. The merchant group from Xc is placed between A2 and A10 "1".
    /// </summary>
    public int u()
    {
      int result = 0;
      vj request = new vj();
      if (TL(q()) == 0)
        throw new vC(593, "You must specify an AuthenticationCode.");
      SPj.W(request, "A1", XW());
      SPj.W(request, "A2", q());
      Xc(request);
      SPj.W(request, "A10", "1");
      XA(request);
      return result;
    }
    /// <summary>
    /// Carries only A1, the given genKey in A3 and A10 "2"; no merchant data and no stored state is
    /// checked.
    /// </summary>
    public int XU(string genKey)
    {
      int result = 0;
      vj request = new vj();
      if (TL(genKey) == 0)
        throw new vC(593, "You must specify the GenKey parameter in order to deactivate a device.");
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", genKey);
      SPj.W(request, "A10", "2");
      XA(request);
      return result;
    }
    /// <summary>
    /// authenticationCode is not cleared here, so it survives a reset while phone and zip do not.
    /// </summary>
    public override void TB()
    {
      base.TB();
      activation.s();
      merchantPhone.A();
      merchantZip.A();
    }
    /// <summary>
    /// The cast makes the A85 call bind to SLE's d, not SLC.d, which is what stores the A3 value as
    /// the GenKey returned by activation.P().
    /// </summary>
    protected internal override int Xo()
    {
      int result = 0;
      activation.w(XZ("A83"));
      ((SLE) activation).d(XZ("A85"));
      activation.s(j(XZ("A80")));
      activation.d(XZ("A3"));
      return result;
    }
    /// <summary>
    /// At least one of zip or phone must be set; both B1 and B2 are written even when one of them
    /// is empty.
    /// </summary>
    private int Xc(vj request)
    {
      int result = 0;
      if (TL(O()) == 0 && TL(e()) == 0)
        throw new vC(593, "You must specify a MerchantZip or MerchantPhone.");
      request.TX('<');
      request.A("A4");
      request.TX('>');
      SPj.W(request, "B1", O());
      SPj.W(request, "B2", e());
      request.A("</");
      request.A("A4");
      request.TX('>');
      return result;
    }
  }
  //SLC
  internal sealed class SLC : SLE
  {
    /// <summary>
    /// Holds the A3 value from an activation response; P() returns it.
    /// </summary>
    private vj genKey = new vj();
    public SLC()
    {
      s();
    }
    public string P()
    {
      return genKey.K();
    }
    public int d(string c)
    {
      return genKey.TI(c);
    }
    /// <summary>
    /// Clears genKey, then returns the result of the base vy().
    /// </summary>
    public int s()
    {
      genKey.A();
      return vy();
    }
  }
  //SLi
  internal sealed class SLi : SLy
  {
    private SOF owner;
    private int transactionNumber;
    private SLF details = new SLF();
    private vj retrievalNumber = new vj();
    public SLi(object component, object context) : base(component, context)
    {
      if (component is SOF)
        owner = (SOF) component;
      try
      {
        TB();
      }
      catch (vC)
      {
      }
    }
    public override void B(int code, string message)
    {
      if (owner != null)
        owner.FireError(code, message);
    }
    public int XM(string value)
    {
      return retrievalNumber.TI(value);
    }
    /// <summary>
    /// Any int is accepted; 0 makes Y require a retrieval number instead.
    /// </summary>
    public int XS(int value)
    {
      transactionNumber = value;
      return 0;
    }
    public string C()
    {
      return retrievalNumber.K();
    }
    public int i()
    {
      return transactionNumber;
    }
    public SLF g()
    {
      return details;
    }
    public override void TB()
    {
      base.TB();
      details.vo();
      transactionNumber = 0;
      retrievalNumber.A();
    }
    /// <summary>
    /// Needs GenKey and a reference. A86 is preferred, and A17 is written only when the retrieval
    /// number is empty and i() is above 0.
    /// </summary>
    public int Y()
    {
      vj request = new vj();
      if (TL(XU()) == 0)
        throw new vC(593, "A GenKey value must be specified.");
      if (TL(C()) == 0 && i() == 0)
        throw new vC(593, "You must specify the RetrievalNumber or TransactionNumber of the transaction you want to adjust.");
      SPj.W(request, "A1", XW());
      SPj.W(request, "A3", XU());
      SPj.W(request, "A10", "204");
      SPj.W(request, "A19", vJ());
      if (TL(C()) > 0)
        SPj.W(request, "A86", C());
      else if (i() > 0)
        SPj.Q(request, "A17", i());
      XA(request);
      return 0;
    }
    /// <summary>
    /// Copies response tags into details. Setters are paired with tags by the field they write, not
    /// by name. For example, details.XU(string) stores A303 while details.XU() reads A84. A65 equal
    /// to "Y" and A62 equal to "2" are turned into the two booleans.
    /// </summary>
    protected internal override int Xo()
    {
      int result = 0;
      details.XM(XZ("A84"));
      details.XS(XZ("A97"));
      details.vp(j(XZ("A80")));
      details.Xo(XZ("A302"));
      details.XU(XZ("A303"));
      details.Xc(XZ("A301"));
      details.Xk(XZ("A92"));
      details.Xn(XZ("A93"));
      details.XW(XZ("A83"));
      details.XQ(XZ("A88"));
      details.XA(XZ("A32"));
      details.vH(j(XZ("A64")));
      details.XZ(XZ("A60"));
      details.vy(j(XZ("A91")));
      details.vJ(XZ("A66"));
      details.vT(XZ("A96"));
      if (n(XZ("A65"), "Y") == 0)
        details.vD(true);
      else
        details.vD(false);
      details.vG(XZ("A63"));
      details.vL(XZ("A94"));
      details.vI(XZ("A95"));
      ((SLD) details).XS(XZ("A68"));
      details.vB(XZ("A61"));
      details.vE(n(XZ("A62"), "2") == 0);
      details.vX(XZ("A89"));
      details.vv(XZ("A81"));
      details.vr(XZ("A69"));
      details.vf(XZ("A82"));
      // The keys are built as A330, "/" and a B tag, so XZ is queried with A330/B1, B2, B4, B5 and
      // B6; B3 is not read. The casts to SLD send B2, B6 and A68 to SLD's members.
      vj path = new vj();
      path.TI("A330");
      path.A("/");
      path.A("B1");
      details.XU(j(XZ(path.K())));
      path.TI("A330");
      path.A("/");
      path.A("B2");
      ((SLD) details).XM(XZ(path.K()));
      path.TI("A330");
      path.A("/");
      path.A("B4");
      details.XD(XZ(path.K()));
      path.TI("A330");
      path.A("/");
      path.A("B5");
      details.Xc(vT(XZ(path.K())));
      path.TI("A330");
      path.A("/");
      path.A("B6");
      ((SLD) details).Xo(XZ(path.K()));
      return result;
    }
  }
  //SLF
  internal sealed class SLF : SLD
  {
    /// <summary>
    /// Integer and boolean response values, named after the tags Xo in SLi reads them from.
    /// </summary>
    private int fieldA91;
    private int fieldA80;
    private int fieldA64;
    private bool fieldA62;
    private bool fieldA65;
    /// <summary>
    /// base.Clone copies the SLD part, and the vj fields here are copied into new buffers.
    /// </summary>
    public override object Clone()
    {
      SLF clone = (SLF) base.Clone();
      // CopyBuffer gives the clone its own vj for each field, holding the text K() returned at
      // clone time.
      clone.fieldA84 = CopyBuffer(fieldA84);
      clone.fieldA97 = CopyBuffer(fieldA97);
      clone.fieldA302 = CopyBuffer(fieldA302);
      clone.fieldA303 = CopyBuffer(fieldA303);
      clone.fieldA301 = CopyBuffer(fieldA301);
      clone.fieldA92 = CopyBuffer(fieldA92);
      clone.fieldA83 = CopyBuffer(fieldA83);
      clone.fieldA88 = CopyBuffer(fieldA88);
      clone.fieldA32 = CopyBuffer(fieldA32);
      clone.fieldA60 = CopyBuffer(fieldA60);
      clone.fieldA66 = CopyBuffer(fieldA66);
      clone.fieldA96 = CopyBuffer(fieldA96);
      clone.fieldA63 = CopyBuffer(fieldA63);
      clone.fieldA94 = CopyBuffer(fieldA94);
      clone.fieldA95 = CopyBuffer(fieldA95);
      clone.fieldA61 = CopyBuffer(fieldA61);
      clone.fieldA89 = CopyBuffer(fieldA89);
      clone.fieldA81 = CopyBuffer(fieldA81);
      clone.fieldA69 = CopyBuffer(fieldA69);
      clone.fieldA82 = CopyBuffer(fieldA82);
      return clone;
    }
    private static vj CopyBuffer(vj source)
    {
      vj copy = new vj();
      copy.TI(source.K());
      return copy;
    }
    private vj fieldA84 = new vj();
    private vj fieldA97 = new vj();
    private vj fieldA302 = new vj();
    private vj fieldA303 = new vj();
    private vj fieldA301 = new vj();
    private vj fieldA92 = new vj();
    private vj fieldA83 = new vj();
    private vj fieldA88 = new vj();
    private vj fieldA32 = new vj();
    private vj fieldA60 = new vj();
    private vj fieldA66 = new vj();
    private vj fieldA96 = new vj();
    private vj fieldA63 = new vj();
    private vj fieldA94 = new vj();
    private vj fieldA95 = new vj();
    private vj fieldA61 = new vj();
    private vj fieldA89 = new vj();
    private vj fieldA81 = new vj();
    private vj fieldA69 = new vj();
    private vj fieldA82 = new vj();
    /// <summary>
    /// Starts from the cleared state that vo sets.
    /// </summary>
    public SLF()
    {
      vo();
    }
    /// <summary>
    /// Getter names do not match setter names. XU() returns A84 while XU(string) writes A303, and
    /// vE() returns the A91 integer while vE(bool) sets the A62 flag.
    /// </summary>
    public string XU()
    {
      return fieldA84.K();
    }
    public string Xc()
    {
      return fieldA97.K();
    }
    public string Xk()
    {
      return fieldA302.K();
    }
    public string XW()
    {
      return fieldA303.K();
    }
    public string XQ()
    {
      return fieldA301.K();
    }
    public string XA()
    {
      return fieldA92.K();
    }
    public string XZ()
    {
      return fieldA83.K();
    }
    public string vJ()
    {
      return fieldA88.K();
    }
    public string vT()
    {
      return fieldA32.K();
    }
    public string vG()
    {
      return fieldA60.K();
    }
    public string vL()
    {
      return fieldA66.K();
    }
    public string vI()
    {
      return fieldA96.K();
    }
    public string vB()
    {
      return fieldA63.K();
    }
    public string vX()
    {
      return fieldA94.K();
    }
    public string vv()
    {
      return fieldA95.K();
    }
    public string vr()
    {
      return fieldA61.K();
    }
    public string vf()
    {
      return fieldA89.K();
    }
    public string vy()
    {
      return fieldA81.K();
    }
    public string vp()
    {
      return fieldA69.K();
    }
    public string vH()
    {
      return fieldA82.K();
    }
    public int vE()
    {
      return fieldA91;
    }
    public int vD()
    {
      return fieldA80;
    }
    public int vn()
    {
      return fieldA64;
    }
    public bool vM()
    {
      return fieldA62;
    }
    public bool vS()
    {
      return fieldA65;
    }
    public int XM(string c)
    {
      return fieldA84.TI(c);
    }
    public int XS(string c)
    {
      return fieldA97.TI(c);
    }
    public int Xo(string c)
    {
      return fieldA302.TI(c);
    }
    public int XU(string c)
    {
      return fieldA303.TI(c);
    }
    public int Xc(string c)
    {
      return fieldA301.TI(c);
    }
    public int Xk(string c)
    {
      return fieldA92.TI(c);
    }
    public int XW(string c)
    {
      return fieldA83.TI(c);
    }
    public int XQ(string c)
    {
      return fieldA88.TI(c);
    }
    public int XA(string c)
    {
      return fieldA32.TI(c);
    }
    public int XZ(string c)
    {
      return fieldA60.TI(c);
    }
    public int vJ(string c)
    {
      return fieldA66.TI(c);
    }
    public int vT(string c)
    {
      return fieldA96.TI(c);
    }
    public int vG(string c)
    {
      return fieldA63.TI(c);
    }
    public int vL(string c)
    {
      return fieldA94.TI(c);
    }
    public int vI(string c)
    {
      return fieldA95.TI(c);
    }
    public int vB(string c)
    {
      return fieldA61.TI(c);
    }
    public int vX(string c)
    {
      return fieldA89.TI(c);
    }
    public int vv(string c)
    {
      return fieldA81.TI(c);
    }
    public int vr(string c)
    {
      return fieldA69.TI(c);
    }
    public int vf(string c)
    {
      return fieldA82.TI(c);
    }
    public int vy(int c)
    {
      fieldA91 = c;
      return 0;
    }
    public int vp(int c)
    {
      fieldA80 = c;
      return 0;
    }
    public int vH(int c)
    {
      fieldA64 = c;
      return 0;
    }
    public int vE(bool c)
    {
      fieldA62 = c;
      return 0;
    }
    public int vD(bool c)
    {
      fieldA65 = c;
      return 0;
    }
    /// <summary>
    /// Clears all twenty vj fields, zeroes the three integers and resets both flags; it then
    /// returns Mo().
    /// </summary>
    public int vo()
    {
      fieldA84.A();
      fieldA97.A();
      fieldA302.A();
      fieldA303.A();
      fieldA301.A();
      fieldA92.A();
      fieldA83.A();
      fieldA88.A();
      fieldA32.A();
      fieldA60.A();
      fieldA66.A();
      fieldA96.A();
      fieldA63.A();
      fieldA94.A();
      fieldA95.A();
      fieldA61.A();
      fieldA89.A();
      fieldA81.A();
      fieldA69.A();
      fieldA82.A();
      fieldA91 = 0;
      fieldA80 = 0;
      fieldA64 = 0;
      fieldA62 = false;
      fieldA65 = false;
      return Mo();
    }
  }
}
