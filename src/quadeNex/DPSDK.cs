/*
 * Transaction objects for a card-payment host protocol, each tied to an optional owner object
 * passed in as wrapper. Errors and raw inbound and outbound packets go to that owner when it has
 * the expected type and are dropped otherwise. Each constructor resets defaults through Fj and
 * swallows any Nl thrown by it. The stored-value and batch classes build a seK request: the header
 * from Qr, then fixed segments split by byte 28, then Xi and a send call. They also parse tagged
 * response fields in Lj. Snapshot objects copy the current response values at the moment they are
 * requested.
 */
namespace quadeNex
{

using System;

/// <summary>
/// Holds an sAs in K and forwards almost every getter and setter to it, so the values live in K
/// rather than in this object.
/// </summary>
internal sealed class sAM : Te
{
  /// <summary>
  /// The cast leaves owner null for any wrapper that is not an sVJ, and a() then drops errors. The
  /// call to o() sits inside a catch for Nl, so a failure while reading K still leaves a
  /// constructed object.
  /// </summary>
  public sAM(object wrapper, object context) : base(context)
  {
    if (wrapper is sVJ)
    {
      owner = (sVJ) wrapper;
    }
    try
    {
      o();
    }
    catch (Nl)
    {
    }
  }

  private sVJ owner;

  /// <summary>
  /// K is created at declaration, so it exists before the constructor body calls o().
  /// </summary>
  internal sAs K = new sAs();

  /// <summary>
  /// Fills a new Nq through K.IK and returns its string form; because the buffer is fresh on each
  /// call, repeated calls do not build on each other.
  /// </summary>
  public string m()
  {
    Nq buffer = new Nq();
    this.K.IK(buffer);
    return buffer.H();
  }

  /// <summary>
  /// Errors reach the user only when an sVJ owner was supplied.
  /// </summary>
  public override void a(int code, string message)
  {
    if (this.owner != null)
    {
      this.owner.FireError(code, message);
    }
    return;
  }

  public int o()
  {
    return this.K.bk();
  }
  public int i(string value)
  {
    return this.K.Id(value);
  }
  public int U()
  {
    return this.K.k();
  }
  public string l()
  {
    return this.K.g();
  }
  public string y()
  {
    return this.K.l();
  }
  public int s()
  {
    return this.K.i();
  }
  public int t()
  {
    return this.K.t();
  }
  public string Q()
  {
    return this.K.U();
  }
  public string H()
  {
    return this.K.c();
  }
  public string c()
  {
    return this.K.f();
  }
  public int R()
  {
    return this.K.J();
  }
  public int V()
  {
    return this.K.E();
  }
  public string w()
  {
    return this.K.o();
  }
  public int x()
  {
    return this.K.z();
  }
  public string i()
  {
    return this.K.YW();
  }
  public string p()
  {
    return this.K.YY();
  }
  public string Gm()
  {
    return this.K.Yb();
  }
  public string Go()
  {
    return this.K.YM();
  }
  public string GU()
  {
    return this.K.YS();
  }
  public string Gl()
  {
    return this.K.Yv();
  }
  public int Gy()
  {
    return this.K.Ya();
  }
  public int Gs()
  {
    return this.K.YP();
  }
  public string Gt()
  {
    return this.K.Yi();
  }

  public int x(int value)
  {
    return this.K.VE(value);
  }
  public int H(string value)
  {
    return this.K.p(value);
  }
  public int o(string value)
  {
    return this.K.z(value);
  }
  public int U(string value)
  {
    return this.K.VS(value);
  }
  public int y(int value)
  {
    return this.K.Vd(value);
  }
  public int d(int value)
  {
    return this.K.VK(value);
  }
  public int k(int value)
  {
    return this.K.Vq(value);
  }
  public int B(string value)
  {
    return this.K.VO(value);
  }
  public int t(string value)
  {
    return this.K.VC(value);
  }
  public int f(int value)
  {
    return this.K.Vj(value);
  }
  public int E(string value)
  {
    return this.K.VI(value);
  }
  public int s(string value)
  {
    return this.K.Va(value);
  }
  public int J(string value)
  {
    return this.K.VN(value);
  }
  public int n(string value)
  {
    return this.K.VF(value);
  }
  public int w(string value)
  {
    return this.K.VX(value);
  }
  /// <summary>
  /// Passes value to K.VR. When value is 6 it also sets o("9"), and in every case it sets s("00").
  /// The results of these calls are discarded and 0 is returned.
  /// </summary>
  public int m(int value)
  {
    int result = 0;
    this.K.VR(value);
    if (value == 6)
    {
      this.o("9");
    }
    this.s("00");
    return result;
  }
  public int z(string value)
  {
    return this.K.VB(value);
  }
  public int xi(string value)
  {
    return this.K.VW(value);
  }
  public int xx(int value)
  {
    return this.K.Vt(value);
  }
  public int xH(int value)
  {
    return this.K.Vm(value);
  }
  public int xC(string value)
  {
    return this.K.g(value);
  }
  public sAG GQ()
  {
    return this.K.bP();
  }
  public sAC GH()
  {
    return this.K.bh();
  }

  public void xo(sAG value)
  {
    this.K.IW(value);
    return;
  }

  public void xq(sAC value)
  {
    this.K.IS(value);
    return;
  }

