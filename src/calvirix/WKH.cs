namespace calvirix
{
  /// <summary>
  /// Health-care (auto-substantiation) authorization engine of Tsyshealthcare, modelled on WKG:
  /// a card-present or keyed credit authorization that also carries the health-care amounts.
  /// Events go to the owning component only when the constructor argument was a WEd.
  /// <para>The amounts travel in a request group "HCA" added after the other groups:
  /// total medical, prescription, vision, clinic and dental amounts (12 digits each, in cents),
  /// the substantiation flag (1 digit) and the Visa MVV (10 characters).</para>
  /// </summary>
  internal sealed class WKH : Wnt {
    private bool cardPresent;
    private WEd owner;
    private BitPad clinicAmount = new BitPad();
    private BitPad dentalAmount = new BitPad();
    private BitPad prescriptionAmount = new BitPad();
    private BitPad totalMedicalAmount = new BitPad();
    private BitPad visionAmount = new BitPad();
    private BitPad visaMVV = new BitPad();
    private int substantiated;

    public WKH(object ac, object ad)
	:base(ac, ad) {
      if (ac is WEd) {
        owner = (WEd) ac;
      }
      // As in WKG, a ru thrown while applying the defaults is swallowed.
      try {
        ((Wnm) this).z();
      }
      catch (ru) {
      }
    }
    public WFZ u(){
      return base.F();
    }
    // CardPresent.
    public int n(bool value){
      cardPresent = value;
      return 0;}
    public bool F(){
      return cardPresent;
    }
    // IndustryType: as in WKG, 4 (direct marketing) cannot be chosen.
    public int F(int industryType){
      if (industryType == 4) throw new ru(502, "Invalid IndustryType.");
      return s(industryType);
    }
    // The health-care amounts, in cents, up to 12 digits each.
    public string Hc(){
      return clinicAmount.o();}
    public int Hc(string value){
      return Amount(clinicAmount, value, "ClinicAmount");}
    public string Hd(){
      return dentalAmount.o();}
    public int Hd(string value){
      return Amount(dentalAmount, value, "DentalAmount");}
    public string Hp(){
      return prescriptionAmount.o();}
    public int Hp(string value){
      return Amount(prescriptionAmount, value, "PrescriptionAmount");}
    public string Ht(){
      return totalMedicalAmount.o();}
    public int Ht(string value){
      return Amount(totalMedicalAmount, value, "TotalMedicalAmount");}
    public string Hv(){
      return visionAmount.o();}
    public int Hv(string value){
      return Amount(visionAmount, value, "VisionAmount");}
    // VisaMVV: 10 characters at most.
    public string Hm(){
      return visaMVV.o();}
    public int Hm(string value){
      if (q(value) > 10) throw new ru(502, "VisaMVV cannot be longer than 10 characters.");
      return visaMVV.k(value ?? "");}
    // Substantiated: 0 not substantiated, 1 substantiated.
    public int Hs(){
      return substantiated;}
    public int Hs(int value){
      if (value < 0 || value > 1) throw new ru(502, "Invalid Substantiated value.");
      substantiated = value;
      return 0;}

    private int Amount(BitPad target, string value, string name){
      if (q(value) > 12) throw new ru(502, name + " cannot be longer than 12 digits.");
      for (int k = 0; k < q(value); k++){
        if (value[k] < '0' || value[k] > '9') throw new ru(502, name + " must be numeric.");
      }
      return target.k(value ?? "");
    }

    /// <summary>
    /// Resets every request field to its default, as WKG does, and clears the health-care amounts;
    /// card present starts as true and Substantiated as 1.
    /// </summary>
    public override void z(){
      base.z();
      ((Wnm) this).A("Q");
      F(1);
      bm("Y");
      bg(1);
      om(true);
      bh("@");
      bv("");
      dtb.x();
      w("");
      R("");
      Y("0");
      ((Wnm) this).E(0);
      n(true);
      clinicAmount.N();
      dentalAmount.N();
      prescriptionAmount.N();
      totalMedicalAmount.N();
      visionAmount.N();
      visaMVV.k("0000000000");
      substantiated = 1;
    }

    /// <summary>
    /// Throws ru on the first rule broken: merchant data, card, a non-zero amount, a total medical
    /// amount that covers the listed amounts and does not exceed the transaction amount.
    /// </summary>
    int ValidateAuthorization(){
      be();
      if (q(dtb.p()) == 0 && q(dtb.C()) == 0) throw new ru(593, "You must specify track data or a card number to authorize a transaction.");
      if (dtl.C() == 0) throw new ru(593, "You must send a non-zero TransactionAmount.");
      if (bi() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
      if (totalMedicalAmount.J() == 0) throw new ru(593, "You must specify the TotalMedicalAmount.");
      long total = Cents(totalMedicalAmount);
      long parts = Cents(clinicAmount) + Cents(dentalAmount) + Cents(prescriptionAmount) + Cents(visionAmount);
      if (parts > total) throw new ru(593, "The clinic, dental, prescription and vision amounts cannot exceed the TotalMedicalAmount.");
      if (total > Cents(dtl)) throw new ru(593, "The TotalMedicalAmount cannot exceed the TransactionAmount.");
      return 0;
    }

    private static long Cents(BitPad amount){
      long value;
      return long.TryParse(amount.o(), out value) ? value : 0;
    }

    /// <summary>
    /// Authorize: picks the card-present or card-not-present form as WKG does, validates, then
    /// runs the base exchange.
    /// </summary>
    public override int cv(){
      bh("@");
      if (dtb.n() && !F()) bg(0);
      else bg(1);
      if (dtb.n() && !F()) bh("N");
      om(F());
      ValidateAuthorization();
      return base.cv();
    }

    /// <summary>
    /// Builds the base request, then inserts the HCA group before ETX and recomputes the LRC.
    /// </summary>
    public override int cW(){
      int result = base.cW();
      // The base request ends with ETX and the LRC.
      dtc.QQ(dtc.i() - 2);
      duA.i(dtc, (byte) 29);
      dtc.x("HCA");
      dtc.x(Cents(totalMedicalAmount).ToString("000000000000"));
      dtc.x(Cents(prescriptionAmount).ToString("000000000000"));
      dtc.x(Cents(visionAmount).ToString("000000000000"));
      dtc.x(Cents(clinicAmount).ToString("000000000000"));
      dtc.x(Cents(dentalAmount).ToString("000000000000"));
      dtc.x(substantiated.ToString());
      dtc.x(visaMVV.o().PadRight(10, '0'));
      duA.i(dtc, (byte) 3);
      duA.J(dtc);
      return result;
    }

    public override void cU(byte[] b){
      if (owner != null) owner.FireDataPacketIn(b);
    }

    public override void cf(byte[] b){
      if (owner != null) owner.FireDataPacketOut(b);
    }

    public override void f(int errorCode, string errorMsg){
      if (owner != null) owner.FireError(errorCode, errorMsg);
    }

    public override void D(int statusCode, string description) {
      base.D(statusCode, description);
      if (owner != null) owner.FireConnected(statusCode, description);
    }

    public override void t(int statusCode, string description){
      base.t(statusCode, description);
      if (owner != null) owner.FireDisconnected(statusCode, description);
    }
  }
}
