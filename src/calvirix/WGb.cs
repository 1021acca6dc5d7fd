/*
 * Collects payment-card transaction fields, checks them against one another and writes them into
 * byte buffers for two request layouts. Setters either store the value in a local BitPad, often
 * through n or M with size arguments, or pass it on to G. Getters read the same places back. j
 * maps named properties onto those getters and setters. iF and iW both start with ix, which runs
 * Sf before it writes the shared header, then append their own field sequence and finish with byte
 * 3 and cwf.J. z restores the defaults that later validation and serialization expect.
 */
using System;
using com.mxi.card;
using ibc151m = com.mxi.card;
using ctg;
namespace calvirix {
  /**
  * @brief    The member functions in this class are used to collect and validate
  * credit card information. The methods also provide a way to access the
  * parsed credit card data.
  */
  internal class WGb : WGG
  {
    /// <summary>
    /// Most getters and setters below delegate to this object, so its state is also the transaction
    /// state that ix, iF and iW read.
    /// </summary>
    protected internal WGW                     G                   = new WGW();
    private            BitPad                      clientRef           = new BitPad();
    private            BitPad                      ebtVoucherCode      = new BitPad();
    private            BitPad                      ebtVoucherNumber    = new BitPad();
    private            BitPad                      surchargeAmount     = new BitPad();
    /// <summary>
    /// Only R changes this value, and R accepts 0, 1 or 2. Nq, NC, Nv and the Sf checks all branch
    /// on it.
    /// </summary>
    private            int                     ebtPaymentType      = 0;
    private            BitPad                      mitTransactionId    = new BitPad();
    /// <summary>
    /// This flag and optionLevel are kept in step by iL and iY. Setting level 2 clears the flag,
    /// and clearing the flag sets level 2.
    /// </summary>
    private            bool                    optionEnabled;
    private            int                     optionLevel;
    private            int                     giftCardIndicator   = 0;
    private            BitPad                      customerAddress     = new BitPad();
    private            BitPad                      customerZipCode     = new BitPad();
    /// <summary>
    /// Read and written through the "IsPrepaidCard" property in j. Nv reads it when the payment is
    /// neither Nq nor NC.
    /// </summary>
    protected internal bool                    dax                 = false;
    protected internal BitPad                      day                 = new BitPad();
    protected internal BitPad                      r                   = new BitPad();
    protected internal BitPad                      daz                 = new BitPad();
    protected internal BitPad                      y                   = new BitPad();
    /// <summary>
    /// Set only through iv, which z calls with 9. ix writes it as a single digit.
    /// </summary>
    protected internal int                     dba;
    protected internal BitPad                      dbb                 = new BitPad();
    protected internal BitPad                      A                   = new BitPad();
    protected internal BitPad                      W                   = new BitPad();
    public             FieldList                      dbc                 = new FieldList();
    public             BitPad                      I                   = new BitPad();
    /// <summary>
    /// Recomputed on each ix call. iF and iW read it to choose between eH() and G.EU().
    /// </summary>
    public             bool                    dbd                 = false;
    protected internal BitPad                      Q                   = new BitPad();
    protected internal BitPad                      dgD                   = new BitPad();
    protected internal BitPad                      dbe                 = new BitPad();

    public WGb(
      object first,
      object second): base(first, second)
    {
    }
    /// <summary>
    /// Sf requires this to be 0 for the "4" and "8" ez values and calls it BatchNumber in its
    /// message.
    /// </summary>
    public int
    o()
    {
      return G.E();
    }

    public override string
    Sc()
    {
      return clientRef.o();
    }

    /// <summary>
    /// Sf requires this to be 0 for the "4" and "8" ez values and greater than 0 otherwise, and
    /// calls it TransactionNumber.
    /// </summary>
    public int
    J()
    {
      return G.k();
    }

    /// <summary>
    /// Exposed as "DebitItemNumber" in j. ix skips it when it returns -1.
    /// </summary>
    public int
    F()
    {
      return G.EW();
    }

    public string
    x()
    {
      return G.C();
    }

    public string
    g()
    {
      return G.M();
    }

    public string
    C()
    {
      return G.h();
    }

    public string
    k()
    {
      return G.Z();
    }

    public string
    u()
    {
      return G.Ef();
    }

    public string
    s()
    {
      return G.EE();
    }

    public string
    w()
    {
      return G.Et();
    }

    public string
    eo()
    {
      return G.ES();
    }

    public string
    ee()
    {
      return G.EC();
    }

    public string
    eN()
    {
      return Q.o();
    }

    public string
    eJ()
    {
      return surchargeAmount.o();
    }

    public string
    eF()
    {
      return dgD.o();
    }

    public string
    ex()
    {
      return dbe.o();
    }

    public int
    ev()
    {
      return ebtPaymentType;
    }

    public string
    eg()
    {
      return ebtVoucherCode.o();
    }

    public string
    eq()
    {
      return ebtVoucherNumber.o();
    }

    public string
    eC()
    {
      return y.o();
    }

    public string
    eP()
    {
      return dbb.o();
    }

    public string
    ek()
    {
      return G.EO();
    }

    public int
    el()
    {
      return giftCardIndicator;
    }

    public string
    eb()
    {
      return G.EJ();
    }

    public string
    eH()
    {
      return mitTransactionId.o();
    }

