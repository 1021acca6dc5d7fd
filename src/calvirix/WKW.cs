/*
 * Builds reversal messages and reads reversal responses on top of Wnt. Reversal and
 * original-transaction details live in BitPad fields, and each setter passes a fixed maximum
 * length to the inherited B(). x() fills these fields from a response parsed by Wnq, and vs()
 * validates before calling base.cv(). cW() writes a separator-delimited message into dtc, choosing
 * the header, codes and optional tagged groups from ve(), vN(), br(), BR() and the card type. Base
 * events are forwarded to a WEh owner when one was given.
 */
using System.Runtime.InteropServices;

namespace calvirix
{
  internal sealed class WKW : Wnt{
    /// <summary>
    /// Set through xk() or the TreatDebitMasterCardAsVisa key; in cW() it suppresses the 033 group
    /// for card type 2 on reversal advice.
    /// </summary>
    private bool treatDebitMasterCardAsVisa;
    /// <summary>
    /// Setter lengths for these fields: approval codes 6, retrieval number 12, auth sources 1,
    /// amounts 12, dates and times 6, transaction id 15, reversal indicator 30, reversal reference
    /// 9, reversal network 4, validation code 8.
    /// </summary>
    private BitPad approvalCode = new BitPad();
    private BitPad retrievalNumber = new BitPad();
    private BitPad authSource = new BitPad();
    private BitPad authorizedAmount = new BitPad();
    private BitPad reversalAmount = new BitPad();
    private BitPad transactionDate = new BitPad();
    private BitPad transactionTime = new BitPad();
    private BitPad transactionId = new BitPad();
    private BitPad originalReference = new BitPad();
    private BitPad originalApprovalCode = new BitPad();
    private BitPad originalAuthSource = new BitPad();
    private BitPad reversalIndicator = new BitPad();
    private BitPad reversalReference = new BitPad();
    private BitPad reversalNetwork = new BitPad();
    private BitPad originalDate = new BitPad();
    private BitPad originalTime = new BitPad();
    private BitPad validationCode = new BitPad();
    private WEh owner;
    /// <summary>
    /// Range 0 to 5 through xc(); read as ve() by ValidateReversal, cW() and ReversalMessageCode().
    /// </summary>
    internal int ebr;
    /// <summary>
    /// Range 0 to 3 through xx(); read as vN() to choose the 033 group value.
    /// </summary>
    internal int e;
    private int batchNumber;
    /// <summary>
    /// Range 0 to 5 through xU(); turned into text by Wnq.tx in ReimbursementAttributeCode().
    /// </summary>
    private int reimbursementAttribute;
    public WKW(object ac, object ad)
    :base(ac, ad) {
      if (ac is WEh) {
      	      owner = (WEh) ac; 
      }
      // The reset runs through the z() override, and an ru from it is ignored; the flag is cleared
      // after the reset.
      try {
        ((Wnm) this).z();
      } catch ( ru ){ }
      treatDebitMasterCardAsVisa = false;
    }