  /// <summary>
  /// Property lookup by name: a branch is taken when prop.s(name) is false. When prop.m() is true
  /// the current value is returned as a string. Otherwise the value from prop is written into K and
  /// the empty string is returned.
  /// </summary>
  protected internal override string P(Nb prop)
  {
    if (!prop.s("Healthcare"))
    {
      if (prop.m())
      {
        // Healthcare is a boolean rendered as "True" or "False"; on write it comes from prop.i()
        // instead of the string prop.p().
        if (this.K.Q())
        {
          return "True";
        }
        return "False";
      }
      this.K.VV(prop.i());
      return "";
    }
    if (!prop.s("MedicalItemsTotal"))
    {
      if (prop.m())
      {
        return this.K.Yh();
      }
      this.K.B(prop.p());
      return "";
    }
    if (!prop.s("PrescriptionItems"))
    {
      if (prop.m())
      {
        return this.K.Yk();
      }
      this.K.d(prop.p());
      return "";
    }
    if (!prop.s("VisionItems"))
    {
      if (prop.m())
      {
        return this.K.Yl();
      }
      this.K.R(prop.p());
      return "";
    }
    if (!prop.s("ClinicItems"))
    {
      if (prop.m())
      {
        return this.K.Yg();
      }
      this.K.t(prop.p());
      return "";
    }
    if (!prop.s("DentalItems"))
    {
      if (prop.m())
      {
        return this.K.YN();
      }
      this.K.E(prop.p());
      return "";
    }
    if (!prop.s("CardLevelResult"))
    {
      if (prop.m())
      {
        return this.K.YU();
      }
      this.K.H(prop.p());
      return "";
    }
    if (!prop.s("CAVVCode"))
    {
      if (prop.m())
      {
        return this.K.Yt();
      }
      this.K.l(prop.p());
      return "";
    }
    if (!prop.s("CustomerDefinedData"))
    {
      if (prop.m())
      {
        return this.K.YD();
      }
      this.K.m(prop.p());
      return "";
    }
    if (!prop.s("DeviceID"))
    {
      if (prop.m())
      {
        return this.K.Yf();
      }
      this.K.VY(prop.p());
      return "";
    }
    if (!prop.s("HardwareSerialNum"))
    {
      if (prop.m())
      {
        return this.K.YQ();
      }
      this.K.Vz(prop.p());
      return "";
    }
    if (!prop.s("SoftwareId"))
    {
      if (prop.m())
      {
        return this.K.Yz();
      }
      this.K.IC(prop.p());
      return "";
    }
    if (!prop.s("VendorId"))
    {
      if (prop.m())
      {
        return this.K.bW();
      }
      this.K.IV(prop.p());
      return "";
    }
    // Names not handled here are resolved by the base class.
    return base.P(prop);
  }

}

/// <summary>
/// Card-not-present transaction with extra validation; a flag in base.s switches it to the
/// pinless-debit rules.
/// </summary>
internal sealed class sAJ : zU
{
  public sAJ(object wrapper, object context) : base(wrapper, context)
  {
    try
    {
      this.Fj();
    }
    catch (Nl)
    {
    }
    // owner is assigned after Fj, so errors reported through a() during that reset are not
    // forwarded.
    if (wrapper is sVV)
    {
      owner = (sVV) wrapper;
    }
  }

  private sVV owner;

  public override void a(int code, string message)
  {
    if (this.owner != null)
    {
      this.owner.FireError(code, message);
    }
    return;
  }

