/*
 * Sends EBT transactions. SQ, SS (credit/return), d (voice approval code and voucher number) and
 * the BW override each set an internal transaction type and then call SA. SA clears old response
 * data, checks the card fields, builds the request through a fixed chain of calls and has
 * ParseResponse store six response fields. SL and Sb copy those fields and base-class values into
 * a new SAj. The benefit type set with XT decides whether 'C' or 'F' is written and whether SQ or
 * SS is allowed.
 */
using System;
namespace landeRia {
internal sealed class SAW : SDR {
  private SRi component = null;
  private int benefitType = 0;
  private int transactionType = 0;
  private vj voiceApprovalCode = new vj();
  private vj voiceVoucherNumber = new vj();
  private vj responseField2 = new vj();
  private vj responseField3 = new vj();
  private vj responseField1 = new vj();
  private vj responseField5 = new vj();
  private vj responseField6 = new vj();
  private vj responseField4 = new vj();
  internal SAj dbp = null;
  public SAW(object owner, object parent) : base(owner, parent) {
    // Any vC from TB is swallowed so construction always finishes; component is still null at that
    // point, so B could not forward it anyway.
    try {
      TB();
    } catch(vC) {}
    if(owner is SRi) {
      component = (SRi)owner;
    }
  }
  public override void B(int code, string message) {
    if(component != null) component.FireError(code, message);
  }
  public override void BU(byte[] data) {
    if(component != null) component.FireDataPacketIn(data);
  }
  public override void Bc(byte[] data) {
    if(component != null) component.FireDataPacketOut(data);
  }
  public string b() {
    return Xv();
  }
  public string R() {
    return Xr();
  }
  public string O() {
    return Xf();
  }
  public int P() {
    return benefitType;
  }
  private int GetTransactionType() {
    return transactionType;
  }
  private string GetVoiceApprovalCode() {
    return voiceApprovalCode.K();
  }
  private string GetVoiceVoucherNumber() {
    return voiceVoucherNumber.K();
  }
  public int BA(string value) {
    return N(value);
  }
  public int BZ(string value) {
    return s(value);
  }
  public int XJ(string value) {
    return j(value);
  }
  public int XT(int value) {
    // Only 0 and 1 are accepted: 2 or -1 throws vC 511 and leaves benefitType as it was.
    if(value < 0 || value >= 2) throw new vC(511, "Invalid BenefitType.");
    benefitType = value;
    return 0;
  }
  private int SetTransactionType(int value) {
    transactionType = value;
    return 0;
  }
  private int SetVoiceApprovalCode(string value) {
    return dfj.z(voiceApprovalCode, value, 6);
  }
  private int SetVoiceVoucherNumber(string value) {
    return dfj.z(voiceVoucherNumber, value, 15);
  }
  public string C() {
    return responseField2.K();
  }
  public string i() {
    return responseField3.K();
  }
  public string F() {
    return responseField1.K();
  }
  public string x() {
    return responseField5.K();
  }
  public string m() {
    return responseField6.K();
  }
  public string z() {
    return responseField4.K();
  }
  public override void TB() {
    base.TB();
    ((SDR)this).XG(0);
    XT(0);
    BA("");
    BZ("");
    XJ("");
    SetTransactionType(0);
    SetVoiceApprovalCode("");
    SetVoiceVoucherNumber("");
  }
  /// <summary>
  /// With benefit type 1, a base.L of "0.00" or "0" is reset first, so only a value with g() &gt; 0
  /// throws vC 593.
  /// </summary>
  public int SQ() {
    if(P() == 1) {
      if(base.L.Tf("0.00") || base.L.Tf("0")) base.L.A();
      if(base.L.g() > 0) throw new vC(593, "You cannot request cash back for Food Stamps.");
    }
    SetTransactionType(0);
    return SA();
  }
  public int SS() {
    if(P() == 0) throw new vC(593, "Credits/Returns not supported for cash benefits.");
    SetTransactionType(3);
    return SA();
  }
  /// <summary>
  /// Type 2 is the one type that skips SA's CardKSN/CardPIN check. It clears the values behind XJ
  /// and BZ, and Bk writes the approval code and voucher number into the request.
  /// </summary>
  public int d(string approvalCode, string voucherNumber) {
    SetTransactionType(2);
    XJ("");
    BZ("");
    SetVoiceApprovalCode(approvalCode);
    SetVoiceVoucherNumber(voucherNumber);
    return SA();
  }
  public override int BW() {
    dv("0.00");
    SetTransactionType(1);
    return SA();
  }
  public override int BQ() {
    switch(XD()) {
      case 0: case 3: break;
      default:
        throw new vC(593, "Invalid IndustryType. EBT transactions can only be sent for the Retail and Restaurant industries.");
    }
    return base.BQ();
  }
  public override bool BA() {
    return true;
  }
  /// <summary>
  /// BZ runs first, so fields from an earlier response are cleared even if the check below throws.
  /// The request parts are appended in the order of the calls that follow, so reordering them
  /// changes the message layout.
  /// </summary>
  public int SA() {
    SPU request = new SPU();
    BZ();
    dX(0);
    if(GetTransactionType() != 2 && (TL(R()) == 0 || TL(O()) == 0)) throw new vC(593, "You must specify a CardKSN and CardPIN for EBT transactions.");
    dI(1);
    Um(request);
    BA(request);
    BZ(request);
    Ue(request);
    Bk(request);
    BW(request);
    Id(request);
    UO(request);
    return ParseResponse();
  }
  public override int Bk(SPU request) {
    request.b(28);
    request.b(28);
    request.Y(P() == 0 ? 'C' : 'F');
    if(GetTransactionType() == 2) {
      request.d(GetVoiceApprovalCode(), 6);
      request.P(GetVoiceVoucherNumber());
    }
    return 0;
  }
  /// <summary>
  /// Type 1 adds nothing after fA. Other types write five byte-28 separators, a sixth only when
  /// w.O() is false, and then the P1 and P2 groups.
  /// </summary>
  public override int BW(SPU request) {
    fA();
    if(GetTransactionType() == 1) return 0;
    request.b(28);
    request.b(28);
    request.b(28);
    request.b(28);
    request.b(28);
    if(!w.O()) {
      request.b(28);
    }
    bool hasExtraData = GS.g() > 0;
    request.P("P1");
    request.P(Gv.K());
    request.P(Gr.K());
    request.q(Gf.K(), 20, ' ');
    request.b(28);
    request.P("P2");
    TH(hasExtraData, request);
    // In P2, dfd, dfg and dfh fall back to a fixed code when they are not positive. dfe falls back
    // to "FF" only when there is extra data, and dff adds nothing when it is not positive.
    request.O(dfd > 0 ? landeRia.vk.Iu(dfd).ToUpper(System.Globalization.CultureInfo.InvariantCulture) : "4C", 2, '0');
    request.P("40");
    if(dfe > 0) {
      request.O(landeRia.vk.Iu(dfe).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');
    } else {
      if(hasExtraData) {
        request.P("FF");
      }
    }
    if(dff > 0) {
      request.O(landeRia.vk.Iu(dff).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');
    }
    request.P("10");
    if(dfg > 0) {
      request.O(landeRia.vk.Iu(dfg).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0');
    } else {
      request.P("76");
    }
    request.O(dfh > 0 ? landeRia.vk.Iu(dfh).ToUpper(System.Globalization.CultureInfo.InvariantCulture) : "08", 2, '0');
    request.b(28);
    if(!(vL() == 4)) {
      request.P("P8");
      request.Y(dez ? '1' : '0');
      request.Y(dfa ? '1' : '0');
      request.b(28);
    }
    if(TA.g() > 0) {
      request.P("DP");
      request.P(TA.K());
      request.b(28);
    }
    if(Xy() != 0) {
      request.P("DU");
      request.Y('0');
      // DU is written as '0' followed by Xy() minus one, so Xy() of 3 writes '0' and then 2.
      request.C(Xy() - 1);
      request.b(28);
    }
    if(TQ.g() > 0) {
      request.P("CD");
      request.P(TQ.K());
      request.b(28);
    }
    if(p.g() > 0) {
      request.P("RN");
      request.q(p.K(), 12, ' ');
      request.b(28);
    }
    return 0;
  }
  public override void BZ() {
    base.BZ();
    responseField2.A();
    responseField3.A();
    responseField1.A();
    responseField5.A();
    responseField6.A();
    responseField4.A();
	}
	/// <summary>
	/// Transaction types 0 to 3 map to fixed two-character codes, and any other value yields "".
	/// </summary>
	public override string XJ() {
		switch(GetTransactionType()) {
			case 0: return "61";
			case 1: return "66";
			case 2: return "63";
			case 3: return "65";
			default: return "";
		}
	}
  /// <summary>
  /// Null is accepted and stored as is. A non-null entry must give e() of 1, 2, 3, 4 or 7, or vC
  /// 511 is thrown and w stays unchanged.
  /// </summary>
  public override void BQ(SPy entry) {
    if(entry != null) {
      int source;
      int value = entry.e();
      switch(source = value) {
        case 1: case 2: case 3: case 4: case 7: break;
        default:
          throw new vC(511, "Invalid Entry Data Source.");
      }
    }
    w = entry;
  }
  /// <summary>
  /// The reply is split on bytes 28, 29 and 3. The first four tokens are skipped and the next six
  /// go into responseField1 to 6 in order. Every remaining token goes to SDR's XJ(string), which
  /// the cast picks over this class's own XJ(string).
  /// </summary>
  private int ParseResponse() {
    Gx tokenizer = new Gx();
    byte[] delimiters = new byte[]{28, 29, 3};
    tokenizer.d(deq.BI(), deq.Bv(), delimiters);
    tokenizer.b(false);
    tokenizer.s();
    tokenizer.s();
    tokenizer.s();
    tokenizer.s();
    responseField1.TI(tokenizer.s());
    responseField2.TI(tokenizer.s());
    responseField3.TI(tokenizer.s());
    responseField4.TI(tokenizer.s());
    responseField5.TI(tokenizer.s());
    responseField6.TI(tokenizer.s());
    tokenizer.b(true);
    while(tokenizer.w()) {
      ((SDR)this).XJ(tokenizer.s());
    }
    return 0;
  }
  /// <summary>
  /// A new SAj is built on every call, so one returned earlier by Sb is not changed by later
  /// transactions. The SAn casts send j and b to SAn's members rather than SAj's own setters.
  /// </summary>
  public void SL() {
    dbp = new SAj();
    dbp.d(rU());
    dbp.g(fG());
    dbp.a(rc());
    ((SAn)dbp).j(fD());
    dbp.F(fB());
    dbp.Y(rW());
    dbp.V(fI());
    dbp.N(fL());
    dbp.w(fT());
    dbp.i(rk());
    dbp.C(fJ());
    dbp.m(rA());
    ((SAn)dbp).b(rZ());
    dbp.b(C());
    dbp.R(i());
    dbp.t(F());
    dbp.O(x());
    dbp.P(m());
    dbp.j(z());
  }
  public SAj Sb() {
    SL();
    return dbp;
  }
  protected internal override string TT(vE property) {
    return base.TT(property);
  }
}
} // namespace landeRia