    public bool
    ea()
    {
      return G.EN();
    }

    public bool
    eu()
    {
      return optionEnabled;
    }

    public int
    eI()
    {
      return optionLevel;
    }

    public string
    eD()
    {
      return customerAddress.o();
    }

    public string
    es()
    {
      return customerZipCode.o();
    }

    public string
    ew()
    {
      return G.p();
    }

    public string
    em()
    {
      return day.o();
    }

    public string
    er()
    {
      return G.R();
    }

    public int
    et()
    {
      return dba;
    }

    public string
    ey()
    {
      return daz.o();
    }

    /// <summary>
    /// The ez value read here drives most branches in ix, iF, iW, Sf and Nk.
    /// </summary>
    public string
    ez()
    {
      return G.dam.o();
    }

    /// <summary>
    /// Sf calls this RevisionNumber and requires it to be 0 for the "4" and "8" ez values.
    /// </summary>
    public int
    No()
    {
      return G.Ey();
    }

    public Wby
    Ne()
    {
      return G.EZ();
    }

    public int
    M(
      int value)
    {
      return G.V(value);
    }

    /// <summary>
    /// An input for which q returns 0 resets clientRef through N() and returns 0. Otherwise the
    /// text before the first 'V' becomes prefix and the rest becomes revision. That revision part
    /// must give q of 7. Prefix is packed with 7 and then revision, and the packed result is stored
    /// through n with 14 and 1.
    /// </summary>
    public override int
    Sc(
      string value)
    {
      int length = q(value);
      if(length==0)
      {
        clientRef.N();
        return 0;
      }
      else
      {
        FieldList packed = new FieldList();
        BitPad revision = new BitPad();
        BitPad prefix = new BitPad();
        revision.k(value);
        int index = revision.qp('V');
        // An input with no 'V' cannot be split, so it is rejected with code 0x251 before anything
        // is stored.
        if(index== -1)
        throw new ru( 0x251, "ClientRef is not formatted correctly!");
        prefix.a(value, index);
        revision.l(index);
        if(q(revision.o())!=7)
        throw new ru( 0x251, "ClientRef is not formatted correctly! Version and Revision should be 6 characters long");
        cwf.h(packed, prefix, 7);
        cwf.h(packed, revision);
        return this.n(clientRef, packed.u(), 14, 1);
      }
    }

    public int
    i(
      int value)
    {
      return G.M(value);
    }

    public int
    d(
      int value)
    {
      return G.cc(value);
    }

    public int
    g(
      string value)
    {
      return G.B(value);
    }

    public int
    L(
      string value)
    {
      return G.E(value);
    }

    public int
    Y(
      string value)
    {
      return G.Y(value);
    }

    public int
    p(
      string value)
    {
      return G.u(value);
    }

    public int
    C(
      string value)
    {
      return G.T(value);
    }

    public int
    k(
      string value)
    {
      return G.o(value);
    }

    public int
    n(
      string value)
    {
      return G.p(value);
    }

    public int
    u(
      string value)
    {
      return G.i(value);
    }

    public int
    s(
      string value)
    {
      return G.x(value);
    }

    public int
    h(
      string value)
    {
      return this.n(Q, value, 6, 4);
    }

    /// <summary>
    /// Stores a surcharge with an explicit sign. When A finds neither "+" nor "-", "+" is placed
    /// before the value, so "12.50" is stored as "+12.50". When a sign is present, the value is
    /// kept as given and qm(1) is applied to amount before cwf.Y checks it. A failed check throws,
    /// and clientRef-style clearing applies when q is 0.
    /// </summary>
    public int
    x(
      string value)
    {
      int length = q(value);
      if(length==0)
      {
        surchargeAmount.N();
        return 0;
      }
      else
      {
        BitPad amount = new BitPad();
        BitPad signedAmount = new BitPad();
        amount.k(value);
        bool hasSign = amount.A("+")||amount.A("-");
        if(!hasSign)
        {
          signedAmount.L("+", 1);
          signedAmount.p(amount.o());
        }
        else
        {
          signedAmount.k(amount.o());
          amount.qm(1);
        }
        if(cwf.Y(amount.o()))
        return this.n(surchargeAmount, signedAmount.o(), 9, 0);
        else
        throw new ru( 0x251, "SurchargeAmount must be formatted as a numeric dollar amount, including the decimal point.");
      }
    }

    public int
    F(
      string value)
    {
      // The 16 passed here matches the 16-wide zero fill that iF and iW write in place of this
      // value for the "D" Eb and "5" ez case.
      return M(dgD, value, 16);
    }

    public int
    E(
      string value)
    {
      // The 20 passed here matches the widest 'F' padding that iF and iW use when they write this
      // value.
      return M(dbe, value, 20);
    }

    public int
    R(
      int value)
    {
      // Only 0, 1 and 2 pass. Sf treats 1 and 2 as the two EBT cases that need PIN, KSN or voucher
      // data.
      if(value<0||!(value<3))
      throw new ru( 0x251, "Invalid EBTPaymentType specified.");
      ebtPaymentType = value;
      return 0;
    }

    public int
    Z(
      string value)
    {
      return ebtVoucherCode.k(value);
    }

    public int
    iM(
      string value)
    {
      return M(ebtVoucherNumber, value, 15);
    }