    public WFZ B(){
      return this.F(); 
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
    /// <summary>
    /// After the base reset, empties the approval code, retrieval number, the bm() value, reversal
    /// amount, transaction date, time and id, and bv().
    /// </summary>
    public override void z(){
      base.z();
      this.k("");
      this.V("");
      this.R("");
      this.h("");
      this.E("");
      this.Y("");
      this.F("");
      this.bv("");
    }

    /// <summary>
    /// Copies a response into this object through the setters, so each value is cut to its setter's
    /// length. Always returns 0.
    /// </summary>
    public int x(string response) {
      int result = 0;
      Wnq parser = new Wnq();
      parser.tO(response);
      this.k(parser.qA());
      this.V(parser.wA());
      this.R(parser.qF());
      this.B(parser.wn());
      // Reversal amount falls back to wq(), the same value stored as the authorized amount, when
      // wm() is empty.
      if (this.q(parser.wm()) > 0) {
         this.h(parser.wm());
      } else {
         this.h(parser.wq());
      }

      this.n(parser.wq());
      this.E(parser.ww());
      this.Y(parser.wy());
      this.F(parser.wU());
      this.s(parser.ql());
      // When wr() is M or K by B(), qt("@") is called on the parser before wr() is read again for
      // bh().
      if (base.B(parser.wr(), "M") == 0 || base.B(parser.wr(), "K") == 0) {
         parser.qt("@");
      }

      this.bh(parser.wr());
      this.dtb.J(parser.qv());
      this.dtb.i(parser.wF());

      // A failure setting these two card values is ignored, so the rest of the response is still
      // copied.
      try {
         this.dtb.w(parser.Un());
         this.dtb.g(parser.Uk());
      } catch (ru) {
      }

      this.xV(parser.w());
      this.oX(parser.wl());
      this.xP(parser.o());
      this.xR(parser.n());
      this.xU(parser.s());
      this.xt(parser.i());
      this.E(parser.qc());
      // Copied only when there are at most 12 entries. The list is walked from the last index
      // down, passing each entry to p(index, ...) and then removing it, so a removal never shifts
      // an index still to be visited; with 3 entries the order is 2, 1, 0.
      BitPad list = new BitPad();
      list.k(parser.yq());
      if (list.J() <= 12) {
         for(int index = list.J() - 1; index >= 0; --index) {
            this.p(index, list.qc(index));
            list.qj(index);
         }
      }

      this.bT(parser.qD());
      this.bk(parser.qH());
      this.oA(parser.UF());
      this.jh(parser.yp());
      this.of(parser.ym());
      // A negative qk() means absent and leaves o() unchanged.
      if (parser.qk() >= 0) {
         this.o(parser.qk());
      }

      if (this.q(parser.qx()) > 0) {
         this.jo(parser.qx());
      }

      if (this.q(parser.wc()) >= 0) {
         this.bv(parser.wc());
      }

      return result;
   }

    public string Y(){
       return approvalCode.o();}
    public string s(){
       return retrievalNumber.o();}
    /// <summary>
    /// base.vK() is the inherited member, not the vK() below that returns reimbursementAttribute.
    /// </summary>
    public string Q(){
       return base.vK();}
    public string L(){
       return authSource.o();}
    public string vj(){
       return authorizedAmount.o();}
    public string vv(){
       return reversalAmount.o();}
    public string vc(){
       return transactionDate.o();}
    public string vf(){
       return transactionTime.o();}
    public string vG(){
       return transactionId.o();}
    public int ve(){
       return ebr;}
    public int vN(){
       return e;}
    public string va(){
       return originalReference.o();}
    public string vU(){
       return originalApprovalCode.o();}
    public string vX(){
       return originalAuthSource.o();}
    public string vD(){
       return reversalIndicator.o();}
    public string vW(){
       return reversalReference.o();}
    public string vB(){
       return reversalNetwork.o();}
    public string vY(){
       return originalDate.o();}
    public string vI(){
       return originalTime.o();}
    public int vH(){
       return batchNumber;}
    public int vK(){
       return reimbursementAttribute;}
    public bool vm(){
       return treatDebitMasterCardAsVisa;}
    public int k(string bb){
       return B(approvalCode, bb, 6);}
    public int V(string bb){
       return B(retrievalNumber, bb, 12);}
    /// <summary>
    /// Delegates to bm() rather than a field of this class.
    /// </summary>
    public int R(string bb){
       return bm(bb);}
    public int B(string bb){
       return B(authSource, bb, 1);}
    public int n(string bb){
       return B(authorizedAmount, bb, 12);}
    public int h(string bb){
       return B(reversalAmount, bb, 12);}
    public int E(string bb){
       return B(transactionDate, bb, 6);}
    public int Y(string bb){
       return B(transactionTime, bb, 6);}
    public int F(string bb){
       return B(transactionId, bb, 15);}
    /// <summary>
    /// Accepts 0 to 5. cW() treats 1 to 3 as reversal advice and 3 and 4 as timeout, so 3 counts as
    /// both.
    /// </summary>
    public int xc(int bb){
      switch (bb){
        case 0:case 1:case 2:case 3:case 4:case 5:
          break;
        default: throw new ru(593, "Invalid ReversalType.");}
      ebr = bb;
      return 0;}
    public int xx(int bb){
      switch (bb){
        case 0:case 1:case 2:case 3:
          break;
        default: throw new ru(593, "Invalid ReversalCode.");}
      e = bb;
      return 0;}
    public void xk(bool bb){
      treatDebitMasterCardAsVisa = bb;
    }

    public int xV(string bb){
       return B(originalReference, bb, 12);}
    public int xP(string bb){
       return B(originalApprovalCode, bb, 6);}
    public int xR(string bb){
       return B(originalAuthSource, bb, 1);}
    public int xS(string bb){
       return B(reversalIndicator, bb, 30);}
    public int xB(string bb){
       return B(reversalReference, bb, 9);}
    public int xm(string bb){
       return B(reversalNetwork, bb, 4);}
    public int xG(string bb){
       return B(originalDate, bb, 6);}
    public int xn(string bb){
       return B(originalTime, bb, 6);}
    /// <summary>
    /// Values outside 0 to 5 throw error 503.
    /// </summary>
    public int xU(int eb){
      if (eb < 0 || eb >= 6) throw new ru(503, "Invalid value for ReimbursementAttribute.");
      reimbursementAttribute = eb;
      return 0;}
    /// <summary>
    /// Accepts 0 through 999 and throws 503 otherwise.
    /// </summary>
    public int xh(int eb){
      if (eb < 0 || eb > 999) throw new ru(503, "BatchNumber must be between 1 and 999.");
      batchNumber = eb;
      return 0;}
    public int xt(string bb){
       return B(validationCode, bb, 8);}
    /// <summary>
    /// Provides the text written at the end of the reversal-advice block in cW().
    /// </summary>
    string ReimbursementAttributeCode(){
       return Wnq.tx(vK());}
    /// <summary>
    /// Throws at the first failed rule and otherwise returns 0. It checks merchant fields as a
    /// group and a non-zero transaction number, and allows types 3 and 4 only when br() is 1. For
    /// BR() it requires a non-empty vo() and an FW() that F() matches to CB when set.
    /// </summary>
    private int ValidateReversal(){
      if (q(((Wnm) this).J()) > 0 && q(i()) > 0 && q(V()) > 0){
        if (((Wnm) this).J()[0] == ' ') throw new ru(593, "Merchant.Name cannot start with a space.");
        if (((Wnm) this).i()[0] == ' ') throw new ru(593, "Merchant.City cannot start with a space.");
        if (((Wnm) this).V()[0] == ' ') throw new ru(593, "Merchant.State cannot start with a space.");
      }
      else if (!(q(((Wnm) this).J()) == 0 && q(((Wnm) this).i()) == 0) || q(((Wnm) this).V()) != 0) throw new ru(593, "Merchant Name, City, and State must ALL be specified, or ALL be empty.");
      if (bi() == 0) throw new ru(593, "The TransactionNumber cannot be 0.");
      if (br() != 1 && (ve() == 3 || ve() == 4)) throw new ru(593, "Time Out Reversals are only supported by the Heartland Processor.");
      if (BR() && !(q(vo()) > 0)) throw new ru(593, "ECI is required for Bill Payment Reversals.");
      if (BR() && q(FW()) > 0 && F(FW(), "CB") != 0) {
        throw new ru(593, "The BusinessApplicationId cannot be different from 'CB' for Bill Payment Transactions.");
      }
      return 0;}
    /// <summary>
    /// A validation failure propagates before base.cv() is reached.
    /// </summary>
    public int vs(){
      ValidateReversal();
      return base.cv();}

    /// <summary>
    /// Clears dtc and writes every field in order, returning base.duA.J(dtc). Byte 28 separates
    /// groups and byte 29 opens each tagged group. Empty groups still get their separator, as in
    /// the timeout branch, so later groups keep their position.
    /// </summary>
    public override int cW(){
      // For example, ve() of 3 makes both flags true, giving header T and 4 and no original
      // approval data; ve() of 0 makes both false, giving D and 0.
      bool isReversalAdvice = ve() == 1 || ve() == 2 || ve() == 3;
      bool isTimeoutReversal = ve() == 4 || ve() == 3;
      int cardType = CreditCard.E(dtb.C());
      // When br() is 1, reversal advice sets bh() to Z before any field is written.
      if (br() == 1 && isReversalAdvice) bh("Z");
      dtc.h();
      // Byte 2 opens the message and byte 3 closes it at the end.
      base.duA.i(dtc, (byte) 2);
      base.duA.F(dtc, isReversalAdvice ? 'T' : 'D');
      base.duA.F(dtc, isReversalAdvice ? '4' : '0');
      base.duA.F(dtc, '.');
      base.duA.F(dtc, ((Wnm) this).F(), 6);
      base.duA.F(dtc, base.Q(), 12);
      base.duA.F(dtc, ((Wnm) this).Z(), 4);
      base.duA.F(dtc, bt(), 4);
      base.duA.g(dtc, bF(), 1);
      base.duA.g(dtc, bD(), 1);
      base.duA.F(dtc, w(), 3);
      base.duA.F(dtc, ((Wnm) this).g(), 3);
      base.duA.g(dtc, bu(), 9);
      base.duA.F(dtc, ((Wnm) this).s(), 2);
      base.duA.F(dtc, bb(), 3);
      base.duA.F(dtc, this.h(), 4);
      // Advice writes N; otherwise a timeout writes L() and other types write base.vK().
      if (isReversalAdvice) base.duA.g(dtc, "N", 1);
      else base.duA.g(dtc, isTimeoutReversal ? L() : base.vK(), 1);
      base.duA.u(dtc, bi(), 4);
      base.duA.g(dtc, ReversalMessageCode(), 2);
      base.duA.g(dtc, base.vv(), 1);
      // When br() is 1 and bw() is positive, the card block is replaced by z, v, bw() in two
      // characters, a separator and the retrieval number s().
      if (br() == 1 && bw() > 0){
        base.duA.g(dtc, "z", 1);
        base.duA.g(dtc, "v", 1);
        base.duA.F(dtc, bw(), 2, '0', 2);
        base.duA.i(dtc, (byte) 28);
        base.duA.g(dtc, s(), 12);
      }
      else{
        // For advice or br() 1, dtb.g() is remapped: 0 becomes 2, 1 becomes 3, and anything other
        // than 2 or 3 becomes 4.
        if (isReversalAdvice || br() == 1){
          if (dtb.g() == 0) dtb.i(2);
          else if (dtb.g() == 1) dtb.i(3);
          else if (dtb.g() != 2 && dtb.g() != 3) dtb.i(4);
        }
        // br() 0 writes vH() when set, else X for dtb.u() or g() 2, T for dtb.s() or g() 3, else
        // @; other processors use Wbn.ld(dtb.g()).
        if (br() == 0){
          if (q(base.vH()) > 0) base.duA.g(dtc, base.vH(), 1);
          else if (dtb.u() || dtb.g() == 2) base.duA.g(dtc, "X", 1);
          else if (dtb.s() || dtb.g() == 3) base.duA.g(dtc, "T", 1);
          else base.duA.g(dtc, "@", 1);
        }
        else base.duA.g(dtc, Wbn.ld(dtb.g()), 1);
        // With dtb.n() false and a non-empty dtb.p(), dtb.h() runs before dtb.C() is written into
        // 22 characters.
        if (!dtb.n() && q(dtb.p()) != 0) dtb.h();
        base.duA.m(dtc, dtb.C(), 22, '\0', 0);
        base.duA.i(dtc, (byte) 28);
        base.duA.u(dtc, dtb.L(), 2);
        base.duA.u(dtc, dtb.Y(), 2);
      }
      base.duA.i(dtc, (byte) 28);
      dtc.E(28);
      dtc.E(28);
      dtc.E(28);
      // The trim loops on the stored reversalAmount itself, so the value stays changed after this
      // call.
      if (br() == 1) TrimLeadingZeros(reversalAmount);
      dtc.x(vv());
      dtc.E(28);
      // Timeouts leave the authorized-amount group empty; others write vj(), or 0 when it is
      // empty.
      if (!isTimeoutReversal){
        BitPad amount = new BitPad();
        amount.k(vj());
        if (q(vj()) == 0) amount.k("0");
        dtc.x(amount.o());
      }
      dtc.E(28);
      // For br() 1, industry 5 and card types 1 or 7, M() values 1, 2 and 3 write D, B and S, and
      // anything else writes a space, followed by H and o() in two characters.
      if (br() == 1 && bg() == 5 && (cardType == 1 || cardType == 7)){
        switch (M()){
          case 1:
            dtc.w('D');
            break;
          case 2:
            dtc.w('B');
            break;
          case 3:
            dtc.w('S');
            break;
          default:
            dtc.w(' ');
            break;}
        dtc.w('H');
        base.duA.u(dtc, o(), 2);
      }
      if (br() == 0 && BR() && (cardType == 1 || cardType == 7)) dtc.x(" B00"); 
      dtc.E(28);
      // Industry type 4 writes p() as the 13-character field and other types write i(); the group
      // appears only if one of the three values is non-empty.
      if (bg() == 4){
        if (q(((Wnm) this).J()) > 0 || q(((Wnm) this).p()) > 0 || q(V()) > 0){
          base.duA.g(dtc, ((Wnm) this).J(), 25);
          base.duA.g(dtc, ((Wnm) this).p(), 13);
          base.duA.g(dtc, V(), 2);
        }
      }
      else{
        if (q(((Wnm) this).J()) > 0 || q(i()) > 0 || q(V()) > 0){
          base.duA.g(dtc, ((Wnm) this).J(), 25);
          base.duA.g(dtc, i(), 13);
          base.duA.g(dtc, V(), 2);
        }
      }
      // Timeouts write two empty groups in place of the transaction id and original authorization
      // data.
      if (ve() == 4 || ve() == 3){
        dtc.E(28);
        dtc.E(28);
      }
      else{
        dtc.E(28);
        base.duA.g(dtc, vG(), 15);
        dtc.E(28);
        base.duA.g(dtc, Y(), 6);
        base.duA.g(dtc, vc(), 6);
        base.duA.g(dtc, vf(), 6);
        base.duA.g(dtc, s(), 12);
      }
      dtc.E(28);
      if (isReversalAdvice){
        // An empty reversal indicator defaults to GV when br() is 1, else K; timeout advice skips
        // the original approval code and auth source.
        if (q(vD()) == 0){
          if (br() == 1) xS("GV");
          else xS("K");}
        if (!isTimeoutReversal){
          base.duA.g(dtc, vU(), 6);
          base.duA.g(dtc, vX(), 1);
        }
        dtc.E(28);
        base.duA.u(dtc, vD());
        dtc.E(28);
        base.duA.u(dtc, vW());
        base.duA.u(dtc, vB());
        dtc.E(28);
        base.duA.F(dtc, vY(), 6);
        base.duA.F(dtc, vI(), 6);
        base.duA.u(dtc, vH(), 3);
        dtc.x(ReimbursementAttributeCode());
        dtc.E(28);
      }
      Eo(dtc);
      if (base.Q.J() > 0){
        base.duA.i(dtc, (byte) 29);
        dtc.x("014");
        dtc.x(vo());
      }
      if ((cardType == 1 || cardType == 7) && q(BW()) > 0){
        base.duA.i(dtc, (byte) 29);
        dtc.x("018");
        dtc.x(BW());
      }
      if (q(Bc()) > 0){
        base.duA.i(dtc, (byte) 29);
        dtc.x("025");
        dtc.x(Bc());
        base.duA.i(dtc, (byte) 28);
      }
      if (base.vs()){
        base.duA.i(dtc, (byte) 29);
        base.duA.u(dtc, "022");
      }
      if (q(EE(cardType)) > 0){
        base.duA.i(dtc, (byte) 29);
        base.duA.u(dtc, "026");
        base.duA.u(dtc, EE(cardType));
        base.duA.i(dtc, (byte) 28);
      }
      if (q(BF()) > 0 || q(BB()) > 0){
        base.duA.i(dtc, (byte) 29);
        // od() runs when BF() is set, but only BB() is written after the 027 tag.
        if (q(BF()) > 0) od();
        dtc.x("027");
        base.duA.g(dtc, BB(), 12);
      }
      // Only outside br() 1, for card type 2 with vN() above 0: code 3 writes 34, code 1 writes
      // 17, and code 2 writes 32. Reversal advice with vm() true skips the group.
      if (br() != 1 && vN() > 0 && CreditCard.E(dtb.C()) == 2){
        if (isReversalAdvice && vm()){}
        else{
          dtc.E(29);
          dtc.x("033");
          if (vN() == 3) dtc.x("34");
          else if (vN() == 1) dtc.x("17");
          else dtc.x("32");
        }
      }
      if (CreditCard.E(dtb.C()) == 1 || CreditCard.E(dtb.C()) == 7){
        base.duA.i(dtc, (byte) 29);
        dtc.x("034");
      }
      if (q(bs()) > 0){
        dtc.E(29);
        dtc.x("049");
        base.duA.u(dtc, bs());
        base.duA.i(dtc, (byte) 28);
      }
      if (q(vd()) > 0){
        dtc.E(29);
        dtc.x("056");
        base.duA.m(dtc, vd(), 4, '0', 2);
      }
      // With br() 1, a BL() longer than 4 throws. Otherwise, when BA() is set, FN() is written and
      // oh(false) is called afterwards.
      if (br() == 1 && q(BL()) > 0){
        if (q(BL()) > 4) throw new ru(593, "HeartlandDeviceId must be 4 characters or less.");
        dtc.E(29);
        dtc.x("062");
        dtc.x("002");
        base.duA.g(dtc, BL(), 4);
      }
      else if (BA()){
        dtc.E(29);
        dtc.x("062");
        base.duA.u(dtc, FN());
        base.duA.i(dtc, (byte) 28);
        oh(false);
      }
      if (br() == 0){
        if ((cardType == 1 || cardType == 7) && BR() && q(FW()) > 0){
          dtc.E(29);
          dtc.x("073");
          base.duA.u(dtc, FW());
        }
      }
      if (br() == 0 && q(FZ()) > 0){
        dtc.E(29);
        dtc.x("075");
        base.duA.u(dtc, FZ());
        base.duA.i(dtc, (byte) 28);
      }
      if (br() == 0 && (cardType == 2 || cardType == 8) && q(MB()) > 0){
        dtc.E(29);
        dtc.x("083");
        base.duA.u(dtc, MB());
        base.duA.i(dtc, (byte) 28);
      }
      base.duA.i(dtc, (byte) 3);
      return base.duA.J(dtc);}
    /// <summary>
    /// BR() gives 6V when dut is set, else 5V. Otherwise ve() 0 to 4 map to 59, A3, A4, AZ and 5Z,
    /// and 5 gives CW or CV. Either branch clears dut when it reads it set, so a second call
    /// returns the non-dut code.
    /// </summary>
    string ReversalMessageCode(){
      if (BR()){
        if (dut){
          dut = false;
          return "6V";}
        else return "5V";}
      else{
        switch (ve()){
          case 0:
            return "59";
          case 1:
            return "A3";
          case 2:
            return "A4";
          case 3:
            return "AZ";
          case 4:
            return "5Z";
          case 5:
            if (dut){
              dut = false;
              return "CW";}
            return "CV";
          default:
            return "  ";
        }
      }
    }

    /// <summary>
    /// Removes characters with qm(1) while A("0") holds, and always returns 0.
    /// </summary>
    int TrimLeadingZeros(BitPad value){
      int result = 0;
      while (value.A("0")) value.qm(1);
      return result;}
    /// <summary>
    /// Parses base.ct() with a new Wnq and writes the reversal amount into two parser fields and
    /// the authorized amount into one. The result goes into mS through tE, and mS.o() is returned.
    /// </summary>
    public override string ct(){
      Wnq parser = new Wnq();
      string detail = base.ct();
      parser.tO(detail);
      parser.qn(vv());
      parser.hw(vv());
      parser.hI(vj());
      parser.qC(true);
      parser.tE(mS);
      return mS.o();
    }

    protected internal override string j(FunctionArguments entry){
      // GetDetailAggregate is read-only; when e() is false it falls through to base.j().
      if (entry.E("GetDetailAggregate")){ if (entry.e()) return ct();}
      else if (entry.E("TreatDebitMasterCardAsVisa")){
        if (entry.e()) return this.vm().ToString() ?? "";
        xk(entry.g());
        return "";
      }
      return base.j(entry);
    }
  }
}
