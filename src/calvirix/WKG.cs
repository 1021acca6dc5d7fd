/*
 * Prepares and validates authorization requests on top of Wnt. The constructor resets state
 * through z(), and setters and j() record options. cv() or i() then pick the industry type and the
 * codes passed to bm, bv and bh from card presence, dtb, EMV values and dut. Each then runs
 * ValidateAuthorization and only after that calls base.cv(). Base events are forwarded to the WEX
 * owner when the constructor received one. cardPresent and cardholderId are shared by cv(), i()
 * and j(); z() sets cardPresent back to true and empties cardholderId.
 */
namespace calvirix
{
  internal sealed class WKG : Wnt {
    /// <summary>
    /// Set by n() and read by the parameterless F(); cv() and i() use it to choose the industry
    /// type and the bh() code.
    /// </summary>
    private bool cardPresent;
    /// <summary>
    /// Single-character cardholder id; only j() enforces the one-character limit, and cv() and i()
    /// pass it to bh() only when non-empty, overriding the code chosen earlier.
    /// </summary>
    private BitPad cardholderId = new BitPad();
    /// <summary>
    /// Null unless the first constructor argument is a WEX; each forwarding override checks for
    /// null, so events are dropped when there is no owner.
    /// </summary>
    private WEX owner;
    public WKG(object ac, object ad)
	:base(ac, ad) {
      if (ac is WEX) {
      	      owner = (WEX) ac; 
      }
      // The cast still dispatches to the z() override below; an ru thrown while resetting is
      // swallowed so construction completes.
      try {
        ((Wnm) this).z();
      }
      catch (ru) {
      }
    }
    public WFZ u(){
       return base.F(); 
    }
    /// <summary>
    /// Always returns 0.
    /// </summary>
    public int n(bool value){
      cardPresent = value;
      return 0;}
    /// <summary>
    /// Stores the value without the one-character check that j() applies.
    /// </summary>
    public override int cS(string value){
      cardholderId.k(value);
      return 0;
    }
    public bool F(){
      return cardPresent;
    }
    /// <summary>
    /// Industry type 4 is rejected with error 502; any other value is passed on to s().
    /// </summary>
    public int F(int industryType){
      if (industryType == 4) throw new ru(502, "Invalid IndustryType.");
      return s(industryType);
    }
    /// <summary>
    /// Runs the base reset first so these defaults overwrite it; the last steps set cardPresent to
    /// true and empty cardholderId.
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
      bn("");
      Z("");
      bb("");
      mU.N();
      bo("");
      bd("");
      A("");
      bc("");
      bX(false);
      dtb.x();
      w("");
      R("");
      Y("0");
      ((Wnm) this).E(0);
      F(1);
      n(true);
      cardholderId.N();
    }
    /// <summary>
    /// Throws ru at the first rule that fails and otherwise returns 0; cv() and i() call it after
    /// choosing codes, so the checks see final values.
    /// </summary>
    int ValidateAuthorization(){
      be();
      int cardType = base.duA.w(dtb);
      switch (dtm.qt(0)){
        case 'N':case 'P':case 'R':case 'Y':
          break;
        case 'I':
          if (!(this.C.J() != 0 && r.J() != 0 && dth.J() != 0 && m.J() != 0) || dtg.J() == 0)
            throw new ru(593, "You must set the IncrementalTransId, ApprovalCode, RetrievalNumber, TransactionDate and TransactionTime configuration settings with the data of the authorization you wish to increment.");
          break;
        default: throw new ru(593, "Invalid ACI.");
      }
      // When vo() is non-empty and the card is present, a request that is not BR() must also have
      // a non-empty x() and vI() true.
      if (q(vo()) > 0){
        if (F()){
          if (!BR()){
            if (q(x()) <= 0 || !vI()) throw new ru(593, "The ECI property is not valid for Retail transactions.");
          }
        }
      }
      if (q(dtb.p()) == 0 && q(dtb.C()) == 0) throw new ru(593, "You must specify track data or a card number to authorize a transaction.");
      // Industry types 4, 5, 8 and 9, the ones i() sets, may carry a zero amount; every other type
      // needs a non-zero dtl.C().
      if (vB() != 4 && vB() != 5 && vB() != 8 && vB() != 9){
        if (dtl.C() == 0) throw new ru(593, "You must send a non-zero TransactionAmount.");
      }
      // With oc() set, only card types 1, 2, 7 and 8 and industry types 1, 2 and 3 are accepted.
      if (oc()){
        if (cardType != 1 && cardType != 7 && cardType != 2 && cardType != 8)
          throw new ru(511, "Quasi-Cash is supported in Visa or MasterCard transactions only.");
        if (bg() != 1 && bg() != 2 && bg() != 3) throw new ru(511, "Quasi-Cash is only supported in the Retail, Restaurant, and Grocery Store industry types.");
      }
      // Name, city and state are checked as a group; when all three are non-empty, none may begin
      // with a space.
      if (q(((Wnm) this).J()) > 0 && q(base.i()) > 0 && q(V()) > 0){
        if (((Wnm) this).J()[0] == ' ') throw new ru(593, "Merchant.Name cannot start with a space.");
        if (base.i()[0] == ' ') throw new ru(593, "Merchant.City cannot start with a space.");
        if (((Wnm) this).V()[0] == ' ') throw new ru(593, "Merchant.State cannot start with a space.");
      }
      else if (!(q(((Wnm) this).J()) == 0 && q(base.i()) == 0) || q(((Wnm) this).V()) != 0) throw new ru(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
      if (bi() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
      if (q(ve()) > 0 && !vs()) throw new ru(593, "CashOverAmount requires the support of partial auths (AllowPartialAuths = true).");
      if (br() == 1 && bw() > 0 && q(bc()) == 0)
        throw new ru(593, "You must specify the HeartlandKeyBlock value when using Heartland E3 Encryption.");
      if (br() == 0 && q(BN()) > 0 && F())
        throw new ru(593, "TSYS Token transactions are only applicable when CardPresent is set to 'False'.");
      // When vI() is set and x() is non-empty, card types 1 and 7 need vU() or vd(), and types 4,
      // 5, 6 and 9 need A() and s() when B(MK(), ...) returns 0 for P, R or A.
      if (vI() && q(x()) > 0){
        if (cardType == 1 || cardType == 7){
          if (q(vU()) == 0 && q(vd()) == 0){
            throw new ru(593, "For Visa MIT transactions you must specify either the POSEnvironmentIndicator OR MessageReasonCode.");
          }
        }
        else if (cardType == 4 || cardType == 5 || cardType == 6 || cardType == 9){
          if ((B(MK(), "P") == 0 || B(MK(), "R") == 0 || B(MK(), "A") == 0) && (q(A()) == 0 || q(this.s()) == 0)){
            throw new ru(593, "For Discover MIT transactions with TransactionStatus (P) Partial Shipment, (R) Recurring Payment, or (A) Re-authorize you must specify both the OriginalAmount and the OriginalAmountAccountType.");
          }
        }
      }
      if (BR() && q(FW()) > 0 && F(FW(), "CB") != 0) {
        throw new ru(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
      }
      return 0;
    }
    /// <summary>
    /// Industry type: W gives 6 or 7, dtb.n() with no card present gives 0 or 2, and anything else
    /// gives 1 or 3, taking the higher value when dut is set. For example, with W false, dtb.n()
    /// true, card not present and dut set, the result is bg(2).
    /// </summary>
    public override int cv(){
      if (dtm.x("P")) bm("Y");
      bh("@");
      if (W) bg(dut ? 7 : 6);
      else if (dtb.n() && !F()) bg(dut ? 2 : 0);
      else bg(dut ? 3 : 1);
      // When dtb.n() is true, the codes depend on card presence. Otherwise a cardholderId of C or
      // D clears only w(), and any other id clears both w() and R() unless BJ() is true.
      if (dtb.n()){
        if (!dtm.x("I") && (bg() == 5 || bg() == 6 || bg() == 7)) bm("P");
        if (!F()){
          if (bg() == 1 || bg() == 5 || bg() == 2) bv("1");
          bh("N");
        }
        else{
          if (q(J()) > 0 || q(Z()) > 0) bh("M");
          if (W) bh("@");
        }
      }
      else{
        if (cardholderId.x("C") || cardholderId.x("D")){
          w("");
        }
        else if (!BJ()){
          w("");
          R("");
        }
      }
      // Having all three EMV values that j() exposes as EMVData, EMVOnlinePIN and EMVOnlineKSN
      // replaces the earlier bh() code with K.
      if (q(vZ()) > 0 && q(BK()) > 0 && q(Bv()) > 0){
        bh("K");
      }
      if (br() == 0 && W && q(Fp()) == 0 && (base.duA.w(dtb) == 2 || base.duA.w(dtb) == 8)){
        jo("F");
      }
      // dut and W are cleared before validation, so they only affect codes chosen in this call.
      dut = false;
      W = false;
      om(F());
      ValidateAuthorization();
      // A non-empty cardholder id replaces whatever bh() code was chosen above.
      if (cardholderId.J() > 0) bh(cardholderId.o());
      return base.cv();
    }
    /// <summary>
    /// Reached through the AuthenticateCard key in j(). BU() selects 8 or 9, otherwise 4 or 5, with
    /// dut choosing the higher; these types are exempt from the non-zero amount rule. dut is
    /// cleared only after validation here.
    /// </summary>
    public int i(){
      if (BU()) bg((dut) ? 9 : 8);
      else bg((dut) ? 5 : 4);
      if (dtb.n() && F() && br() == 1) bh("M");
      else if (!F()) bh("N");
      else bh("@");
      Y("0");
      bm("Y");
      om(F());
      ValidateAuthorization();
      if (cardholderId.J() > 0) bh(cardholderId.o());
      dut = false;
      return base.cv();
    }
    /// <summary>
    /// The forwarding overrides below do nothing without an owner; D and t run the base handler
    /// before notifying the owner.
    /// </summary>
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

    public override void b(string Authorized, string ApprovalCode, string ResponseReceivedTime, string MaskedPAN){
      if (owner != null) owner.FireResponse(Authorized, ApprovalCode, ResponseReceivedTime, MaskedPAN);
    }
    /// <summary>
    /// For each known key, entry.e() true returns the current value, otherwise the value from
    /// entry.F() or entry.g() is stored and an empty string returned. Unknown keys, and the
    /// read-only keys when e() is false, fall through to base.j().
    /// </summary>
    protected internal override string j(FunctionArguments entry){
      if (entry.E("AuthenticateCard")){
        // Runs the whole i() request and returns its integer result as text.
        if (entry.e()) return i().ToString() ?? "";
      }
      else if (entry.E("CardholderId")){
        if (entry.e()) return cardholderId.o();
        // Empty values pass this check; only values longer than one character are rejected.
        if (entry.F().Length > 1) throw new ru(593, "CardholderId must be one character in length.");
        cardholderId.k(entry.F());
        return "";
      }
      else if (entry.E("EMVData")){
        if (entry.e()) return vZ();
        bU(entry.F());
        return "";
      }
      else if (entry.E("EMVOnlinePIN")){
        if (entry.e()) return BK();
        bq(entry.F());
        return "";
      }
      else if (entry.E("EMVOnlineKSN")){
        if (entry.e()) return Bv();
        bZ(entry.F());
        return "";
      }
      else if (entry.E("ResponseEMVData")){
        if (entry.e()) return MZ();
      }
      else if (entry.E("IsBillPayment")){
        // Booleans are reported as the strings True or False.
        if (entry.e()) return BR() ? "True" : "False";
        oA(entry.g());
        return "";
      }
      else if (entry.E("IsBalanceInquiry")){
        if (entry.e()) return BU() ? "True" : "False";
        od(entry.g());
        return "";
      }
      else if (entry.E("BusinessApplicationId")){
        if (entry.e()) return FW();
        jh(entry.F());
        return "";
      }
      else if (entry.E("ResponseLedgerBalance")){
        if (entry.e()) return Me();
      }
      else if (entry.E("ResponseAvailableBalance")){
        if (entry.e()) return MN();
      }
      return base.j(entry);
    }
  }
}