  public override void LG(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketIn(data);
    }
    return;
  }
  public override void LL(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketOut(data);
    }
    return;
  }

  /// <summary>
  /// When true, Lr no longer requires a card number but requires the card's cbf.g() value, as the
  /// pinless-debit checks show.
  /// </summary>
  public bool R()
  {
    return base.s;
  }

  public int A(bool value)
  {
    base.s = value;
    return 0;
  }

  /// <summary>
  /// Industry types 0 and 3 are rejected with 593. For example, LD(1), called from Fj, passes to
  /// the base.
  /// </summary>
  public override int LD(int industryType)
  {
    switch (industryType)
    {
      case 0:
      case 3:
        throw new Nl(593, "You cannot send restaurant or retail transactions as card not present.");
      default:
        int result = base.LD(industryType);
        return result;
    }
  }

  /// <summary>
  /// Sets industry type 1 after the base reset, so the object starts in a type this class's LD
  /// accepts.
  /// </summary>
  public override void Fj()
  {
    base.Fj();
    this.LD(1);
    return;
  }

  public sAC c()
  {
    return this.cbg;
  }

  public void s(sAC value)
  {
    this.cbg = value;
    return;
  }

  /// <summary>
  /// Snapshot of the current response values plus the H() strings of jj, jW, jS and jo. Values are
  /// read at call time, so later transactions do not change an sAV already returned.
  /// </summary>
  public sAV n()
  {
    sAV details = new sAV();
    details.s(this.YY());
    details.uk(this.Yc());
    details.p(this.Yt());
    details.g(this.Yo());
    details.k(this.Yq());
    details.uW(this.YR());
    details.n(this.Yl());
    details.J(this.Yd());
    details.Q(this.YP());
    details.us(this.Yf());
    details.uu(this.YI());
    details.l(this.YV());
    details.d(this.YN());
    details.B(this.YS());
    details.c(this.YE());
    details.ud(this.Yu());
    details.uI(this.Ya());
    details.ua(this.jj.H());
    details.ue(this.jW.H());
    details.ul(this.jS.H());
    details.uX(this.jo.H());
    return details;
  }

  /// <summary>
  /// Checks run in order, and the first failure throws Nl (593, or 508 for an unknown void). The
  /// base validation runs only when all checks pass.
  /// </summary>
  public override int Lr()
  {
    // A zero result from ((NK)this).s marks the value as empty. The card number may be empty only
    // when the flag is set.
    if (!(base.s || ((NK)this).s(this.cbf.p()) != 0))
    {
      throw new Nl(593, "You must set the card number.");
    }
    // mf() of 4 is the void case, going by the messages, and it is the only one allowed without an
    // amount.
    if (!(((NK)this).s(this.mS()) != 0 || this.mf() == 4))
    {
      throw new Nl(593, "You must set the TransactionAmount before attempting this transaction.");
    }
    // ml() of 1 is Terminal Capture. That mode forbids mf() 2 and 4, requires a nonzero mY() and
    // requires E() to be 0.
    if (this.ml() == 1)
    {
      if (this.mf() == 2 || this.mf() == 4)
      {
        throw new Nl(593, "Void and Capture transactions are not supported in this SettlementMode.");
      }
      if (this.mY() == 0)
      {
        throw new Nl(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
      }
      if (this.E() != 0)
      {
        throw new Nl(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
      }
    }
    // An invoice number is required for every transaction of this class, whatever the flag.
    if (((NK)this).s(this.B()) == 0)
    {
      throw new Nl(593, "You must set an InvoiceNumber for e-commerce and direct-marketing transactions.");
    }
    if (this.R())
    {
      if (this.ml() == 1)
      {
        throw new Nl(593, "Only Host Capture SettlementMode is supported for Pinless Debit transactions.");
      }
      if (this.mf() != 0 && this.mf() != 3 && this.mf() != 4)
      {
        throw new Nl(593, "Only Sale, Credit, and Void transactions are supported for Pinless Debits.");
      }
      // A void is accepted only when the previous transaction type r was 0 or 3.
      if (this.mf() == 4 && this.r != 0 && this.r != 3)
      {
        throw new Nl(508, "Void type is not known.  Ensure that a Sale or Credit transaction was performed prior to calling VoidTransaction.");
      }
      if (((NK)this).s(this.cbf.g()) == 0)
      {
        throw new Nl(593, "You must set the card MagneticStripe.");
      }
    }
    return base.Lr();
  }
}

/// <summary>
/// Result snapshot filled by sAJ.n; Clone returns a shallow copy.
/// </summary>
internal sealed class sAV : zb
{
  public sAV()
  {
  }

  public override object Clone()
  {
    return this.MemberwiseClone();
  }
}

/// <summary>
/// Stored-value transaction. Its public methods set svTransactionType and call pk. pk picks the
/// host code through Lq and builds the segment layout through LY, LT and LS.
/// </summary>
internal sealed class sAe : zU
{
  public sAe(object wrapper, object context) : base(wrapper, context)
  {
    try
    {
      this.Fj();
    }
    catch (Nl)
    {
    }
    if (wrapper is sVe)
    {
      this.owner = (sVe) wrapper;
    }
  }

  private sVe owner;

  /// <summary>
  /// Range 0 to 12, enforced by s(int). It selects both the two-digit code in Lq and which request
  /// segments are written.
  /// </summary>
  private int svTransactionType;

  /// <summary>
  /// Sent as 'Y' in LY only when the transaction type is 3.
  /// </summary>
  private bool indicatorFlag;

  private int cardSequenceNumber;

  private int totalCardsActivated;

  private bool optionFlag;

  internal sAX g = null;

  /// <summary>
  /// Written space-padded to 15 characters in LY.
  /// </summary>
  private Nq fieldData1 = new Nq();

  /// <summary>
  /// Limited to 10 through cda.E and written space-padded to 10 in LY.
  /// </summary>
  private Nq fieldData2 = new Nq();

  /// <summary>
  /// Sent under tag RN in LS, padded to 12, only when nonempty.
  /// </summary>
  private Nq posRetrievalNumber = new Nq();

  /// <summary>
  /// A nonempty voice code switches pp, px and pf to their alternate types: 4, 6 and 5 instead of
  /// 0, 3 and 1.
  /// </summary>
  private Nq voiceAuthCode = new Nq();

  /// <summary>
  /// Filled by Lj from the B4, B1, B5 and B3 response tags and cleared by Lb before each request.
  /// </summary>
  private Nq responseB4 = new Nq();

  private Nq responseB1 = new Nq();

  private Nq responseB5 = new Nq();

  private Nq responseB3 = new Nq();

  public override void a(int code, string message)
  {
    if (this.owner != null)
    {
      this.owner.FireError(code, message);
    }
    return;
  }

  public override void LG(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketIn(data);
    }
    return;
  }
  public override void LL(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketOut(data);
    }
    return;
  }

  public int p()
  {
    return this.svTransactionType;
  }
  public bool x()
  {
    return this.indicatorFlag;
  }
  public string f()
  {
    return this.fieldData1.H();
  }
  public string i()
  {
    return this.fieldData2.H();
  }
  public int k()
  {
    return this.cardSequenceNumber;
  }
  public int s()
  {
    return this.totalCardsActivated;
  }
  public bool l()
  {
    return this.optionFlag;
  }
  public string H()
  {
    return this.posRetrievalNumber.H();
  }
  public string t()
  {
    return this.voiceAuthCode.H();
  }

  public int i(bool value)
  {
    this.indicatorFlag = value;
    return 0;
  }
  public int Q(bool value)
  {
    this.optionFlag = value;
    return 0;
  }
  public int E(string value)
  {
    return cda.E(this.voiceAuthCode, value, 6);
  }
  public int J(string value)
  {
    return cda.E(this.fieldData2, value, 10);
  }
  public int n(string value)
  {
    return this.fieldData1.i(value);
  }
  public int s(int value)
  {
    // Accepts 0 to 12 inclusive. For example, s(12) stores 12, and s(13) throws 511.
    if (value >= 0 && value < 13)
    {
      this.svTransactionType = value;
      return 0;
    }
    throw new Nl(511, "Invalid Transaction Type.");
  }
  public int o(int value)
  {
    if (value >= 0 && value <= 99)
    {
      this.cardSequenceNumber = value;
      return 0;
    }
    throw new Nl(511, "Invalid value for CardSequenceNumber. Must be between 1 and 99.");
  }
  public int k(int value)
  {
    if (value >= 0 && value <= 99)
    {
      this.totalCardsActivated = value;
      return 0;
    }
    throw new Nl(511, "Invalid value for TotalCardsActivated. Must be between 1 and 99.");
  }
  public int V(string value)
  {
    return cda.E(this.posRetrievalNumber, value, 12);
  }

  /// <summary>
  /// Entry data sources 1, 2, 3, 4 and 7 are accepted; 5, 6 and anything else throw 511. A null
  /// card skips the check and is stored.
  /// </summary>
  public override void LX(sep card)
  {
    if (card != null)
    {
      switch (card.c())
      {
        case 1:
        case 2:
        case 3:
        case 4:
        case 7:
          break;
        case 5:
        case 6:
        default:
          throw new Nl(511, "Invalid Entry Data Source.");
      }
    }
    this.cbf = card;
    return;
  }

  public string E()
  {
    return this.responseB4.H();
  }
  public string R()
  {
    return this.responseB1.H();
  }
  public string w()
  {
    return this.responseB5.H();
  }
  public string pD()
  {
    return this.responseB3.H();
  }

  /// <summary>
  /// Resets after the base: industry type 0, transaction type 0, both card counts 1, empty field
  /// data, both flags false and an empty voice code.
  /// </summary>
  public override void Fj()
  {
    base.Fj();
    this.LD(0);
    this.s(0);
    this.k(1);
    this.o(1);
    this.n("");
    this.J("");
    this.i(false);
    this.Q(false);
    this.voiceAuthCode.u();
    return;
  }

  /// <summary>
  /// For example, with an empty voice code this sends type 0 (code "70"); with a voice code it
  /// sends type 4 (code "74").
  /// </summary>
  public int pp()
  {
    if (this.voiceAuthCode.m() == 0)
    {
      this.s(0);
    }
    else
    {
      this.s(4);
    }
    return this.pk();
  }

  public int px()
  {
    if (this.voiceAuthCode.m() == 0)
    {
      this.s(3);
    }
    else
    {
      this.s(6);
    }
    return this.pk();
  }

  /// <summary>
  /// Sets PU to "0.00" and sends type 12, code "79". pk skips the LT and LS segments for this type.
  /// </summary>
  public int pG()
  {
    this.PU("0.00");
    this.s(12);
    return this.pk();
  }

  /// <summary>
  /// The amount argument is used when nonempty and the YS() value otherwise. Type 7 takes the
  /// reference-based path in pk.
  /// </summary>
  public int x(string reference, string amount)
  {
    this.QC(reference);
    if (((NK)this).s(amount) > 0)
    {
      this.QL(amount);
    }
    else
    {
      this.QL(this.YS());
    }
    this.s(7);
    return this.pk();
  }

  public int pf()
  {
    if (this.voiceAuthCode.m() == 0)
    {
      this.s(1);
    }
    else
    {
      this.s(5);
    }
    return this.pk();
  }

  public int pb()
  {
    this.PU("0.00");
    this.s(10);
    return this.pk();
  }

  public int pi()
  {
    this.s(11);
    return this.pk();
  }

  /// <summary>
  /// Clears the previous response first. Type 7 requires a reference in jc and writes header, LT
  /// and LY. Every other type writes header, Le, LI and LY, then LT and LS unless the type is 12.
  /// Xi and QV then finish and send the request.
  /// </summary>
  public int pk()
  {
    seK request = new seK();
    this.Lb();
    this.Pa(0);
    if (this.p() == 7)
    {
      if (this.jc.m() == 0)
      {
        throw new Nl(546, "You must set the ReferenceNumber before attempting this transaction.");
      }
      this.Pa(4);
      this.Qr(request);
      this.LT(request);
      this.LY(request);
    }
    else
    {
      this.Qr(request);
      this.Le(request);
      this.LI(request);
      this.LY(request);
      if (this.p() != 12)
      {
        this.LT(request);
        this.LS(request);
      }
    }
    this.Xi(request);
    return this.QV(request);
  }

  /// <summary>
  /// Also clears the four B fields, so values from an earlier response cannot appear in the next
  /// snapshot.
  /// </summary>
  public override void Lb()
  {
    base.Lb();
    this.responseB4.u();
    this.responseB1.u();
    this.responseB5.u();
    this.responseB3.u();
    return;
  }

  /// <summary>
  /// Codes are not sequential: type 6 maps to "77" and type 12 to "79". Any value outside 0 to 12
  /// yields the empty string.
  /// </summary>
  public override string Lq()
  {
    switch (this.p())
    {
      case 0:
        return "70";
      case 1:
        return "71";
      case 2:
        return "72";
      case 3:
        return "73";
      case 4:
        return "74";
      case 5:
        return "75";
      case 6:
        return "77";
      case 7:
        return "78";
      case 8:
        return "80";
      case 9:
        return "81";
      case 10:
        return "82";
      case 11:
        return "83";
      case 12:
        return "79";
      case 13:
        return "";
      default:
        return "";
    }
  }

  /// <summary>
  /// Type 7 writes no leading separators, type 12 writes four and the other types write two. For
  /// types 0, 1, 4 and 5 the card sequence number and total are written as two '0'-padded
  /// characters each; for example, 1 and 1 give "0101". Type 2 writes "00" plus the total, and
  /// other types write "0000".
  /// </summary>
  public override int LY(seK request)
  {
    if (this.p() != 7)
    {
      request.f((byte)28);
      request.f((byte)28);
      if (this.p() == 12)
      {
        request.f((byte)28);
        request.f((byte)28);
      }
    }
    ((rM)request).y("014");
    request.C(this.f(), 15, ' ');
    request.C(this.i(), 10, ' ');
    if (this.p() == 3 && this.x())
    {
      request.o('Y');
    }
    else
    {
      request.o('N');
    }
    switch (this.p())
    {
      case 0:
      case 1:
      case 4:
      case 5:
        request.w(this.k(), 2, '0');
        request.w(this.s(), 2, '0');
        break;
      case 2:
        ((rM)request).y("00");
        request.w(this.s(), 2, '0');
        break;
      default:
        ((rM)request).y("0000");
        break;
    }
    request.f((byte)28);
    return 0;
  }

  /// <summary>
  /// oE() runs first. Type 7 writes Ym() in 8 characters and then the card's cbf.p() value. Other
  /// types write separators and place the voice code only for types 4, 5, 6 and 9. They add one
  /// more separator when cbf.A() is false.
  /// </summary>
  public override int LT(seK request)
  {
    this.oE();
    if (this.p() == 7)
    {
      request.l(this.Ym(), 8);
      request.f((byte)28);
      ((rM)request).y(this.cbf.p());
      request.f((byte)28);
      return 0;
    }
    request.f((byte)28);
    if (this.p() == 4 || this.p() == 5 || this.p() == 6 || this.p() == 9)
    {
      ((rM)request).y(this.t());
    }
    request.f((byte)28);
    request.f((byte)28);
    request.f((byte)28);
    request.f((byte)28);
    if (!this.cbf.A())
    {
      request.f((byte)28);
    }
    return 0;
  }

  /// <summary>
  /// Fixed tag blocks in order: TA, an optional CVV block, P1, P2 and P8, then the optional DU, CD
  /// and RN blocks.
  /// </summary>
  public override int LS(seK request)
  {
    ((rM)request).y("TA");
    request.o('Y');
    request.f((byte)28);
    this.oE();
    // The CVV block is written only when cbf.A() is true and cbf.o() is nonempty. Its length is
    // written before the value.
    if (this.cbf.A())
    {
      int length = ((NK)this).s(this.cbf.o());
      if (length > 0)
      {
        ((rM)request).y("CVPI1VF");
        request.s(length);
        ((rM)request).y(this.cbf.o());
        request.f((byte)28);
      }
    }
    ((rM)request).y("P1");
    ((rM)request).y(this.Lf.H());
    ((rM)request).y(this.LK.H());
    request.C(this.Lc.H(), 20, ' ');
    request.f((byte)28);
    ((rM)request).y("P2");
    ((rM)request).y("");
    ((rM)request).y("4C");
    ((rM)request).y("40");
    ((rM)request).y("10");
    ((rM)request).y("76");
    ((rM)request).y("08");
    request.f((byte)28);
    ((rM)request).y("P8");
    // The first P8 character carries ccq only for type 3 and is '0' otherwise.
    if (this.p() == 3)
    {
      request.o(this.ccq ? '1' : '0');
    }
    else
    {
      request.o('0');
    }
    request.o(this.ccr ? '1' : '0');
    request.f((byte)28);
    if (base.E() != 0)
    {
      ((rM)request).y("DU");
      request.o('0');
      // Sends E() minus one, so an E() of 1 is written as 0.
      request.s(base.E() - 1);
      request.f((byte)28);
    }
    if (this.yd.m() > 0)
    {
      ((rM)request).y("CD");
      ((rM)request).y(this.yd.H());
      request.f((byte)28);
    }
    if (this.posRetrievalNumber.m() > 0)
    {
      ((rM)request).y("RN");
      request.C(this.posRetrievalNumber.H(), 12, ' ');
      request.f((byte)28);
    }
    return 0;
  }

  /// <summary>
  /// Parses one response field by tag and passes the tag's length to Yh (4 for CVVR, 2 for the
  /// others) to get the body. Tags are tested in the order shown. FB throws 601 with the body
  /// appended to the message, and unknown tags go to the base. An empty or null response returns 0.
  /// </summary>
  public override int Lj(string response)
  {
    if (response == null || response.Length == 0)
    {
      return 0;
    }
    Nq field = new Nq();
    field.i(response);
    if (field.Q("CVVR"))
    {
      return this.yf.Y(field.Yh(4), 1);
    }
    if (field.Q("B1"))
    {
      return this.responseB1.i(field.Yh(2));
    }
    if (field.Q("B3"))
    {
      return this.responseB3.i(field.Yh(2));
    }
    if (field.Q("B4"))
    {
      return this.responseB4.i(field.Yh(2));
    }
    if (field.Q("B5"))
    {
      return this.responseB5.i(field.Yh(2));
    }
    if (field.Q("FB"))
    {
      Nq message = new Nq();
      message.i("Block Activation Failed for Card number ");
      message.W(field.Yh(2));
      throw new Nl(601, message.H());
    }
    return base.Lj(response);
  }

  /// <summary>
  /// Replaces g with a new snapshot on every call. B4, B1, B5 and B3 are copied from E(), R(), w()
  /// and pD().
  /// </summary>
  public void pv()
  {
    this.g = new sAX();
    this.g.s(this.YY());
    this.g.H(this.E());
    this.g.p(this.Yt());
    this.g.g(this.Yo());
    this.g.k(this.Yq());
    this.g.uW(this.YR());
    this.g.n(this.Yl());
    this.g.Q(this.YP());
    this.g.us(this.Yf());
    this.g.uu(this.YI());
    ((zb)this.g).l(this.YV());
    this.g.d(this.YN());
    this.g.B(this.YS());
    this.g.c(this.YE());
    this.g.f(this.R());
    this.g.y(this.w());
    this.g.l(this.pD());
    return;
  }

  /// <summary>
  /// Rebuilds the snapshot each time, so it reflects the latest response.
  /// </summary>
  public sAX pC()
  {
    this.pv();
    return this.g;
  }

  protected internal override string P(Nb prop)
  {
    if (!prop.s("POSRetrievalNumber"))
    {
      if (prop.m())
      {
        return this.H();
      }
      this.V(prop.p());
      return "";
    }
    if (!prop.s("SVTransactionType"))
    {
      if (prop.m())
      {
        // Read as a decimal string. On write the value comes from prop.B() and passes through the
        // 0 to 12 range check.
        return "" + this.p();
      }
      this.s(prop.B());
      return "";
    }
    if (!prop.s("VoiceAuthCode"))
    {
      if (prop.m())
      {
        return this.t();
      }
      this.E(prop.p());
      return "";
    }
    return base.P(prop);
  }
}