    public int
    ii(
      string value)
    {
      return y.k(value);
    }

    public int
    id(
      string value)
    {
      return dbb.k(value);
    }

    public int
    ig(
      string value)
    {
      return G.h(value);
    }

    public int
    it(
      int value)
    {
      // Only 0 and 1 pass. iF and iW write the value as one digit, and only for card type 3.
      if(value<0||value>1)
      throw new ru( 0x251, "GiftCardIndicator must be either 1 or 0.");
      giftCardIndicator = value;
      return 0;
    }

    public int
    iq(
      string value)
    {
      return G.cV(value);
    }

    public int
    ia(
      string value)
    {
      return M(mitTransactionId, value, 15);
    }

    public int
    ib(
      bool value)
    {
      return G.cY(value);
    }

    public int
    iL(
      bool value)
    {
      // Enabling does not restore optionLevel. A later iY call is needed to move it off 2.
      optionEnabled = value;
      if(!optionEnabled)
      optionLevel = 2;
      return 0;
    }

    public int
    iY(
      int value)
    {
      // Any level other than 2 leaves optionEnabled unchanged, so it stays false after an earlier
      // disable.
      optionLevel = value;
      if(optionLevel==2)
      optionEnabled = false;
      return 0;
    }

    public int
    ip(
      string value)
    {
      return this.n(customerAddress, value, 5, 2);
    }

    public int
    iC(
      string value)
    {
      // The explicit q check rejects long input with its own message before n receives the same
      // limit of 9.
      if(q(value)>9)
      throw new ru( 0x251, "CustomerZipCode has a maximum length of 9 digits.");
      return this.n(customerZipCode, value, 9, 0);
    }

    public int
    ik(
      string value)
    {
      return G.A(value);
    }

    public int
    iO(
      string value)
    {
      return day.k(value);
    }

    public int
    @in(
      string value)
    {
      return G.s(value);
    }

    public void
    iv(
      int value)
    {
      dba = value;
    }

    public int
    iu(
      int value)
    {
      return G.cN(value);
    }

    public int
    @is(
      string value)
    {
      return G.dam.k(value);
    }

    public void
    ih(
      Wby value)
    {
      G.cT(value);
    }

    public override void
    z()
    {
      // Base state is reset first, then G, then the fields local to this class. Each local default
      // here, such as level 1 and iv(9), is what Sf, ix and iF see when a caller sets nothing.
      base.z();
      G.SE();
      this.n("V4D001");
      ebtVoucherCode.N();
      ebtVoucherNumber.N();
      ebtPaymentType = 0;
      surchargeAmount.N();
      optionEnabled = true;
      optionLevel = 1;
      giftCardIndicator = 0;
      mitTransactionId.N();
      customerAddress.N();
      customerZipCode.N();
      dax = false;
      day.k("1");
      r.k("0");
      daz.N();
      this.iv(9);
      y.N();
      dbb.N();
      A.N();
      W.N();
      dbc.h();
      I.k("0");
      dbd = false;
      Q.N();
      dgD.N();
      dbe.N();
    }

    /// <summary>
    /// Dispatches by property name. When e() is true the current value is returned as text.
    /// Otherwise the matching setter receives property.x(), F(), q() or g() and "" is returned.
    /// Names not handled here fall through to base.j. For example, reading "IsPrepaidCard" gives
    /// "True" or "False" from dax.
    /// </summary>
    protected internal override string
    j(FunctionArguments property)
    {
      if(property.E("ACI"))
      {
        if(property.e())
        return eC();
        else
        {
          this.ii(property.x());
          return "";
        }
      }
      else if(property.E("ECI"))
      {
        if(property.e())
        return eP();
        else
        {
          id(property.x());
          return "";
        }
      }
      else if(property.E("AuthorizationIndicator"))
      {
        if(property.e())
        return ek();
        else
        {
          ig(property.F());
          return "";
        }
      }
      else if(property.E("GiftCardIndicator"))
      {
        if(property.e())
        return el().ToString()??"";
        else
        {
          this.it(property.q());
          return "";
        }
      }
      else if(property.E("MITIndicator"))
      {
        if(property.e())
        return eb();
        else
        {
          this.iq(property.F());
          return "";
        }
      }
      else if(property.E("MITTransactionId"))
      {
        if(property.e())
        return eH();
        else
        {
          this.ia(property.F());
          return "";
        }
      }
      else if(property.E("DebitItemNumber"))
      {
        if(property.e())
        return this.F().ToString()??"";
        else
        {
          d(property.q());
          return "";
        }
      }
      else if(property.E("IsPrepaidCard"))
      {
        if(property.e())
        return dax?"True":"False";
        else
        {
          dax = property.g();
          return "";
        }
      }
      else if(property.E("TerminalCapabilities"))
      {
        if(property.e())
        return ew();
        else
        {
          ik(property.x());
          return "";
        }
      }
      else if(property.E("TerminalPinCapability"))
      {
        if(property.e())
        return em();
        else
        {
          this.iO(property.F());
          return "";
        }
      }
      else if(property.E("TerminalCategoryCode"))
      {
        if(property.e())
        return er();
        else
        {
          this.@in(property.F());
          return "";
        }
      }
      else if(property.E("TerminalCardCapability"))
      {
        // Writing this property goes through iv, so it sets dba with no range check.
        if(property.e())
        return et().ToString()??"";
        else
        {
          this.iv(property.q());
          return "";
        }
      }
      else if(property.E("POSConditionCode"))
      {
        if(property.e())
        return daz.o();
        else
        {
          daz.k(property.F());
          return "";
        }
      }
      else if(property.E("UseEncryptionChannel"))
      {
        if(property.e())
        return ea()?"True":"False";
        else
        {
          this.ib(property.g());
          return "";
        }
      }
      else
      return base.j(property);
    }

