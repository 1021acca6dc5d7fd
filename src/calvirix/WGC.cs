namespace calvirix {
  using System;
  /// <summary>
  /// Healthcare and e-commerce card request builder. Public industry values 0 to 3 are kept here
  /// while the base class holds its own codes 1, 3, 4 and 6; SU and St translate between the two.
  /// </summary>
  internal sealed class WGC : calvirix.WGt {
    private int industryType;
    protected internal bool isDebit = false;
    protected internal calvirix.BitPad totalMedicalAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad prescriptionAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad visionAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad clinicAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad dentalAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad copayAmount = new calvirix.BitPad();
    protected internal calvirix.BitPad ecommUrl = new calvirix.BitPad();
    protected internal calvirix.BitPad custServicePhone = new calvirix.BitPad();
    private calvirix.BitPad eci = new calvirix.BitPad();
    private calvirix.WaG eventHandler = null;
    /// <summary>
    /// Constructor which sets parameters.
    /// </summary>
    /// <param name="obj">Contains the object with which to get callbacks.</param>
    /// <param name="obj2">Contains any data to be stored and recalled on callback events.</param>
    public WGC(object obj, object obj2) : base(obj, obj2) {
      // Callbacks reach the client only when the callback object implements WaG; any other object
      // leaves eventHandler null and every Fire method below does nothing.
      if (obj is calvirix.WaG) {
        eventHandler = ((calvirix.WaG)(obj));
      }
      try {
        // z resets the base and sets industry 0. The ru it can throw is swallowed so construction
        // always succeeds.
        z();
      }
      catch (calvirix.ru ) {
      }
    }
    /// <summary>
    /// Returns the persistent communication object maintained by this instance.
    /// </summary>
    /// <returns>Returns the communication object.</returns>
    public calvirix.WGi F() {
      return (base.R());
    }

    /// <summary>
    /// Sets the industry type and passes the matching value to the base class.
    /// </summary>
    /// <param name="industry">The industry type.</param>
    /// <returns>Zero on success.</returns>
    public override int SU(int industry) {
      // Maps public industry to base codes: 0 to 1, 1 to 3, 2 to 4, 3 to 6. Any other value throws
      // before industryType changes, so the two stay in step.
      if (industry == 0) {
        base.SU(1);
      }
      else if (industry == 1) {
        base.SU(3);
      }
      else if (industry == 2) {
        base.SU(4);
      }
      else if (industry == 3) {
        base.SU(6);
      }
      else {
        throw new calvirix.ru(593, "Invalid industry type.");
      }
      industryType = industry;
      return 0;
    }

    /// <summary>
    /// Returns the industry type.
    /// </summary>
    /// <returns>The industry type.</returns>
    public override int SS() {
      return industryType;
    }

    #region public methods
    /// <summary>
    /// Determine whether the transaction is flagged as a debit transaction.
    /// </summary>
    /// <returns>True if transaction is a debit transaction.</returns>
    public bool x() {
      // The debit flag alone is not enough: both the PIN data and the key serial number must also
      // be non-empty.
      return isDebit && q(RC()) > 0 && q(RI()) > 0;
    }

    /// <summary>
    /// Set the healthcare clinic amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void n(string amount) {
      // An empty string is accepted so an amount can be cleared; anything else must pass the ZK
      // format check. Values longer than 12 characters go to cwf.m.
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(clinicAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "ClinicAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the value of the clinic amount that has been set.
    /// </summary>
    /// <returns>The clinic amount.</returns>
    public string n() {
      return clinicAmount.o();
    }

    /// <summary>
    /// Set the dental portion of the total healthcare amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void F(String amount) {
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(dentalAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "DentalAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the dental portion of the total healthcare amount that has been set.
    /// </summary>
    /// <returns>The dental amount.</returns>
    public string i() {
      return dentalAmount.o();
    }

    /// <summary>
    /// Set the healthcare prescriptions portion of the total healthcare amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void E(string amount) {
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(prescriptionAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "PrescriptionAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the healthcare prescriptions portion of the total healthcare amount that has been set.
    /// </summary>
    /// <returns>Healthcare prescriptions amount.</returns>
    public string J() {
      return prescriptionAmount.o();
    }

    /// <summary>
    /// Set the healthcare total amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void u(string amount) {
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(totalMedicalAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "TotalMedicalAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the value of the total healthcare amount that has been set.
    /// </summary>
    /// <returns>The total amount.</returns>
    public string p() {
      return totalMedicalAmount.o();
    }

    /// <summary>
    /// Set the optical portion of the total healthcare amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void L(string amount) {
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(visionAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "VisionAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the optical portion of the total healthcare amount that has been set.
    /// </summary>
    /// <returns>Healthcare optical portion amount.</returns>
    public string R() {
      return visionAmount.o();
    }

    /// <summary>
    /// Set the healthcare copay amount.
    /// </summary>
    /// <param name="amount">The amount as a string, formatted as a positive integer with an 
    /// implied decimal point.</param>
    public void C(string amount) {
      if (q(amount) == 0 || ((calvirix.ZK)this).F(amount)) {
        cwf.m(copayAmount, amount, 12);
      }
      else {
        throw new calvirix.ru(593, "CopayAmount must be formatted as a positive integer with an implied decimal point.");
      }
    }

    /// <summary>
    /// Returns the copay portion of the total healthcare amount that has been set.
    /// </summary>
    /// <returns>The copay amount.</returns>
    public string E() {
      return copayAmount.o();
    }

    /// <summary>
    /// Set the storefront web site URL.
    /// </summary>
    /// <param name="url">The web site URL.</param>
    public void h(string url) {
      // The URL goes through cwf.F with a length of 32, unlike the phone number, which is stored
      // without a length check.
      cwf.F(ecommUrl, url, 32, 0);
    }

    /// <summary>
    /// Returns the storefront web site URL that has been set.
    /// </summary>
    /// <returns>Storefront web site URL.</returns>
    public string h() {
      return ecommUrl.o();
    }

    /// <summary>
    /// Sets the customer service phone number.
    /// </summary>
    /// <param name="phonenumber">The phone number.</param>
    public void s(string phonenumber) {
      custServicePhone.k(phonenumber);
    }

    /// <summary>
    /// Returns the customer service phone number that has been set.
    /// </summary>
    /// <returns>The customer service phone number.</returns>
    public string Q() {
      return custServicePhone.o();
    }
    #endregion

    #region internal and protected methods
    /// <summary>
    /// Resets all attributes.
    /// </summary>
    public override void z() {
      base.z();
      // SU(0) must run after base.z so the base industry code is set to 1 again after the base
      // reset.
      SU(0);
      Ql(true);
      isDebit = false;
      totalMedicalAmount = new calvirix.BitPad();
      prescriptionAmount = new calvirix.BitPad();
      visionAmount = new calvirix.BitPad();
      clinicAmount = new calvirix.BitPad();
      dentalAmount = new calvirix.BitPad();
      copayAmount = new calvirix.BitPad();
      ecommUrl = new calvirix.BitPad();
      custServicePhone = new calvirix.BitPad();
      eci = new calvirix.BitPad();
    }

    /// <summary>
    /// Sets the Industry value based on the string value from the constructor.
    /// </summary>
    /// <param name="industry">The industry, taken from the constructor.</param>
    public override void St(String industry) {
      base.St(industry);
      // Base code 0 means no industry was given and leaves industryType as it is. Any other code
      // outside 1, 3, 4 and 6 throws.
      if (base.SS() != 0) {
        switch (base.SS()) {
          case 1:
            industryType = 0;
            break;
          case 3:
            industryType = 1;
            break;
          case 4:
            industryType = 2;
            break;
          case 6:
            industryType = 3;
            break;
          default:
            throw new calvirix.ru(593, "Invalid industry type.");
        }
      }
    }

    /// <summary>
    /// Groups are written in a fixed order, and the credit-only groups are added only when RH() is
    /// "Credit". Changing the order changes the request layout.
    /// </summary>
    public override int Dr(calvirix.FieldList ju) {
      calvirix.BitPad xml = new calvirix.BitPad();
      Dj(xml);
      QT(xml);
      QG(xml);
      Sv(xml);
      i(xml);
      lj(xml);
      QH(xml);
      Qa(xml);
      SP(xml);
      if (F(RH(), "Credit") == 0) {
        SW(xml);
        QC(xml);
        QZ(xml);
        lx(xml);
        lQ(xml);
        ll(xml);
      }
      Sb(xml);
      M(xml, ju);
      vq();
      return 0;
    }

    /// <summary>
    /// Replace return response attributes with any request attributes that may be set.
    /// </summary>
    protected internal override void Sy() {
      // The debit type is set before base.Sy so the base sees "Debit" when PIN data and KSN are
      // both present.
      if (x())
        QQ("Debit");
      base.Sy();
      // For each field, a non-empty response value overwrites the request value; otherwise the
      // request value is copied into the response.
      if (!(q(k().LT())>0)) {
        k().lU(RH());
      }
      else {
        QQ(k().LT());
      }
      if (!(q(k().Jm())>0)) {
        k().Os(clinicAmount.o());
      }
      else {
        clinicAmount.k(k().Jm());
      }
      if (!(q(k().JT())>0)) {
        k().OU(copayAmount.o());
      }
      else {
        copayAmount.k(k().JT());
      }
      if (!(q(k().JB())>0)) {
        k().OV(dentalAmount.o());
      }
      else {
        dentalAmount.k(k().JB());
      }
      if (!(q(k().Ju())>0)) {
        k().Oi(totalMedicalAmount.o());
      }
      else {
        // Total medical amount is an exception. A response total replaces the request only when no
        // request total was set. When both exist, the request total wins only for U of 2, or U of
        // 7 with base.n() not 1.
        if (!(q(totalMedicalAmount.o())>0)) {
          totalMedicalAmount.k(k().Ju());
        }
        else {
          if (U == 2 || U == 7 && !(base.n() == 1)) {
            k().Oi(totalMedicalAmount.o());
          }
        }
      }
      if (!(q(k().Jn())>0)) {
        k().OE(prescriptionAmount.o());
      }
      else {
        prescriptionAmount.k(k().Jn());
      }
      if (!(q(k().JK())>0)) {
        k().Oa(visionAmount.o());
      }
      else {
        visionAmount.k(k().JK());
      }
      if (!(q(k().iG())>0)) {
        k().hk(eci.o());
      }
      else {
        eci.k(k().iG());
      }
      if (!(q(k().iq())>0)) {
        k().hJ(ecommUrl.o());
      }
      else {
        ecommUrl.k(k().iq());
      }
      if (!(q(k().iA())>0)) {
        k().hb(custServicePhone.o());
      }
      else {
        custServicePhone.k(k().iA());
      }
    }

    protected internal override void Sv(calvirix.BitPad xmlBuilder) {
      // PIN data is sent for debit, or for credit when kw() holds. Only U values 1, 3, 5 or 6 fill
      // the group; for other U values an empty group is passed to F.
      if ((F(RH(), "Credit") == 0 && kw()) || (F(RH(), "Debit") == 0)) {
        calvirix.BitPad xml = new calvirix.BitPad();
        if (!(U != 1 && U != 3 && U != 5) || U == 6) {
          xml.p("<PINGrp>");
          cwf.J(xml, "PINData", RC());
          cwf.J(xml, "KeySerialNumData", RI());
          xml.p("</PINGrp>");
        }
        F(xmlBuilder, xml, "<PINGrp>");
      }
    }

    protected internal void i(calvirix.BitPad xmlBuilder) {
      calvirix.BitPad xml = new calvirix.BitPad();
      bool flag = false;
      // U of 1, 3 or 5, or U of 7 with base.p() not 1, sends every non-empty healthcare amount. U
      // of 2, or U of 7 with base.p() of 1, sends only the total.
      if (!(U != 1 && U != 3 && U != 5) ||
          (U == 7 && !(base.p() == 1))) {
        if (q(n()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", n());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Clinical");
          // flag makes PartAuthrztnApprvlCapablt appear at most once, in the first group written.
          // It is left out for U of 5 or base.p() of 2.
          if (U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        if (q(E()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", E());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Copay");
          if (!flag && U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        if (q(i()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", i());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Dental");
          if (!flag && U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        if (q(p()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", p());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Hltcare");
          if (!flag && U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        if (q(J()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", J());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "RX");
          if (!flag && U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        if (q(R()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", R());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Vision");
          if (!flag && U != 5 && !(base.p() == 2)) {
            cwf.J(xml, "PartAuthrztnApprvlCapablt", ((calvirix.ZK)this).o() ? "1" : "0");
            flag = true;
          }
          xml.p("</AddtlAmtGrp>");
        }
        xmlBuilder.L(xml.o(), xml.J());
      }
      else if (U == 2 || (U == 7 && base.p() == 1)) {
        if (q(p()) > 0) {
          xml.p("<AddtlAmtGrp>");
          cwf.J(xml, "AddAmt", p());
          cwf.J(xml, "AddAmtCrncy", d());
          cwf.J(xml, "AddAmtType", "Hltcare");
          xml.p("</AddtlAmtGrp>");
        }
        xmlBuilder.L(xml.o(), xml.J());
      }
      QK(xmlBuilder);
    }

    protected internal override void SP(calvirix.BitPad xmlBuilder) {
      // E-commerce data applies only to industry 2 or 3. EcommTxnInd and EcommURL are written only
      // for industry 2.
      if(SS() == 2 || SS() == 3) {
        calvirix.BitPad xml = new calvirix.BitPad();
        xml.p("<EcommGrp>");
        if (!(U != 1 && U != 2 && U != 3 && U != 5 && U != 6 && U != 7) ||
            U == 4) {
          if (SS() == 2) {
            cwf.J(xml, "EcommTxnInd", eci.o());
          }
        }
        if (!(U != 2 && U != 3 && U != 5 && U != 1) ||
            U == 7) {
          cwf.J(xml, "CustSvcPhoneNumber", custServicePhone.o());
          if (SS() == 2) {
            cwf.J(xml, "EcommURL", ecommUrl.o());
          }
        }
        xml.p("</EcommGrp>");
        F(xmlBuilder, xml, "<EcommGrp>");
      }
    }

    /// <summary>
    /// Handles the IsDebit, EMVOnlinePIN, EMVOnlineKSN and ECI settings. functionArguments.e()
    /// selects a read; otherwise the value is written and an empty string is returned. Other names
    /// go to the base.
    /// </summary>
    protected internal override String j(calvirix.FunctionArguments functionArguments) {
      if (functionArguments.E("IsDebit")) {
        if (functionArguments.e()) {
          return isDebit ? "True" : "False";
        } else {
          isDebit = functionArguments.g();
          return "";
        }
      }
      else if (functionArguments.E("EMVOnlinePIN")) {
        if (functionArguments.e()) {
          return (RC());
        } else {
          base.u(functionArguments.F());
          return "";
        }
      }
      else if (functionArguments.E("EMVOnlineKSN")) {
        if (functionArguments.e()) {
          return (RI());
        } else {
          QY(functionArguments.F());
          return "";
        }
      }
      else if (functionArguments.E("ECI")) {
        if (functionArguments.e()) {
          return (eci.o());
        } else {
          eci.k(functionArguments.F());
          return "";
        }
      }
      return (base.j(functionArguments));
    }

    /// <summary>
    /// Pre-transmission check for required fields.
    /// </summary>
    public override int Sf() {
      // Any component amount needs a total. For example, copay "500" with no total throws.
      if (q(p()) == 0 && (q(E()) > 0 || q(i()) > 0 || q(n()) > 0 ||
          q(R()) > 0 || q(J()) > 0)) {
        throw new calvirix.ru(593, "You must set TotalMedicalAmount for " +
            "healthcare transactions!");
      }
      // Amounts are compared through rP.n. Transaction amount 1000 with total 1500 throws; equal
      // amounts pass.
      if (((calvirix.rP)this).n(Y()) < ((calvirix.rP)this).n(p())) {
        throw new calvirix.ru(593,
            "The TotalMedicalAmount cannot exceed the TransactionAmount.");
      }
      return (base.Sf());
    }
    #endregion

    #region for asynchronous processing
    /// <summary>
    /// For firing status updates back to the client application.
    /// </summary>
    /// <param name="status">A status message.</param>
    public override void Dq(String status) {
      if (eventHandler != null) eventHandler.FireStatus(status);
    }

    /// <summary>
    /// For firing errors back up to the client application.
    /// </summary>
    /// <param name="errno">Contains an error number.</param>
    /// <param name="errmsg">Contains the error message.</param>
    public override void f(int errno, String errmsg) {
      if (eventHandler != null) eventHandler.FireError(errno, errmsg);
    }

    /// <summary>
    /// For firing connection events back up to the client application.
    /// </summary>
    /// <param name="code">Contains a code indicating the connection that fired the event.</param>
    ///  <param name="msg">Contains a message indicating the event.</param>
    public override void D(int code, String msg) {
      if (eventHandler != null) eventHandler.FireConnected(code, msg);
    }

    /// <summary>
    /// For firing connection closings back to the client application.
    /// </summary>
    /// <param name="code">Contains a code indicating the connection that fired the event.</param>
    /// <param name="msg">Contains a message indicating the event.</param>
    public override void t(int code, String msg) {
      if (eventHandler != null) eventHandler.FireDisconnected(code, msg);
    }

    /// <summary>
    /// For firing raw data packets back to the client application.
    /// </summary>
    /// <param name="data">The raw data packet.</param>
    public override void Da(byte[] data) {
      if (eventHandler != null) eventHandler.FireDataPacketIn(data);
    }

    /// <summary>
    /// For firing raw data packets back to the client application.
    /// </summary>
    /// <param name="data">The raw data packet.</param>
    public override void Dz(byte[] data) {
      if (eventHandler != null) eventHandler.FireDataPacketOut(data);
    }
    #endregion
  }
}