/// <summary>
/// Snapshot built by sAe.pv holding the four B values; its setters are protected internal, so only
/// this assembly and subclasses fill it.
/// </summary>
internal sealed class sAX : zb
{
  
  private string responseB4;
  
  private string responseB1;
  
  private string responseB5;
  
  private string responseB3;
  
  public sAX()
  {
  }

  public override object Clone()
  {
    return this.MemberwiseClone();
  }

  public string x()
  {
    return this.responseB4;
  }
  public string R()
  {
    return this.responseB1;
  }
  public string E()
  {
    return this.responseB5;
  }
  public string c()
  {
    return this.responseB3;
  }
  public string g()
  {
    return this.sm();
  }

  protected internal void H(string value)
  {
    this.responseB4 = value;
    return;
  }
  protected internal void f(string value)
  {
    this.responseB1 = value;
    return;
  }
  protected internal void y(string value)
  {
    this.responseB5 = value;
    return;
  }
  protected internal void l(string value)
  {
    this.responseB3 = value;
    return;
  }
}

/// <summary>
/// Transaction limited to industry types 0 to 2; its reset sets industry type 0.
/// </summary>
internal sealed class sAD : zU
{
  public sAD(object wrapper, object context) : base(wrapper, context)
  {
    try
    {
      this.Fj();
    }
    catch (Nl)
    {
    }
    if (wrapper is sVX)
    {
      this.owner = (sVX) wrapper;
    }
  }