    /// <summary>
    /// Writes the header shared by iF and iW. Format is 3 for I "2" or "4", 2 for I "5" or "6", and
    /// 1 otherwise. dbd is then recomputed, and Sf runs before buffer.h(), so a validation failure
    /// throws before the buffer is touched. After that come mode characters, capability digits,
    /// card data, names, and the batch, transaction and revision numbers.
    /// </summary>
    public virtual int
    ix(
      FieldList buffer)
    {
      int result = 0;
      BitPad text = new BitPad();
      int format = 1;
      if(this.F(I.o(), "2")==0||this.F(I.o(), "4")==0)
      {
        format = 3;
      }
      else if(this.F(I.o(), "5")==0||this.F(I.o(), "6")==0)
      {
        format = 2;
      }

      // Set only for ez "1", "4" or "2" with a non-empty MIT transaction id and an eb() other than
      // "C". iF and iW then send eH() instead of G.EU().
      dbd = (this.F(ez(), "1")==0||this.F(ez(), "4")==0||this.F(ez(), "2")==0)&&mitTransactionId.J()>0&&eb()!="C";
      Sf();
      buffer.h();
      cwf.i(buffer, (byte)2);
      cwf.u(buffer, "*");
      cwf.u(buffer, format, 1);
      cwf.u(buffer, base.u());
      cwf.u(buffer, ".");
      cwf.u(buffer, ((Za)this).w());
      if(q(base.F())>0)
      {
        cwf.i(buffer, (byte)35);
        cwf.u(buffer, base.F());
      }

      cwf.i(buffer, (byte)28);
      cwf.u(buffer, Nx());
      cwf.u(buffer, I.o());
      cwf.u(buffer, ez());
      cwf.i(buffer, (byte)31);
      ij(text);
      cwf.u(buffer, text.o());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, em());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, er());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, et(), 1);
      cwf.i(buffer, (byte)31);
      // When no POSConditionCode was set, NF derives one from G.J() and G.EI().
      cwf.u(buffer, q(ey())>0?ey():NF());
      cwf.i(buffer, (byte)28);
      // The Sf messages tie n() to manually entered card data. This branch writes czy.C(), then
      // the month-first expiry. For format 1, when neither NC nor format 2 or 3 applies, Ng() and
      // the CVV data come first.
      if(G.czy.n())
      {
        cwf.u(buffer, G.czy.C());
        if(NC())
        {
          cwf.i(buffer, (byte)28);
          // For NC payments the expiry follows the separator only when czy.Y() is above 0.
          if(G.czy.Y()>0)
          {
            this.L(text, false);
            cwf.u(buffer, text.o());
          }
        }
        else if(format==3||format==2)
        {
          cwf.i(buffer, (byte)28);
          this.L(text, false);
          cwf.u(buffer, text.o());
        }
        else
        {
          cwf.i(buffer, (byte)31);
          cwf.u(buffer, Ng());
          cwf.i(buffer, (byte)31);
          // The CVV data is passed with 4 only when it is non-empty and czy.d() is 1, with ' ' as
          // the fill, and with 0 otherwise.
          cwf.m(buffer, G.czy.i(), q(G.czy.i())>0&&G.czy.d()==1?4:0, ' ', 1);
          cwf.i(buffer, (byte)28);
          this.L(text, false);
          cwf.u(buffer, text.o());
        }
      }
      else
      {
        bool useCardNumber = true;
        // Formats 2 and 3 always use czy.C() with a year-first expiry. For format 1, unless Eb is
        // "D" and ez is "5", that form is kept only for Eb "C" with ez "5". Every other case
        // writes czy.p() instead.
        if(format!=3&&format!=2&&(this.F(G.Eb(), "D")!=0||this.F(ez(), "5")!=0))
        {
          useCardNumber = this.F(G.Eb(), "C")==0&&this.F(ez(), "5")==0;
        }

        if(useCardNumber)
        {
          cwf.u(buffer, G.czy.C());
          cwf.u(buffer, "=");
          this.L(text, true);
          cwf.u(buffer, text.o());
        }
        else
        {
          cwf.u(buffer, G.czy.p());
        }
      }

      cwf.i(buffer, (byte)28);
      cwf.u(buffer, w());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, g());
      cwf.i(buffer, (byte)28);
      // The "4" and "8" ez values write zeros for batch, transaction and revision, matching the
      // zero values that Sf requires for them. Widths are 1, 3 and 1.
      if(this.F(ez(), "4")==0||this.F(ez(), "8")==0)
      cwf.u(buffer, 0, 1);
      else
      cwf.u(buffer, o(), 1);
      if(this.F(ez(), "4")==0||this.F(ez(), "8")==0)
      cwf.u(buffer, 0, 3);
      else
      cwf.u(buffer, this.J(), 3);
      if(this.F(ez(), "4")==0||this.F(ez(), "8")==0)
      cwf.u(buffer, 0, 1);
      else
      cwf.u(buffer, No(), 1);
      // The F() digits are added only when the card data is not keyed and the payment is neither
      // Nq nor NC, and never when F() is -1.
      if(!G.czy.n()&&!Nq()&&!NC())
      {
        if(this.F(ez(), "4")==0||this.F(ez(), "8")==0)
        cwf.u(buffer, 0, 3);
        else
        {
          if(!(this.F()== -1))
          cwf.u(buffer, this.F(), 3);
        }
      }

      cwf.i(buffer, (byte)28);
      return result;
    }

    /// <summary>
    /// Builds the layout marked "6". When G.J() is 2, which Sf ties to Direct Marketing, ResolveAci
    /// and NJ run before ix so that G holds the derived values. cardType comes from iE and selects
    /// which card-specific items appear later.
    /// </summary>
    public int
    iF(
      FieldList buffer)
    {
      int result = 0;
      int cardType = this.iE(G.czy);
      if(G.J()==2)
      {
        ResolveAci();
        NJ();
      }

      ix(buffer);
      cwf.u(buffer, "6");
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, this.C());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, G.EX());
      cwf.i(buffer, (byte)28);
      // The zip code and then the address are written only for keyed card data when ez is neither
      // "2" nor "3" and Nk is false. Every other case writes a single byte 28 in their place.
      if(!(this.F(ez(), "2")!=0&&this.F(ez(), "3")!=0&&!Nk())||!G.czy.n())
      {
        cwf.i(buffer, (byte)28);
      }
      else
      {
        cwf.u(buffer, es());
        cwf.i(buffer, (byte)28);
        cwf.u(buffer, eD());
      }

      cwf.i(buffer, (byte)28);
      cwf.u(buffer, this.s());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, k());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, G.ED());
      cwf.i(buffer, (byte)28);
      // Nk cases send an empty value. Otherwise dbd chooses the MIT transaction id over G.EU().
      cwf.u(buffer, Nk()?"":dbd?eH():G.EU());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      // PIN data goes out only for Nq or NC payments. Eb "D" with ez "5" writes a 16-wide '0'
      // fill. A voucher payment with Eb "F", a voucher code and a voucher number writes nothing
      // here. Other cases write dgD.
      if(Nq()||NC())
      {
        if(this.F(G.Eb(), "D")==0&&this.F(ez(), "5")==0)
        {
          cwf.m(buffer, "", 16, '0', 2);
        }
        else if(!(this.F(G.Eb(), "F")==0&&ebtVoucherCode.J()>0)||!(ebtVoucherNumber.J()>0))
        {
          cwf.u(buffer, dgD.o());
        }
      }

      cwf.i(buffer, (byte)31);
      cwf.u(buffer, G.Eb());
      cwf.i(buffer, (byte)31);
      // Unlike iW, which always writes Q, this layout leaves Q out for ez "M".
      cwf.u(buffer, this.F(ez(), "M")==0?"":Q.o());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eJ());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, ebtVoucherNumber.o());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, this.F(G.Eb(), "F")==0?eg():G.EM());
      cwf.i(buffer, (byte)31);
      if(Nq()||NC())
      {
        if(this.F(G.Eb(), "D")==0&&this.F(ez(), "5")==0)
        {
          cwf.m(buffer, "", 20, 'F', 2);
        }
        else if(!(this.F(G.Eb(), "F")==0&&ebtVoucherCode.J()>0)||!(ebtVoucherNumber.J()>0))
        {
          // KSN padding depends on dbe.J(). A value of 12 or less is padded with 'F' to 12, and a
          // larger one is padded to 20.
          cwf.m(buffer, dbe.o(), dbe.J()>12?20:12, 'F', 2);
        }
      }

      cwf.i(buffer, (byte)31);
      // eI() is added as one digit only for I "0" with ez "1" on a non-NC payment.
      if(this.F(I.o(), "0")==0&&this.F(ez(), "1")==0&&!NC())
      cwf.u(buffer, eI(), 1);
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eo());
      if(cardType==1||cardType==7)
      {
        cwf.u(buffer, ee());
      }

      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      // For card types 2 and 8 the AuthorizationIndicator is written under the same ez condition
      // under which Sf requires it to be present.
      if(cardType==2||cardType==8)
      {
        if(!(this.F(ez(), "1")!=0&&this.F(ez(), "4")!=0)||this.F(ez(), "3")==0)
        {
          cwf.u(buffer, ek());
        }
      }

      cwf.i(buffer, (byte)31);
      if(cardType==3)
      {
        cwf.u(buffer, el(), 1);
      }

      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eb());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, x());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, W.o());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, A.o());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, this.u());
      cwf.i(buffer, (byte)3);
      cwf.J(buffer);
      return result;
    }

    /// <summary>
    /// Builds the layout marked "2". It shares the ix header and the PIN, KSN, voucher and
    /// card-type items with iF. Differences are that G.Ev() is skipped for ez "2", "B" and "V", Q
    /// is always sent, and the message ends with the zip code. That zip code is written only for
    /// keyed data when ez is neither "2" nor "3" and Nk is false.
    /// </summary>
    public int
    iW(
      FieldList buffer)
    {
      int result = 0;
      int cardType = this.iE(G.czy);
      ix(buffer);
      cwf.u(buffer, "2");
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, G.El());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, G.Ea());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, this.s());
      cwf.i(buffer, (byte)28);
      if(this.F(ez(), "2")!=0&&this.F(ez(), "B")!=0&&this.F(ez(), "V")!=0)
      cwf.u(buffer, G.Ev());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, Nk()?"":dbd?eH():G.EU());
      cwf.i(buffer, (byte)28);
      cwf.u(buffer, this.C());
      cwf.i(buffer, (byte)28);
      if(Nq()||NC())
      {
        if(this.F(G.Eb(), "D")==0&&this.F(ez(), "5")==0)
        {
          cwf.m(buffer, "", 16, '0', 2);
        }
        else if(!(this.F(G.Eb(), "F")==0&&ebtVoucherCode.J()>0)||!(ebtVoucherNumber.J()>0))
        {
          cwf.u(buffer, dgD.o());
        }
      }

      cwf.i(buffer, (byte)31);
      cwf.u(buffer, G.Eb());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, Q.o());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eJ());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, ebtVoucherNumber.o());
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, this.F(G.Eb(), "F")==0?eg():G.EM());
      cwf.i(buffer, (byte)31);
      if(Nq()||NC())
      {
        if(this.F(G.Eb(), "D")==0&&this.F(ez(), "5")==0)
        {
          cwf.m(buffer, "", 20, 'F', 2);
        }
        else if(!(this.F(G.Eb(), "F")==0&&ebtVoucherCode.J()>0)||!(ebtVoucherNumber.J()>0))
        {
          cwf.m(buffer, dbe.o(), dbe.J()>12?20:12, 'F', 2);
        }
      }

      cwf.i(buffer, (byte)31);
      if(this.F(I.o(), "0")==0&&this.F(ez(), "1")==0&&!NC())
      cwf.u(buffer, eI(), 1);
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eo());
      if(cardType==1||cardType==7)
      {
        cwf.u(buffer, ee());
      }

      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      if(cardType==2||cardType==8)
      {
        if(!(this.F(ez(), "1")!=0&&this.F(ez(), "4")!=0)||this.F(ez(), "3")==0)
        {
          cwf.u(buffer, ek());
        }
      }

      cwf.i(buffer, (byte)31);
      if(cardType==3)
      {
        cwf.u(buffer, el(), 1);
      }

      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.i(buffer, (byte)31);
      cwf.u(buffer, eb());
      cwf.i(buffer, (byte)28);
      cwf.i(buffer, (byte)28);
      if(this.F(ez(), "2")!=0&&this.F(ez(), "3")!=0&&!Nk())
      {
        cwf.u(buffer, G.czy.n()?es():"");
      }

      cwf.i(buffer, (byte)3);
      cwf.J(buffer);
      return result;
    }

    /// <summary>
    /// Checks run in a fixed order, and each one throws code 0x251 with its own message. They cover
    /// the AuthorizationIndicator for card types 2 and 8, zero numbers for "4" and "8", PIN and KSN
    /// or voucher data for EBT types 1 and 2, keyed data for G.J() 2, and CVV data when czy.d() is
    /// 1. base.Sf runs last.
    /// </summary>
    public override int
    Sf()
    {
      int cardType = this.iE(G.czy);
      if((cardType==2||cardType==8)&&q(G.EO())==0)
      {
        if(!(this.F(ez(), "4")!=0&&this.F(ez(), "1")!=0)||this.F(ez(), "3")==0)
        throw new ru( 0x251, "Missing mandatory AuthorizationIndicator field.");
      }

      if((this.F(ez(), "4")==0||this.F(ez(), "8")==0)&&o()!=0)
      throw new ru( 0x251, "AuthOnly and AuthOnly Void transactions must specify a BatchNumber of 0.");
      if((this.F(ez(), "4")==0||this.F(ez(), "8")==0)&&this.J()!=0)
      throw new ru( 0x251, "AuthOnly and AuthOnly Void transactions must specify a TransactionNumber of 0.");
      if((this.F(ez(), "4")==0||this.F(ez(), "8")==0)&&No()!=0)
      throw new ru( 0x251, "AuthOnly and AuthOnly Void transactions must specify a RevisionNumber of 0.");
      if(this.F(ez(), "4")!=0&&this.F(ez(), "8")!=0&&this.J()==0)
      throw new ru( 0x251, "TransactionNumber must be greater than 0.");
      if(ev()==2&&(dgD.J()==0||dbe.J()==0))
      throw new ru( 0x251, "Cash Benefit transactions require that both DebitPIN and DebitKSN be specified.");
      if(ev()==1)
      {
        if((dgD.J()==0||dbe.J()==0)&&(ebtVoucherCode.J()==0||ebtVoucherNumber.J()==0))
        throw new ru( 0x251, "Food Stamp transaction require that either a DebitPIN and DebitKSN or EBTVoucherCode and EBTVoucherNumber be specified.");
        // Here both dgD and dbe must be empty for the check to fail, so a balance inquiry with
        // only one of them set passes this test. It has already passed the earlier either-pair
        // check.
        if(this.F(ez(), "B")==0&&(dgD.J()==0&&dbe.J()==0))
        throw new ru( 0x251, "Food Stamp BalanceInquiry transactions require a DebitPIN and DebitKSN be specified.");
        if(ebtVoucherCode.J()>0&&ebtVoucherNumber.J()>0&&!G.czy.n())
        throw new ru( 0x251, "Food Stamp Voucher transactions require manually entered (keyed) card data.");
      }

      if(G.J()==2)
      {
        if(!G.czy.n())
        throw new ru( 0x251, "Direct Marketing transactions must specify manually entered card data.");
      }

      if(G.czy.n()&&G.czy.d()==1&&q(G.czy.i())==0)
      throw new ru( 0x251, "You must specify a value for CVVData when CVVPresence is cvpProvided (1).");
      return base.Sf();
    }

    /// <summary>
    /// Resolved in order of precedence. An explicit ACI wins, then G.EI() 2 gives "R", then any
    /// customer address or zip gives "Y", and otherwise "" is passed to G.cM.
    /// </summary>
    private int
    ResolveAci()
    {
      if(q(eC())>0)
      return G.cM(eC());
      else if(G.EI()==2)
      return G.cM("R");
      else if(q(eD())>0||q(es())>0)
      return G.cM("Y");
      else
      return G.cM("");
    }

    /// <summary>
    /// An explicit ECI wins. Next, G.EI() values 1, 2 and 3 map to the same digit, while 0 and any
    /// other value fall through. Both A and W being non-empty then give "5". After that the card
    /// type decides. Types 1, 4 and 3 give "7" when ea() is true and "8" otherwise, types 5, 6 and
    /// 2 give "6", and anything else gives "7".
    /// </summary>
    protected internal int
    NJ()
    {
      if(q(eP())>0)
      return G.cj(eP());
      else
      {
        switch(G.EI())
        {
          case 1:
          {
            return G.cj("1");
          }
          case 2:
          {
            return G.cj("2");
          }
          case 3:
          {
            return G.cj("3");
          }
          case 0:
          {
            break;
          }
        }

        if(A.J()>0&&W.J()>0)
        {
          return G.cj("5");
        }
        else
        {
          switch(iE(G.czy))
          {
            case 1:
            case 4:
            case 3:
            {
              {
                if(ea())
                return G.cj("7");
                else
                return G.cj("8");
              }
            }
            case 5:
            case 6:
            case 2:
            {
              {
                return G.cj("6");
              }
            }
            default:
            {
              {
                return G.cj("7");
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Only G.J() 2 uses G.EI(). There, 2 and 3 give "04", 1 gives "08", 0 gives "59", and any
    /// other value gives "". Every other mode gives "00".
    /// </summary>
    protected internal string
    NF()
    {
      int mode = G.J();
      switch(mode)
      {
        case 2:
        {
          switch(G.EI())
          {
            case 2:
            {
              return "04";
            }
            case 3:
            {
              return "04";
            }
            case 1:
            {
              return "08";
            }
            case 0:
            {
              return "59";
            }
            default:
            {
              return "";
            }
          }
        }
      }

      return "00";
    }

    /// <summary>
    /// Keyed data gives "@". Otherwise a czy.g() of 5 or 6 gives "E", and everything else gives
    /// "A". ix writes this value first after the group separator.
    /// </summary>
    protected internal string
    Nx()
    {
      if(G.czy.n())
      {
        return "@";
      }
      else
      {
        if(G.czy.g()==5||G.czy.g()==6)
        {
          return "E";
        }
        else
        {
          return "A";
        }
      }
    }

    /// <summary>
    /// NC is checked before Nq and dax. An EBT payment therefore maps to "F" for type 1 and "B"
    /// otherwise, even when dax is also set.
    /// </summary>
    protected internal string
    Nv()
    {
      if(NC())
      {
        if(ebtPaymentType==1)
        return "F";
        else
        return "B";
      }
      else if(Nq())
      return "D";
      else if(dax)
      return "P";
      else
      return "C";
    }

    /// <summary>
    /// Maps czy.d() 1 to "1", 2 to "2" and 3 to "9". Zero and any other value give "0".
    /// </summary>
    protected internal string
    Ng()
    {
      switch(G.czy.d())
      {
        case 1:
        {
          return "1";
        }
        case 2:
        {
          return "2";
        }
        case 3:
        {
          return "9";
        }
        case 0:
        {
          break;
        }
      }

      return "0";
    }

    /// <summary>
    /// Produces four hex characters for TerminalCapabilities. An empty value or "0;0;0;0" is
    /// replaced through ik with "6;0;0;0" in G.J() mode 2 and "3;0;0;0" otherwise, so the stored
    /// value changes too. Any other value must split on ';' into four values from 0 to 15. For
    /// example, "12;0;1;15" yields C, 0, 1 and F.
    /// </summary>
    protected internal int
    ij(
      BitPad output)
    {
      int result = 0;
      int position1 = 0;
      int position2 = 0;
      int position3 = 0;
      int position4 = 0;
      if(q(ew())==0||B(ew(), "0;0;0;0")==0)
      {
        if(G.J()==2)
        {
          position1 = 6;
          ik("6;0;0;0");
        }
        else
        {
          position1 = 3;
          ik("3;0;0;0");
        }
      }
      else
      {
        JL parts = new JL();
        parts.F(false);
        parts.T(ew(), ";");
        BitPad token = new BitPad();
        // Each of the four positions is checked as it is read, so a value with only three parts
        // fails at the fourth check. Parts after the fourth are not read.
        if(!parts.u())
        throw new ru( 0x251, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
        token.k(parts.F());
        position1 = token.C();
        if(position1<0||position1>15)
        throw new ru( 0x251, "Invalid TerminalCapabilities value for Position 1.");
        if(!parts.u())
        throw new ru( 0x251, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
        token.k(parts.F());
        position2 = token.C();
        if(position2<0||position2>15)
        throw new ru( 0x251, "Invalid TerminalCapabilities value for Position 2.");
        if(!parts.u())
        throw new ru( 0x251, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
        token.k(parts.F());
        position3 = token.C();
        if(position3<0||position3>15)
        throw new ru( 0x251, "Invalid TerminalCapabilities value for Position 3.");
        if(!parts.u())
        throw new ru( 0x251, "Invalid TerminalCapabilities value.  Four values must be specified, separated by semi-colons.");
        token.k(parts.F());
        position4 = token.C();
        if(position4<0||position4>15)
        throw new ru( 0x251, "Invalid TerminalCapabilities value for Position 4.");
      }

      output.N();
      AppendHexDigit(output, position1);
      AppendHexDigit(output, position2);
      AppendHexDigit(output, position3);
      AppendHexDigit(output, position4);
      return result;
    }

    /// <summary>
    /// Formats expiry as two-digit month and year, each zero-padded below 10. Month 3 with year 27
    /// gives "0327" when month comes first and "2703" when yearFirst is true. ix uses year-first
    /// only for the unkeyed card-number form.
    /// </summary>
    protected internal int
    L(
      BitPad output,
      bool yearFirst)
    {
      int result = 0;
      output.N();
      BitPad month = new BitPad();
      if(G.czy.L()<10)
      month.p("0");
      month.w(G.czy.L());
      BitPad year = new BitPad();
      if(G.czy.Y()<10)
      year.p("0");
      year.w(G.czy.Y());
      if(yearFirst)
      {
        output.p(year.o());
        output.p(month.o());
      }
      else
      {
        output.p(month.o());
        output.p(year.o());
      }

      return result;
    }

    /// <summary>
    /// Unkeyed data with a non-empty czy.p() is parsed through CreditCard. Otherwise CreditCard.E
    /// is applied to card.C(). Any ru thrown along the way gives type 0, so this method never
    /// passes that exception on to iF, iW, Sf or NJ.
    /// </summary>
    protected internal int
    iE(
      Wby card)
    {
      int cardType = 0;
      try
      {
        if(!card.n()&&q(card.p())>0)
        {
          CreditCard parser = new CreditCard();
          parser.s(card.p());
          parser.Z();
          cardType = parser.s();
        }
        else
        {
          cardType = CreditCard.E(card.C());
        }
      }
      catch(ru)
      {
        cardType = 0;
      }

      return cardType;
    }

    /// <summary>
    /// True only for EBT type 0 with both dbe and dgD non-empty. That is the non-EBT PIN case that
    /// the PIN, KSN and F() handling in ix, iF and iW depend on.
    /// </summary>
    protected internal bool
    Nq()
    {
      if(ebtPaymentType==0&&dbe.J()>0&&dgD.J()>0)
      return true;
      else
      return false;
    }

    /// <summary>
    /// Type 1 counts with either both PIN and KSN or both voucher fields. Type 2 counts only with
    /// both PIN and KSN. Type 0 never counts.
    /// </summary>
    protected internal bool
    NC()
    {
      if(ebtPaymentType==1&&(dbe.J()>0&&dgD.J()>0||ebtVoucherNumber.J()>0&&ebtVoucherCode.J()>0))
      return true;
      else if(ebtPaymentType==2&&(dbe.J()>0&&dgD.J()>0))
      return true;
      else
      return false;
    }

    protected internal bool
    NP()
    {
      // True when G.Ey() is positive and G.ER() is "1", "2" or "3".
      if(G.Ey()>0&&(!(this.F(G.ER(), "1")!=0&&this.F(G.ER(), "2")!=0)||this.F(G.ER(), "3")==0))
      return true;
      else
      return false;
    }

    protected internal bool
    Nk()
    {
      // True for ez "5", "6", "7" or "8". In those cases iF and iW send an empty value in place of
      // the MIT or G.EU() id and leave out the zip and address.
      if(!(this.F(ez(), "8")!=0&&this.F(ez(), "7")!=0&&this.F(ez(), "6")!=0)||this.F(ez(), "5")==0)
      {
        return true;
      }
      else
      return false;
    }

    private int
    AppendHexDigit(
      BitPad output,
      int digit)
    {
      // Values 10 to 15 become the letters A to F, and 0 to 9 are written through w. Anything
      // outside 0 to 15 writes nothing and returns 0x251. ij rejects such values before calling.
      if(digit==10)
      return output.p("A");
      else if(digit==11)
      return output.p("B");
      else if(digit==12)
      return output.p("C");
      else if(digit==13)
      return output.p("D");
      else if(digit==14)
      return output.p("E");
      else if(digit==15)
      return output.p("F");
      else if(digit>=0&&digit<10)
      return output.w(digit);
      else
      return 0x251;
    }
  }
}