  private sVX owner;

  public override void a(int code, string message)
  {
    if (this.owner != null)
    {
      this.owner.FireError(code, message);
    }
    return;
  }

  public override void LG(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketIn(data);
    }
    return;
  }
  public override void LL(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketOut(data);
    }
    return;
  }

  public override void Fj()
  {
    base.Fj();
    this.LD(0);
    return;
  }

  public bool k()
  {
    return this.ccq;
  }
  public string R()
  {
    return this.cca.H();
  }
  public string E()
  {
    return this.cbz.H();
  }
  public string g()
  {
    return this.I.H();
  }
  public string m()
  {
    return this.cbx.H();
  }
  public string Q()
  {
    return this.cby.H();
  }

  public int Lh(bool value)
  {
    this.ccq = value;
    return 0;
  }
  public int Lr(string value)
  {
    return cda.b(this.cca, value, 9, 4);
  }
  public int Lb(string value)
  {
    return cda.b(this.cbz, value, 9, 4);
  }
  public int LN(string value)
  {
    return cda.b(this.I, value, 9, 4);
  }
  public int Lq(string value)
  {
    return this.cby.i(value);
  }

  /// <summary>
  /// Stores the value in cbx. If cbx is empty afterwards, cbw is cleared and the values set by Lr,
  /// Lb, LN and Lq are emptied with it; otherwise cbw is set. It returns 0 whatever cda.b returned.
  /// </summary>
  public int LW(string value)
  {
    int result = 0;
    cda.b(this.cbx, value, 9, 4);
    if (this.cbx.m() == 0)
    {
      this.cbw = false;
      this.Lr("");
      this.Lb("");
      this.LN("");
      this.Lq("");
    }
    else
    {
      this.cbw = true;
    }
    return result;
  }

  /// <summary>
  /// Types 0, 1 and 2 go to the base, and any other value throws 593.
  /// </summary>
  public override int LD(int industryType)
  {
    switch (industryType)
    {
      case 0:
      case 1:
      case 2:
        return base.LD(industryType);
      default:
        throw new Nl(593, "IndustryType not supported by the PTHealthCare component.");
    }
  }

  public string x()
  {
    return this.jj.H();
  }
  public string o()
  {
    return this.jL.H();
  }

  /// <summary>
  /// Snapshot in which the sAy first value holds jL and the second holds jj, read at call time.
  /// </summary>
  public sAy s()
  {
    sAy details = new sAy();
    details.s(this.YY());
    details.w(this.o());
    details.p(this.Yt());
    details.g(this.Yo());
    details.k(this.Yq());
    details.uW(this.YR());
    details.n(this.Yl());
    details.Q(this.YP());
    details.us(this.Yf());
    details.uu(this.YI());
    details.l(this.YV());
    details.d(this.YN());
    details.B(this.YS());
    details.c(this.YE());
    details.ud(this.Yu());
    details.uI(this.Ya());
    details.w(this.o());
    details.R(this.x());
    details.ua(this.jj.H());
    details.ue(this.jW.H());
    details.ul(this.jS.H());
    details.uX(this.jo.H());
    return details;
  }

  /// <summary>
  /// The same amount and Terminal Capture rules as sAJ.Lr, but with no card-number, invoice or
  /// pinless-debit checks.
  /// </summary>
  public override int Lr()
  {
    if (!(((NK)this).s(this.mS()) != 0 || this.mf() == 4))
    {
      throw new Nl(593, "You must set the TransactionAmount before attempting this transaction.");
    }
    if (this.ml() == 1)
    {
      if (this.mf() == 2 || this.mf() == 4)
      {
        throw new Nl(593, "Void and Capture transactions are not supported in this SettlementMode.");
      }
      if (this.mY() == 0)
      {
        throw new Nl(593, "When SettlementMode is set to Terminal Capture, the SequenceNumber property is required. (It cannot be zero).");
      }
      if (base.E() != 0)
      {
        throw new Nl(593, "Duplicate Checking must be disabled (do not send indicator) when using the Terminal Capture SettlementMode.");
      }
    }
    return base.Lr();
  }
}

/// <summary>
/// Snapshot from sAD.s with two extra strings that default to empty.
/// </summary>
internal sealed class sAy : zb
{
  
  private string firstValue = "";
  
  private string secondValue = "";
  
  public sAy()
  {
  }

  public override object Clone()
  {
    return this.MemberwiseClone();
  }

  public string i()
  {
    return this.firstValue;
  }
  public string c()
  {
    return this.secondValue;
  }

  protected internal void w(string value)
  {
    this.firstValue = value;
    return;
  }
  protected internal void R(string value)
  {
    this.secondValue = value;
    return;
  }
}

/// <summary>
/// Batch inquiry and close transaction. i and R build the request through t, and s adds the BT and
/// RS block. Lj fills the detail and total lists from TD and TT response fields, and Lb clears them
/// before each request.
/// </summary>
internal class sAN : zU
{
  public sAN(object wrapper, object context) : base(wrapper, context)
  {
    try
    {
      this.Fj();
    }
    catch (Nl)
    {
    }
  }

  private int inquiryType;

  private int requestStatus;

  private bool mdmFlag;

  /// <summary>
  /// Reused by H(), so every call returns the same list instance with new contents.
  /// </summary>
  internal Io d = new Io();

  private Nq inquiryCode = new Nq();

  private Io detailRecords = new Io();

  private Io totalRecords = new Io();

  /// <summary>
  /// Rebuilds d from ok() entries on each call. References returned earlier see the new contents.
  /// </summary>
  public Io H()
  {
    this.d.Clear();
    for (int index = 0; index < this.ok(); index++)
    {
      this.d.Add(new sAf(this.i(index), this.B(index), this.Q(index)));
    }
    return this.d;
  }

  public sAK m()
  {
    sAK summary = new sAK();
    summary.k(this.Yq());
    summary.l(this.YV());
    summary.d(this.YN());
    summary.B(this.YS());
    summary.c(this.YE());
    summary.i(this.YG());
    summary.H(this.Yj());
    summary.V(this.Yz());
    summary.s(this.Q());
    summary.B(this.f());
    summary.E(this.YY());
    return summary;
  }

  /// <summary>
  /// Defaults: inquiry type 1, request status 0, inquiry code "99" and the MD flag false. sAI then
  /// sets the inquiry type to 0.
  /// </summary>
  public override void Fj()
  {
    base.Fj();
    this.J(1);
    this.V(0);
    this.E("99");
    this.mdmFlag = false;
    return;
  }

  public override void Lb()
  {
    base.Lb();
    this.detailRecords.Clear();
    this.totalRecords.Clear();
    return;
  }

  public int f()
  {
    return this.yV.v();
  }
  public int Q()
  {
    return this.yA.v();
  }

  protected internal override string P(Nb prop)
  {
    if (!prop.s("ErrorCode"))
    {
      if (prop.m())
      {
        return this.YY();
      }
    }
    return base.P(prop);
  }

  /// <summary>
  /// Pa(5) with a zero amount of "00000000.00", then FK(request, true).
  /// </summary>
  public int i()
  {
    seK request = new seK();
    this.Lb();
    this.Pa(5);
    this.t(request, "00000000.00");
    return this.FK(request, true);
  }
  /// <summary>
  /// Pa(6) with a nonempty net amount; an empty one throws 546 before anything is written.
  /// </summary>
  public int R(string netAmount)
  {
    seK request = new seK();
    this.Lb();
    if (((NK)this).s(netAmount) == 0)
    {
      throw new Nl(546, "You must include the Batch Net Amount when attempting this transaction.");
    }
    this.Pa(6);
    this.t(request, netAmount);
    return this.FK(request, true);
  }
  /// <summary>
  /// Amounts longer than 11 throw 511. Zero-filled fixed fields come first. hV() is then padded to
  /// 23 between separators, followed by "00000000", the optional BT block and Xi.
  /// </summary>
  private int t(seK request, string netAmount)
  {
    if (((NK)this).s(netAmount) > 11)
    {
      throw new Nl(511, "Net Amount can be a maximum of 11 characters in length.");
    }
    this.Qr(request);
    ((rM)request).y("000000");
    ((rM)request).y("000");
    request.o('0');
    ((rM)request).y("000000");
    ((rM)request).y(netAmount);
    request.f((byte)28);
    request.n(this.hV(), 23, ' ');
    request.f((byte)28);
    ((rM)request).y("00000000");
    this.s(request);
    this.Xi(request);
    return 0;
  }

  /// <summary>
  /// Writes nothing unless mf() is 5 and the inquiry type is nonzero. RS is 'I' for request status
  /// 0 and 'S' for 1.
  /// </summary>
  protected internal int s(seK request)
  {
    if (this.mf() != 5)
    {
      return 0;
    }
    if (this.A() == 0)
    {
      return 0;
    }
    request.y(10, (byte)28);
    ((rM)request).y("BT");
    request.s(this.A());
    request.C(this.U(), 2, ' ');
    request.f((byte)28);
    ((rM)request).y("RS");
    request.o(this.z() == 0 ? 'I' : 'S');
    request.f((byte)28);
    return 0;
  }
  public string U()
  {
    return this.inquiryCode.H();
  }
  public int A()
  {
    return this.inquiryType;
  }
  public int z()
  {
    return this.requestStatus;
  }

  public int E(string value)
  {
    return cda.E(this.inquiryCode, value, 2);
  }
  public int J(int value)
  {
    // Accepts 0 to 3; other values throw 511.
    if (value >= 0 && value < 4)
    {
      this.inquiryType = value;
      return 0;
    }
    throw new Nl(511, "Invalid inquiry type.");
  }
  public int V(int value)
  {
    int result;
    // Only 0 and 1 are stored; other values throw 511.
    if (value != 0 && value != 1)
    {
      throw new Nl(511, "Invalid Request Status.");
    }
    else
    {
      this.requestStatus = value;
      result = 0;
    }
    return result;
  }

  /// <summary>
  /// TT and TD carry a two-character count after the tag, then fixed-width records: 22 characters
  /// for totals and 28 for details. Reading stops at the count or when fewer characters remain than
  /// one record needs. For example, "TT02" followed by 44 characters yields two totals. int.Parse
  /// throws a FormatException if the count is not digits. The method returns 0 and never calls the
  /// base.
  /// </summary>
  public override int Lj(string response)
  {
    if (response == null || response.Length == 0)
    {
      return 0;
    }
    Nq field = new Nq();
    field.i(response);
    if (field.Q("TT"))
    {
      field.YN(2);
      int count = int.Parse(field.H().Substring(0, 2));
      field.YN(2);
      for (int index = 0; index < count && field.m() >= 22; index++)
      {
        this.Q(field.H());
        field.YN(22);
      }
    }
    else if (field.Q("TD"))
    {
      field.YN(2);
      int count = int.Parse(field.H().Substring(0, 2));
      field.YN(2);
      for (int index = 0; index < count && field.m() >= 28; index++)
      {
        this.U(field.H());
        field.YN(28);
      }
    }
    else if (field.Q("MD"))
    {
      this.mdmFlag = field.J("MDM");
    }
    return 0;
  }

  public bool PC()
  {
    return this.mdmFlag;
  }
  public Io PP()
  {
    return this.detailRecords;
  }
  public Io Pb()
  {
    return this.totalRecords;
  }

  private void U(string record)
  {
    // Slices a 28-character record at 0, 6, 8, 9, 15 and 28. For example, characters 9 to 14
    // become the fourth part.
    string part1 = NH.k(record, 0, 6);
    string part2 = NH.k(record, 6, 8);
    string part3 = NH.k(record, 8, 9);
    string part4 = NH.k(record, 9, 15);
    string part5 = NH.k(record, 15, 28);
    this.detailRecords.x(new zo(part1, part2, part3, part4, part5));
  }

  private void Q(string record)
  {
    // Reads 0 to 2, 2 to 6 and 8 to 14 of a 22-character record; characters 6 and 7 are not read.
    string part1 = NH.k(record, 0, 2);
    string part2 = NH.k(record, 2, 6);
    string part3 = NH.k(record, 8, 14);
    this.totalRecords.x(new zq(part1, part2, part3));
  }
}

/// <summary>
/// Batch subclass whose reset sets inquiry type 0. The base constructor's call to the virtual Fj
/// already runs this override, and the constructor runs it again before owner is assigned.
/// </summary>
internal sealed class sAI : sAN
{
  public sAI(object wrapper, object context) : base(wrapper, context)
  {
    try
    {
      this.Fj();
    }
    catch (Nl)
    {
    }
    if (wrapper is sVD)
    {
      this.owner = (sVD) wrapper;
    }
  }

  private sVD owner;

  public override void a(int code, string message)
  {
    if (this.owner != null)
    {
      this.owner.FireError(code, message);
    }
    return;
  }

  public override void LG(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketIn(data);
    }
    return;
  }
  public override void LL(byte[] data)
  {
    if (this.owner != null)
    {
      this.owner.FireDataPacketOut(data);
    }
    return;
  }

  public override void Fj()
  {
    base.Fj();
    this.J(0);
    return;
  }

  internal static char[] N;
}

}
