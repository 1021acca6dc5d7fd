/*
 * Sends debit transactions and reporting requests to a payment gateway's web service by posting
 * named request fields, then parses the XML that comes back into simple value holders. WWC is the
 * shared base. It keeps the server, user name, password and term type, and builds the request URL
 * in o(path). It also copies the raw reply into G and turns a SOAP-style fault or an ERROR element
 * into an ru exception. WWX posts one ProcessDebitCard request and passes its WWh response to k().
 * WWZ posts reporting requests and builds WWJ summary rows or WWi transaction rows from the
 * document that T() leaves in X. Every request runs in the same order: vj(0) and state resets,
 * request fields through u(name, value), o(path), then parsing.
 */
using System;
using ibc160i;
using ibc160n;
using ibc160y;
using ibc160o;
using ibc160l;
using ibc160r;
using ibc160b;
using ibc160d;
using ibc160j;
using ibc160k;
using ibc160p;
using ibc160q;
using landeria;
using quadenex;
using ibc160f;
using ibc160g;
using System.Security;
using ibc160t;
using System.ComponentModel.Design;

namespace calvirix {
/// <summary>
/// Holds twenty-one BitPad text fields and one flag, each read or written by its own method. A
/// getter and a setter that share a name usually touch different fields: u() reads value01 while
/// u(string) writes value07, and F() reads value02 while F(string) writes value08. Pair accessors
/// by the field they use, not by their name.
/// </summary>
internal class WWq : System.ICloneable {
  
  /// <summary>
  /// Starts an instance in the same state that SN() restores.
  /// </summary>
  public WWq() {
    SN();
  }
  public string u() {
    return value01.o();
  }
  
  public string F() {
    return value02.o();
  }
  
  public string h() {
    return value03.o();
  }
  
  public string i() {
    return value04.o();
  }
  
  public string g() {
    return value05.o();
  }
  
  public string w() {
    return value06.o();
  }
  
  public string s() {
    return value07.o();
  }
  
  public string J() {
    return value08.o();
  }
  
  public string Q() {
    return value09.o();
  }
  
  public string p() {
    return value10.o();
  }
  
  public string V() {
    return value11.o();
  }
  
  public string Z() {
    return value12.o();
  }
  
  public string bt() {
    return value13.o();
  }
  
  public string bb() {
    return value14.o();
  }
  
  public string bu() {
    return value16.o();
  }
  
  public bool bF() {
    return flag;
  }
  
  public string bh() {
    return value17.o();
  }
  
  public string bX() {
    return value18.o();
  }
  
  public string bi() {
    return value19.o();
  }
  
  public string bg() {
    return value20.o();
  }
  
  public string bD() {
    return value21.o();
  }
  
  public int n(string value) {
    return value20.k(value);
  }
  
  public int T(string value) {
    return value01.k(value);
  }
  
  public int g(string value) {
    return value02.k(value);
  }
  
  public int i(string value) {
    return value03.k(value);
  }
  
  public int J(string value) {
    return value04.k(value);
  }
  
  public int h(string value) {
    return value05.k(value);
  }
  
  public int p(string value) {
    return value06.k(value);
  }
  
  public int u(string value) {
    return value07.k(value);
  }
  
  public int F(string value) {
    return value08.k(value);
  }
  
  public int x(string value) {
    return value09.k(value);
  }
  
  public int Z(string value) {
    return value10.k(value);
  }
  
  public int Tn(string value) {
    return value11.k(value);
  }
  
  public int TT(string value) {
    return value12.k(value);
  }
  
  public int Tg(string value) {
    return value13.k(value);
  }
  
  public int Ty(string value) {
    return value14.k(value);
  }
  
  public int Tb(string value) {
    return value15.k(value);
  }
  
  public int Tr(string value) {
    return value16.k(value);
  }
  
  public int Ti(string value) {
    return value17.k(value);
  }
  
  public int TW(string value) {
    return value18.k(value);
  }
  
  public int Tl(string value) {
    return value19.k(value);
  }
  
  public int Tc(string value) {
    return value21.k(value);
  }
  
  /// <summary>
  /// flag is set to false before parsing, so any text that bool.Parse rejects leaves it false. That
  /// covers null, "yes" and "1". "True" and " false " parse as expected, because bool.Parse ignores
  /// case and surrounding white space. The return value is always 0, so callers cannot tell whether
  /// the text was accepted.
  /// </summary>
  public int TJ(string value) {
    flag = false;
    try {
      flag = bool.Parse(value);
    }
    catch (System.Exception) {
    }
    return 0;
  }
  
  /// <summary>
  /// Calls N() on every pad and sets flag to false. The constructor calls it, and WWX.z() and
  /// WWX.p() call it on the response object, so a reply always starts from this state before a new
  /// request is sent.
  /// </summary>
  public virtual int SN() {
    value01.N();
    value02.N();
    value03.N();
    value04.N();
    value05.N();
    value06.N();
    value07.N();
    value08.N();
    value09.N();
    value10.N();
    value11.N();
    value12.N();
    value13.N();
    value14.N();
    value15.N();
    value16.N();
    flag = false;
    value17.N();
    value18.N();
    value19.N();
    value20.N();
    value21.N();
    return 0;
  }
  
  /// <summary>
  /// The copy gets BitPad fields of its own, holding the same text as the original.
  /// </summary>
  public object Clone() {
    return BitPad.OwnFields(this, MemberwiseClone());
  }
  private BitPad value01 = new BitPad();
  private BitPad value02 = new BitPad();
  private BitPad value03 = new BitPad();
  private BitPad value04 = new BitPad();
  private BitPad value05 = new BitPad();
  private BitPad value06 = new BitPad();
  private BitPad value07 = new BitPad();
  private BitPad value08 = new BitPad();
  private BitPad value09 = new BitPad();
  private BitPad value10 = new BitPad();
  private BitPad value11 = new BitPad();
  private BitPad value12 = new BitPad();
  private BitPad value13 = new BitPad();
  private BitPad value14 = new BitPad();
  private BitPad value15 = new BitPad();
  private BitPad value16 = new BitPad();
  private bool flag;
  private BitPad value17 = new BitPad();
  private BitPad value18 = new BitPad();
  private BitPad value19 = new BitPad();
  private BitPad value20 = new BitPad();
  private BitPad value21 = new BitPad();
}
/// <summary>
/// Base of the gateway clients. W holds the user name, y the password, n the server, djt the term
/// type and G the raw reply. X is the parser that later parsing steps read.
/// </summary>
internal class WWC : Jq {
  
  public WWC(object owner, object context) : base(owner, context) {
  }
  
  public string L() {
    return W.o();
  }
  
  public string Y() {
    return y.o();
  }
  
  public string k() {
    return this.n.o();
  }
  
  /// <summary>
  /// When no term type is stored (djt.J() is 0), a fixed default code is returned instead of the
  /// pad's text. So z(), which stores an empty term type, makes this getter return that code.
  /// </summary>
  public string u() {
    if (djt.J() == 0) {
      return "2CU";
    }
    else {
      return djt.o();
    }
  }
  
  public int L(string userName) {
    return W.k(userName);
  }
  
  public void Y(string password) {
    y.k(password);
  }
  
  public int k(string server) {
    return this.n.k(server);
  }
  
  public int u(string termType) {
    return djt.k(termType);
  }
  
  /// <summary>
  /// Records one request field by handing the pair to L(name, value). It always returns 0, so a
  /// caller cannot see whether the field was accepted.
  /// </summary>
  protected internal int u(string name, string value) {
    this.L(name, value);
    return 0;
  }
  
  /// <summary>
  /// Raw reply text, made by passing Wy() through rm.bc(). o(path) copies it into G after each
  /// post.
  /// </summary>
  protected internal string o() {
    return rm.bc(this.Wy());
  }
  
  /// <summary>
  /// Posts the stored request fields to the server URL joined with path, and leaves the raw reply
  /// in G. If the server pad is empty (J() is 0), ru(-1) is thrown before anything is sent. The
  /// return value is always 0; failure is reported only by exceptions.
  /// </summary>
  protected internal int o(string path) {
    int result = 0;
    BitPad url = new BitPad();
    if (this.n.J() == 0)
      throw new ru(-1, "You must specify the URL to a Global Payments transaction server in the Server property.");
    url.k(this.n.o());
    // A '/' goes in only when url.F("/") is false and path does not already begin with '/'.
    // Because of short-circuiting, path[0] is read only in that case, so an empty path throws
    // IndexOutOfRangeException only then.
    if (!url.F("/") && !(path[0] == '/')) {
      url.m('/');
    }
    url.p(path);
    try {
      try {
        B(url.o());
      }
      catch (ru ex) {
        G.k(o());
        this.E();
        if (ex.u() == 151 && G.J() > 0) {
          T();
        }
        throw ex;
      }
    }
    finally {
      // The finally block copies the reply into G again, so G holds it after a successful post as
      // well; on the error path this repeats the earlier copy.
      G.k(o());
    }
    return result;
  }
  
  /// <summary>
  /// Restores the connection defaults: base state; N() on the reply, user name and password; a
  /// fresh parser; the default gateway server; an empty term type, so u() falls back to its default
  /// code; qg(0) and hr(true). The derived z() overrides call it.
  /// </summary>
  public virtual void z() {
    base.z();
    djs = false;
    G.N();
    W.N();
    y.N();
    X.i();
    this.n.k("https://api.globalpay.com");
    this.u("");
    qg(0L);
    this.hr(true);
  }
  
  /// <summary>
  /// Appends one named value to output through WbK.q. WWX.p() builds its ExtData fragment with it.
  /// </summary>
  protected internal int B(BitPad output, string name, string value) {
    return WbK.q(output, name, value);
  }
  
  protected internal int F(BitPad output, string name, int value) {
    return WbK.h(output, name, value);
  }
  
  /// <summary>
  /// Turns a gateway boolean string into a bool; null gives false. Otherwise the text is copied
  /// into a pad and q() is applied. The result is true when A("t") or x("1") holds, and false for
  /// anything else. WWZ.F() uses it for CardPresent, Settled and Voided.
  /// </summary>
  protected internal static bool E(string value) {
    if (value != null) {
      BitPad text = new BitPad();
      text.k(value);
      text.q();
      if (text.A("t") || text.x("1")) {
        return true;
      }
    }
    return false;
  }
  
  /// <summary>
  /// Checks the raw reply G for /Envelope/Body/Fault. If G does not parse (ru), it returns 0
  /// without throwing, so the caller's original exception survives. It throws only when the fault
  /// reason has a positive q() length; with no fault or an empty reason it returns 0.
  /// </summary>
  private int E() {
    Cu parser = new Cu(null, new object());
    parser.vD(true);
    try {
      parser.vG(G.o());
    }
    catch (ru) {
      return 0;
    }
    if (parser.vY("/Envelope/Body/Fault")) {
      string faultCode = djr.L(parser, "/Envelope/Body/Fault/Code/Value");
      string faultReason = djr.L(parser, "/Envelope/Body/Fault/Reason/Text");
      string faultDetail = djr.L(parser, "/Envelope/Body/Fault/Detail/Text");
      if (q(faultReason) > 0)
        throw new ru(-1, faultReason);
    }
    return 0;
  }
  
  /// <summary>
  /// Unwraps a reply whose root element /string holds a second XML document as its text. Any
  /// exception while loading G makes it return 0 quietly. A reply without /string is thrown whole
  /// inside an ru.
  /// </summary>
  protected internal int T() {
    X.i();
    int result = 0;
    BitPad inner = new BitPad();
    X.vD(true);
    try {
      X.vW(G.o());
    }
    catch (System.Exception) {
      return 0;
    }
    if (!X.vY("/string")) {
      throw new ru(-1, G.o());
    }
    // The inner text is loaded into X as a new document. An /ERROR element is thrown with its
    // text, and a document without a root throws a parse message that includes the inner text.
    // Otherwise X is left after vH("/") holding the inner document, which WWZ.C() and WWZ.F() then
    // read under /Reporting.
    X.vH("/string");
    inner.k(X.cW());
    X.i();
    X.vD(true);
    X.vW(inner.o());
    if (X.vY("/ERROR")) {
      X.vH("/ERROR");
      throw new ru(-1, X.cW());
    }
    if (!X.vY("/")) {
      BitPad message = new BitPad();
      message.p("Error parsing String response: ");
      message.p(inner.o());
      throw new ru(-1, message.o());
    }
    X.vH("/");
    return result;
  }
  
  /// <summary>
  /// Configuration by setting name. RawRequest and RawResponse only read, returning oI() and o().
  /// TermType is read when setting.e() is true, and otherwise written from setting.F() with ""
  /// returned. Any other name goes to the base class; WWZ overrides this again for its search
  /// settings.
  /// </summary>
  protected internal override string j(FunctionArguments setting) {
    if (setting.E("RawRequest"))
      return oI();
    else if (setting.E("RawResponse"))
      return o();
    else if (setting.E("TermType")) {
      if (setting.e())
        return u() ?? "";
      else {
        u(setting.F());
        return "";
      }
    }
    else
      return base.j(setting);
  }
  protected internal bool djs;
  /// <summary>
  /// Raw text of the last reply. o(path) fills it, and E() and T() read it.
  /// </summary>
  protected internal BitPad G = new BitPad();
  protected internal BitPad W = new BitPad();
  protected internal BitPad y = new BitPad();
  protected internal BitPad n = new BitPad();
  /// <summary>
  /// Parser kept across calls. T() loads the unwrapped reply into it, and reporting reads its rows
  /// from it.
  /// </summary>
  protected internal Cu X = new Cu(null, new object());
  /// <summary>
  /// Reads one value from X by path. Reporting calls it with a path containing [%i] and the row
  /// index.
  /// </summary>
  protected internal WEJ djr = new WEJ();
  protected internal BitPad djt = new BitPad();
}
/// <summary>
/// Debit transaction client. It keeps the key serial number, PIN and cash-back amount, and sends
/// either a sale or a return through p(). The reply goes into a WWh that B() exposes.
/// </summary>
internal sealed class WWX : WWL {
  
  internal Wat dju = null;
  /// <summary>
  /// Errors and status reach the owner only when the owner is a Wat; otherwise f() and n(string)
  /// drop them. z() runs last, so fields start at their defaults.
  /// </summary>
  public WWX(object owner, object context) : base(owner, context) {
    if (owner is Wat)
      dju = (Wat)owner;
    z();
  }
  
  public override void f(int code, string description) {
    if (dju != null)
      dju.FireError(code, description);
  }
  
  public void n(string message) {
    if (dju != null)
      dju.FireStatus(message);
  }
  
  public WWh B() {
    return response;
  }
  
  public string Y() {
    return keySerialNumber.o();
  }
  
  public string s() {
    return pin.o();
  }
  
  public string Q() {
    return cashBackAmount.o();
  }
  
  /// <summary>
  /// Stores the key serial number. When the stored value has J() equal to 20 and A("FFFF") holds,
  /// qm(4) is applied to it; any other value is kept as given. The return value is always 0, unlike
  /// the other setters, which return k()'s result.
  /// </summary>
  public int F(string value) {
    int result = 0;
    keySerialNumber.k(value);
    if (keySerialNumber.J() == 20 && keySerialNumber.A("FFFF")) {
      keySerialNumber.qm(4);
    }
    return result;
  }
  
  public int E(string value) {
    return pin.k(value);
  }
  
  public int u(string value) {
    return cashBackAmount.k(value);
  }
  
  /// <summary>
  /// Sends a sale: transactionKind 0, an empty PNRef, and the cash-back amount included.
  /// </summary>
  public int L() {
    return p(0, "");
  }
  
  /// <summary>
  /// Sends a return. When q(pnRef) is 0, for example for an empty string, ru 593 is thrown before
  /// any state is reset or any request is built.
  /// </summary>
  public int L(string pnRef) {
    if (q(pnRef) == 0)
      throw new ru(593, "The PNRef parameter is required for debit returns.");
    return p(1, pnRef);
  }
  
  public override void z() {
    base.z();
    response.SN();
    pin.N();
    cashBackAmount.N();
  }
  
  /// <summary>
  /// Builds and posts one ProcessDebitCard request; transactionKind 0 is a Sale and any other value
  /// a Return. vj, G, the response and X are reset first, so a throw at any later step leaves an
  /// empty response instead of the previous one.
  /// </summary>
  private int p(int transactionKind, string pnRef) {
    int result = 0;
    vj(0);
    G.N();
    response.SN();
    ((WWC)this).X.i();
    BitPad extData = new BitPad();
    // djd.g() must be 0 or 1; any other value throws before djd.h() runs or any field is added.
    if (djd.g() != 0 && !(djd.g() == 1))
      throw new ru(-1, "Debit transactions cannot be manually entered.");
    djd.h();
    // ExtData is an XML fragment assembled from named values: term type, Force (F when t is set, T
    // otherwise), key serial number and the EMV switch.
    B(extData, "TermType", ((WWC)this).u());
    B(extData, "Force", (t) ? "F" : "T");
    B(extData, "KeySerialNumber", Y());
    B(extData, "EMVEnabled", (b) ? "True" : "False");
    // With EMV enabled (b), the entry source from u() picks EntryMode: 0 gives EMV, 1 gives
    // EMVContactless and 4 gives EMVSwipe; any other source throws. A DeviceCapability block then
    // carries PinCapable from dja and ContactOnly from djb.
    if (b) {
      switch (this.u()) {
        case 0: 
          B(extData, "EntryMode", "EMV");
          break;
        case 1: 
          B(extData, "EntryMode", "EMVContactless");
          break;
        case 4: 
          B(extData, "EntryMode", "EMVSwipe");
          break;
        default: 
          throw new ru(-1, "EMVEntryDataSource must be specified.");
      }
      extData.p("<DeviceCapability>\r\n");
      B(extData, "PinCapable", (dja) ? "true" : "false");
      B(extData, "ContactOnly", (djb) ? "true" : "false");
      extData.p("\r\n</DeviceCapability>\r\n");
    }
    
    // Source 4 is refused unless EMV is enabled. With EMV on, the switch above has already
    // accepted it.
    if (this.u() == 4 && !b)
      throw new ru(-1, "When processing swipe entry fallback transactions, the EMVCapable configuration setting must be set to True.");
    // EMVData is added only when dix has content (J() above 0); its value comes from J().
    if (dix.J() > 0) {
      B(extData, "EMVData", this.J());
    }
    // The gateway reads these fields by exact name. For a sale PNRef is empty and CashBackAmt
    // carries Q(); for a return PNRef carries pnRef and CashBackAmt is empty. SureChargeAmt is
    // always sent empty.
    this.u("GlobalUserName", base.L());
    this.u("GlobalPassword", base.Y());
    this.u("TransType", (transactionKind == 0) ? "Sale" : "Return");
    this.u("CardNum", djd.C());
    this.u("ExpDate", djd.F());
    this.u("MagData", djd.p());
    this.u("NameOnCard", base.s());
    this.u("Amount", this.C());
    this.u("InvNum", T());
    this.u("PNRef", (transactionKind == 0) ? "" : pnRef);
    this.u("PIN", this.s());
    this.u("RegisterNum", this.n());
    this.u("SureChargeAmt", "");
    this.u("CashBackAmt", (transactionKind == 0) ? Q() : "");
    this.u("ExtData", extData.o());
    ((WWC)this).o("GlobalPay/transact.asmx/ProcessDebitCard");
    k((WWq)response);
    return result;
  }
  private WWh response = new WWh();
  private BitPad keySerialNumber = new BitPad();
  private BitPad pin = new BitPad();
  private BitPad cashBackAmount = new BitPad();
}
/// <summary>
/// Response holder for debit transactions. It adds nothing to WWq, so its fields and its SN() reset
/// come from there.
/// </summary>
internal sealed class WWh : WWq {
  
}
/// <summary>
/// Holds several text values and an enabled flag; Y(string) sets the flag from a loose yes/no
/// string.
/// </summary>
internal sealed class WWO : System.ICloneable {
  
  public WWO() {
    this.h();
  }
  public string n() {
    return this.first.o();
  }
  
  public string o() {
    return this.second.o();
  }
  
  public string E() {
    return third.o();
  }
  
  public string A() {
    return fourth.o();
  }
  
  public bool d() {
    return enabled;
  }
  
  public int k(string value) {
    return this.first.k(value);
  }
  
  public int B(string value) {
    return this.second.k(value);
  }
  
  public int p(string value) {
    return third.k(value);
  }
  
  public int V(string value) {
    return fourth.k(value);
  }
  
  public int E(string value) {
    return fifth.k(value);
  }
  
  /// <summary>
  /// Only the first character decides: '1', 'T', 'Y', 't' or 'y' turn enabled on. So "Yes", "true"
  /// and "1" give true, while "no", "0", null or "" give false. The return value is always 0.
  /// </summary>
  public int Y(string value) {
    if (value == null || value.Length == 0) {
      enabled = false;
      return 0;
    }
    else {
      switch (value[0]) {
        case '1':
        case 'T':
        case 'Y':
        case 't':
        case 'y':
          enabled = true;
          break;
        default: 
          enabled = false;
          break;
      }
      return 0;
    }
  }
  
  public int h() {
    enabled = false;
    this.first.N();
    this.second.N();
    third.N();
    fourth.N();
    return 0;
  }
  
  public object Clone() {
    return BitPad.OwnFields(this, MemberwiseClone());
  }
  private BitPad first = new BitPad();
  private BitPad second = new BitPad();
  private BitPad fourth = new BitPad();
  private BitPad fifth = new BitPad();
  private BitPad third = new BitPad();
  private bool enabled;
}
/// <summary>
/// Ordered list of name/value pairs (WWD), filled either from a comma-separated string or one pair
/// at a time.
/// </summary>
internal sealed class WWs {
  
  /// <summary>
  /// Replaces the list with a new Wbm instead of emptying it, so a list obtained earlier from F()
  /// keeps its old entries.
  /// </summary>
  public int B() {
    entries = new Wbm();
    return 0;
  }
  
  /// <summary>
  /// Replaces the list, then adds one WWD per comma-separated token. Each token is split at the
  /// index qp('=') returns: qc(index + 1) gives the value and qj(index) trims the name. A token
  /// with no '=' (index -1) keeps the value left by value.N(). Null or empty input leaves an empty
  /// list.
  /// </summary>
  public int h(string pairs) {
    B();
    if (pairs == null || pairs.Length == 0)
      return 0;
    else {
      JL tokenizer = new JL();
      BitPad name = new BitPad();
      BitPad value = new BitPad();
      tokenizer.T(pairs, ",");
      while (tokenizer.u()) {
        value.N();
        name.k(tokenizer.F());
        int index = name.qp('=');
        if (index == -1)
          value.N();
        else {
          value.k(name.qc(index + 1));
          name.qj(index);
        }
        
        WWD entry = new WWD(name.o(), value.o());
        entries.k((object)entry);
      }
      return 0;
    }
  }
  
  /// <summary>
  /// Searches in insertion order with exact, case-sensitive string.Equals, and the first match wins
  /// when a name repeats. It returns "" when nothing matches, so a missing name looks the same as
  /// an empty value.
  /// </summary>
  internal string R(string name) {
    for (int i = 0; i < entries.Count; i++) {
      WWD entry = (WWD)entries[i];
      if (entry.E().Equals(name))
        return entry.R();
    }
    return "";
  }
  
  public Wbm F() {
    return entries;
  }
  
  /// <summary>
  /// Appends without checking for an existing name, so R() still returns an earlier entry with the
  /// same name.
  /// </summary>
  public void k(string name, string value) {
    entries.k((object)new WWD(name, value));
  }
  private Wbm entries = new Wbm();
}
/// <summary>
/// One transaction row of a reporting reply, filled field by field by WWZ.F(). Accessor names do
/// not pair up: A() reads authAmount while A(string) writes expDate, and T() reads approvalCode
/// while T(string) writes street.
/// </summary>
internal sealed class WWi : System.ICloneable {
  
  public object Clone() {
    return BitPad.OwnFields(this, MemberwiseClone());
  }
  
  public string T() {
    return approvalCode.o();
  }
  
  public string A() {
    return authAmount.o();
  }
  
  public string C() {
    return avsResponse.o();
  }
  
  public string E() {
    return batchNumber.o();
  }
  
  public string V() {
    return expDate.o();
  }
  
  public string J() {
    return cardNumber.o();
  }
  
  public string g() {
    return cardType.o();
  }
  
  public string Q() {
    return this.cashBackAmount.o();
  }
  
  public string R() {
    return spare4.o();
  }
  
  public string i() {
    return customerId.o();
  }
  
  public string w() {
    return street.o();
  }
  
  public string B() {
    return postalCode.o();
  }
  
  public string F() {
    return cvResponse.o();
  }
  
  public string s() {
    return tipAmount.o();
  }
  
  public string Z() {
    return hostRefNum.o();
  }
  
  public string AT() {
    return invoice.o();
  }
  
  public string AA() {
    return lastModifiedDate.o();
  }
  
  public string AP() {
    return name.o();
  }
  
  public string Ay() {
    return originalPnRef.o();
  }
  
  public string AU() {
    return spare8.o();
  }
  
  public string AC() {
    return this.pnRef.o();
  }
  
  public string AE() {
    return this.spare9.o();
  }
  
  public string AV() {
    return register.o();
  }
  
  public string AK() {
    return spare10.o();
  }
  
  public string AJ() {
    return resultCode.o();
  }
  
  public string Al() {
    return result.o();
  }
  
  public string AN() {
    return this.spare11.o();
  }
  
  public bool Ag() {
    return settled;
  }
  
  public string AX() {
    return this.amount.o();
  }
  
  public string AO() {
    return this.createDate.o();
  }
  
  public string AH() {
    return spare14.o();
  }
  
  public string AQ() {
    return this.transactionType.o();
  }
  
  public string AR() {
    return userName.o();
  }
  
  public string Ai() {
    return rpNum.o();
  }
  
  public bool AD() {
    return voided;
  }
  
  public int Am() {
    return entryMode;
  }
  
  public bool Aw() {
    return cardPresent;
  }
  
  public string AB() {
    return spare15.o();
  }
  
  public string AF() {
    return tranId.o();
  }
  
  public int V(string value) {
    return approvalCode.k(value);
  }
  
  public int B(string value) {
    return authAmount.k(value);
  }
  
  public int F(string value) {
    return avsResponse.k(value);
  }
  
  public int E(string value) {
    return batchNumber.k(value);
  }
  
  public int A(string value) {
    return expDate.k(value);
  }
  
  public int s(string value) {
    return cardNumber.k(value);
  }
  
  public int M(string value) {
    return cardType.k(value);
  }
  
  public int Y(string value) {
    return this.cashBackAmount.k(value);
  }
  
  public int u(string value) {
    return customerId.k(value);
  }
  
  public int T(string value) {
    return street.k(value);
  }
  
  public int o(string value) {
    return postalCode.k(value);
  }
  
  public int p(string value) {
    return cvResponse.k(value);
  }
  
  public int i(string value) {
    return tipAmount.k(value);
  }
  
  public int x(string value) {
    return hostRefNum.k(value);
  }
  
  public int h(string value) {
    return invoice.k(value);
  }
  
  public int cV(string value) {
    return lastModifiedDate.k(value);
  }
  
  public int cc(string value) {
    return name.k(value);
  }
  
  public int cB(string value) {
    return originalPnRef.k(value);
  }
  
  public int cF(string value) {
    return this.pnRef.k(value);
  }
  
  public int cK(string value) {
    return register.k(value);
  }
  
  public int cE(string value) {
    return resultCode.k(value);
  }
  
  public int cl(string value) {
    return result.k(value);
  }
  
  public int cW(bool value) {
    settled = value;
    return 0;
  }
  
  public int cA(string value) {
    return this.amount.k(value);
  }
  
  public int cs(string value) {
    return this.createDate.k(value);
  }
  
  public int cM(string value) {
    return this.transactionType.k(value);
  }
  
  public int cj(string value) {
    return userName.k(value);
  }
  
  public int cY(string value) {
    return rpNum.k(value);
  }
  
  public int cN(bool value) {
    voided = value;
    return 0;
  }
  
  /// <summary>
  /// Maps the entry mode text to a code: i("Manual") gives 1, otherwise i("Swipe") gives 2,
  /// otherwise 0. Manual is tested first, so text that satisfies both gets 1. The return value is
  /// always 0.
  /// </summary>
  public int cq(string value) {
    BitPad mode = new BitPad();
    mode.k(value);
    if (mode.i("Manual"))
      entryMode = 1;
    else if (mode.i("Swipe"))
      entryMode = 2;
    else
      entryMode = 0;
    return 0;
  }
  
  public int cu(bool value) {
    cardPresent = value;
    return 0;
  }
  
  public int cG(string value) {
    return tranId.k(value);
  }
  
  /// <summary>
  /// Calls N() on every pad, sets settled, voided and cardPresent to false and entryMode to 0. The
  /// constructor runs it, so every new row starts in this state.
  /// </summary>
  public int As() {
    approvalCode.N();
    authAmount.N();
    spare1.N();
    avsResponse.N();
    spare2.N();
    spare3.N();
    batchNumber.N();
    expDate.N();
    cardNumber.N();
    cardType.N();
    this.cashBackAmount.N();
    spare4.N();
    customerId.N();
    street.N();
    postalCode.N();
    cvResponse.N();
    spare5.N();
    tipAmount.N();
    hostRefNum.N();
    this.spare6.N();
    spare7.N();
    invoice.N();
    lastModifiedDate.N();
    name.N();
    originalPnRef.N();
    spare8.N();
    this.pnRef.N();
    this.spare9.N();
    register.N();
    spare10.N();
    resultCode.N();
    result.N();
    this.spare11.N();
    settled = false;
    spare12.N();
    this.spare13.N();
    this.amount.N();
    this.createDate.N();
    spare14.N();
    this.transactionType.N();
    userName.N();
    rpNum.N();
    voided = false;
    entryMode = 0;
    cardPresent = false;
    spare15.N();
    tranId.N();
    return 0;
  }
  
  public WWi() {
    As();
  }
  private BitPad approvalCode = new BitPad();
  private BitPad authAmount = new BitPad();
  private BitPad spare1 = new BitPad();
  private BitPad avsResponse = new BitPad();
  private BitPad spare2 = new BitPad();
  private BitPad spare3 = new BitPad();
  private BitPad batchNumber = new BitPad();
  private BitPad expDate = new BitPad();
  private BitPad cardNumber = new BitPad();
  private BitPad cardType = new BitPad();
  private BitPad cashBackAmount = new BitPad();
  private BitPad spare4 = new BitPad();
  private BitPad customerId = new BitPad();
  private BitPad street = new BitPad();
  private BitPad postalCode = new BitPad();
  private BitPad cvResponse = new BitPad();
  private BitPad spare5 = new BitPad();
  private BitPad tipAmount = new BitPad();
  private BitPad hostRefNum = new BitPad();
  private BitPad spare6 = new BitPad();
  private BitPad spare7 = new BitPad();
  private BitPad invoice = new BitPad();
  private BitPad lastModifiedDate = new BitPad();
  private BitPad name = new BitPad();
  private BitPad originalPnRef = new BitPad();
  private BitPad spare8 = new BitPad();
  private BitPad pnRef = new BitPad();
  private BitPad spare9 = new BitPad();
  private BitPad register = new BitPad();
  private BitPad spare10 = new BitPad();
  private BitPad resultCode = new BitPad();
  private BitPad result = new BitPad();
  private BitPad spare11 = new BitPad();
  private BitPad spare12 = new BitPad();
  private BitPad spare13 = new BitPad();
  private BitPad amount = new BitPad();
  private BitPad createDate = new BitPad();
  private BitPad spare14 = new BitPad();
  private BitPad transactionType = new BitPad();
  private BitPad userName = new BitPad();
  private BitPad rpNum = new BitPad();
  private BitPad spare15 = new BitPad();
  private BitPad tranId = new BitPad();
  private bool settled;
  private bool voided;
  private int entryMode;
  private bool cardPresent;
}
/// <summary>
/// One name/value pair of a WWs list; E() returns the name and R() the value.
/// </summary>
internal sealed class WWD : System.ICloneable {
  
  public WWD() {
    k();
  }
  
  /// <summary>
  /// Stores both strings as given, with no null check. The parameterless constructor starts both at
  /// "".
  /// </summary>
  public WWD(string name, string value) {
    this.name = name;
    this.value = value;
  }
  
  public object Clone() {
    return BitPad.OwnFields(this, MemberwiseClone());
  }
  
  public string E() {
    return name;
  }
  
  public string R() {
    return value;
  }
  
  public void k() {
    name = "";
    value = "";
  }
  private string name = "";
  private string value = "";
}
/// <summary>
/// One summary line of a reporting reply, filled by WWZ.C(): label, authorised and settled amounts,
/// and the transaction and settle counts. w(int) writes settleCount, which p() reads, while w()
/// reads another field. n(int) writes transactionCount, which bF() reads.
/// </summary>
internal sealed class WWJ : System.ICloneable {
  
  public WWJ() {
    this.bh();
  }
  
  public object Clone() {
    return BitPad.OwnFields(this, MemberwiseClone());
  }
  
  public int E(string value) {
    return label.k(value);
  }
  
  public int R(string value) {
    return authAmount.k(value);
  }
  
  public int k(string value) {
    return settleAmount.k(value);
  }
  
  public int w(int value) {
    settleCount = value;
    return 0;
  }
  
  public int n(int value) {
    transactionCount = value;
    return 0;
  }
  
  public string u() {
    return label.o();
  }
  
  public string F() {
    return authAmount.o();
  }
  
  public string h() {
    return settleAmount.o();
  }
  
  public string i() {
    return spare1.o();
  }
  
  public string g() {
    return spare2.o();
  }
  
  public string w() {
    return spare3.o();
  }
  
  public string s() {
    return spare4.o();
  }
  
  public string J() {
    return spare6.o();
  }
  
  public int Q() {
    return spareCount1;
  }
  
  public int p() {
    return settleCount;
  }
  
  public int V() {
    return spareCount2;
  }
  
  public int Z() {
    return spareCount3;
  }
  
  public int bt() {
    return spareCount4;
  }
  
  public int bb() {
    return spareCount5;
  }
  
  public int bu() {
    return spareCount7;
  }
  
  public int bF() {
    return transactionCount;
  }
  
  /// <summary>
  /// Calls N() on every pad and sets every count to 0. The constructor runs it.
  /// </summary>
  public int bh() {
    label.N();
    authAmount.N();
    settleAmount.N();
    spare1.N();
    spare2.N();
    spare3.N();
    spare4.N();
    spare5.N();
    spare6.N();
    spare7.N();
    this.spare8.N();
    spare9.N();
    spareCount1 = 0;
    settleCount = 0;
    spareCount2 = 0;
    spareCount3 = 0;
    spareCount4 = 0;
    spareCount5 = 0;
    spareCount6 = 0;
    spareCount7 = 0;
    spareCount8 = 0;
    spareCount9 = 0;
    spareCount10 = 0;
    transactionCount = 0;
    return 0;
  }
  private BitPad label = new BitPad();
  private BitPad authAmount = new BitPad();
  private BitPad settleAmount = new BitPad();
  private BitPad spare1 = new BitPad();
  private BitPad spare2 = new BitPad();
  private BitPad spare3 = new BitPad();
  private BitPad spare4 = new BitPad();
  private BitPad spare5 = new BitPad();
  private BitPad spare6 = new BitPad();
  private BitPad spare7 = new BitPad();
  private BitPad spare8 = new BitPad();
  private BitPad spare9 = new BitPad();
  private int spareCount1;
  private int settleCount;
  private int spareCount2;
  private int spareCount3;
  private int spareCount4;
  private int spareCount5;
  private int spareCount6;
  private int spareCount7;
  private int spareCount8;
  private int spareCount9;
  private int spareCount10;
  private int transactionCount;
}
/// <summary>
/// Reporting client. It holds search criteria and a few extra filters, and sends either a
/// transaction search (h) or a summary request (s). The parsed rows stay in transactionRows and
/// summaryRows until the next request clears them.
/// </summary>
internal sealed class WWZ : WWC {
  
  internal Wam dld = null;
  private WyG searchCriteria = new WyG();
  private Wbm summaryRows = new Wbm();
  private Wbm transactionRows = new Wbm();
  private bool cardBreakdown;
  private bool includeCustomFields;
  private BitPad extraCriteria = new BitPad();
  private BitPad batchNumber = new BitPad();
  private BitPad customerId = new BitPad();
  private BitPad poNumber = new BitPad();
  /// <summary>
  /// Error and status events reach the owner only when it is a Wam. z() runs last, so the criteria
  /// and rows start at their defaults.
  /// </summary>
  public WWZ(object owner, object context) : base(owner, context) {
    if (owner is Wam)
      dld = (Wam)owner;
    z();
  }
  
  public override void f(int code, string description) {
    if (dld != null)
      dld.FireError(code, description);
  }
  
  public void u(string message) {
    if (dld != null)
      dld.FireStatus(message);
  }
  
  public WyG d() {
    return searchCriteria;
  }
  
  public Wbm w() {
    return transactionRows;
  }
  
  public Wbm p() {
    return summaryRows;
  }
  
  /// <summary>
  /// A null argument is replaced by a new WyG, so later requests can always read searchCriteria.
  /// </summary>
  public void F(WyG criteria) {
    searchCriteria = criteria;
    if (searchCriteria == null)
      searchCriteria = new WyG();
  }
  
  public string V() {
    return extraCriteria.o();
  }
  
  public string o() {
    return batchNumber.o();
  }
  
  public bool J() {
    return cardBreakdown;
  }
  
  public string n() {
    return customerId.o();
  }
  
  public bool x() {
    return includeCustomFields;
  }
  
  public string i() {
    return poNumber.o();
  }
  
  public int h(string value) {
    return extraCriteria.k(value);
  }
  
  public int i(string value) {
    return batchNumber.k(value);
  }
  
  public int g(bool value) {
    cardBreakdown = value;
    return 0;
  }
  
  public int w(string value) {
    return customerId.k(value);
  }
  
  public int s(bool value) {
    includeCustomFields = value;
    return 0;
  }
  
  public int J(string value) {
    return poNumber.k(value);
  }
  
  /// <summary>
  /// Resets its own state first and then calls base.z(), which also resets X and restores the
  /// connection defaults. A new WyG replaces searchCriteria, so an object passed earlier through
  /// F(WyG) is no longer used.
  /// </summary>
  public override void z() {
    searchCriteria = new WyG();
    searchCriteria.Wm();
    summaryRows.Clear();
    transactionRows.Clear();
    X.i();
    extraCriteria.N();
    batchNumber.N();
    cardBreakdown = false;
    customerId.N();
    includeCustomFields = false;
    poNumber.N();
    base.z();
  }
  
  /// <summary>
  /// Adds the SearchCriteria* settings. The boolean ones read back as "True" or "False" and are set
  /// from setting.g(); the text ones are set from setting.F(). Writes return "", and unknown names
  /// fall through to WWC.j.
  /// </summary>
  protected internal override string j(FunctionArguments setting) {
    if (setting.E("SearchCriteriaBatchNumber")) {
      if (setting.e())
        return o();
      else {
        this.i(setting.F());
        return "";
      }
    }
    else if (setting.E("SearchCriteriaCardBreakdown")) {
      if (setting.e())
        return (this.J()) ? "True" : "False";
      else {
        g(setting.g());
        return "";
      }
    }
    else if (setting.E("SearchCriteriaCustomerId")) {
      if (setting.e())
        return this.n();
      else {
        w(setting.F());
        return "";
      }
    }
    else if (setting.E("SearchCriteriaIncludeCustomFields")) {
      if (setting.e())
        return (x()) ? "True" : "False";
      else {
        this.s(setting.g());
        return "";
      }
    }
    else if (setting.E("SearchCriteriaPONumber")) {
      if (setting.e())
        return this.i();
      else {
        this.J(setting.F());
        return "";
      }
    }
    else
      return base.j(setting);
  }
  
  /// <summary>
  /// Transaction search. Most criteria go in as plain strings; TransactionType and CardType go
  /// through n(name, list) to become quoted lists. The endpoint depends on searchCriteria.WE():
  /// Debit, EBT, or Credit for any other value. F() then builds the rows, and the return value is
  /// always 0.
  /// </summary>
  public int h() {
    int result = 0;
    vj(0);
    this.u("GlobalUserName", this.L());
    this.u("GlobalPassword", Y());
    this.u("IncludeCustomFields", (x()) ? "TRUE" : "FALSE");
    // These send FALSE when the criteria flag Z() or WG() is true, and TRUE otherwise.
    this.u("IncludeVoidedTransactions", (searchCriteria.Z()) ? "FALSE" : "TRUE");
    this.u("IncludeNonSettledTransactions", (searchCriteria.WG()) ? "FALSE" : "TRUE");
    this.u("TransformType", "1");
    this.u("PNRef", searchCriteria.Wt());
    this.u("BeginDt", searchCriteria.n());
    this.u("EndDt", searchCriteria.F());
    this.n("TransactionType", searchCriteria.Wr());
    this.u("ApprovalCode", searchCriteria.E());
    this.u("ResultCode", searchCriteria.Wb());
    this.u("Name", searchCriteria.L());
    this.u("CardNum", searchCriteria.C());
    // CardType and PONumber are sent only when F(WE(), "Credit") returns 0. The same test makes
    // F() take the row amount from SettleAmount.
    if (this.F(searchCriteria.WE(), "Credit") == 0)
      this.n("CardType", searchCriteria.h());
    this.u("InvoiceNumber", searchCriteria.Wa());
    if (this.F(searchCriteria.WE(), "Credit") == 0)
      this.u("PONumber", this.i());
    // CustomerID is sent when F(WE(), "EBT") is non-zero. It uses this object's customerId when
    // q() of it is positive, and falls back to searchCriteria.WW() otherwise.
    if (this.F(searchCriteria.WE(), "EBT") != 0)
      this.u("CustomerID", (q(this.n()) > 0) ? this.n() : searchCriteria.WW());
    this.u("BatchNumber", o());
    this.u("User", searchCriteria.s());
    this.u("Xsl", "");
    this.u("ColDelim", "");
    this.u("RowDelim", "");
    this.u("IncludeHeader", "");
    this.u("ExtData", "");
    if (this.F(searchCriteria.WE(), "Debit") == 0) {
      Q("GlobalPay/reporting.asmx/GetTransactionDebit");
    }
    else if (this.F(searchCriteria.WE(), "EBT") == 0) {
      Q("GlobalPay/reporting.asmx/GetTransactionEBT");
    }
    else {
      Q("GlobalPay/reporting.asmx/GetTransactionCredit");
    }
    
    this.F();
    return result;
  }
  
  /// <summary>
  /// Summary request. It uses the same credentials and endpoint choice as h(), adds the
  /// CardBreakdown, Batch and Register fields, and has C() turn the reply into WWJ rows. The return
  /// value is always 0.
  /// </summary>
  public int s() {
    int result = 0;
    vj(0);
    BitPad cardTypes = new BitPad();
    this.F(cardTypes, searchCriteria.h());
    this.u("GlobalUserName", this.L());
    this.u("GlobalPassword", Y());
    this.u("TransformType", "1");
    this.u("CardBreakdown", (this.J()) ? "TRUE" : "FALSE");
    this.u("BeginDt", searchCriteria.n());
    this.u("EndDt", searchCriteria.F());
    this.u("Username", searchCriteria.s());
    this.u("Batch", o());
    this.u("Register", searchCriteria.u());
    this.u("ColDelim", "");
    this.u("RowDelim", "");
    this.u("IncludeHeader", "");
    this.u("Xsl", "");
    this.u("ExtData", "");
    if (this.F(searchCriteria.WE(), "Debit") == 0) {
      Q("GlobalPay/reporting.asmx/GetTransactionDebitSummary");
    }
    else if (this.F(searchCriteria.WE(), "EBT") == 0) {
      Q("GlobalPay/reporting.asmx/GetTransactionEBTSummary");
    }
    else {
      Q("GlobalPay/reporting.asmx/GetTransactionCreditSummary");
    }
    
    this.C();
    return result;
  }
  
  /// <summary>
  /// Shared send step. Both row lists and X are emptied before posting, so if o(path) throws, no
  /// rows from an earlier request remain. T() then unwraps the reply into X for C() or F().
  /// </summary>
  private int Q(string path) {
    int result = 0;
    summaryRows.Clear();
    transactionRows.Clear();
    X.i();
    result = o(path);
    T();
    return result;
  }
  
  /// <summary>
  /// Stores list under name as a quoted, comma-joined field, using F(BitPad, string).
  /// </summary>
  protected internal int n(string name, string list) {
    int result = 0;
    BitPad quoted = new BitPad();
    this.F(quoted, list);
    this.u(name, quoted.o());
    return result;
  }
  
  /// <summary>
  /// Splits list on commas, single quotes, double quotes and spaces, and writes each token wrapped
  /// in single quotes. A comma is written only when u() reports another token, so none trails. If
  /// the tokenizer yields Sale and Return for "Sale, Return", the output is 'Sale','Return'.
  /// </summary>
  private int F(BitPad output, string list) {
    JL tokenizer = new JL();
    BitPad token = new BitPad();
    tokenizer.T(list, ",'\" ");
    tokenizer.F(true);
    while (tokenizer.u()) {
      token.k(tokenizer.F());
      output.p("'");
      output.p(token.o());
      output.p("'");
      if (tokenizer.u()) {
        output.m(',');
      }
    }
    return 0;
  }
  
  /// <summary>
  /// Builds one WWJ per child of /Reporting, with the count taken from X.cl(). With cardBreakdown
  /// the label is CardType, " - ", TransactionType, so Visa and Sale give "Visa - Sale"; otherwise
  /// it is the transaction type alone. Counts are converted to int through rP.n().
  /// </summary>
  private int C() {
    int result = 0;
    X.vH("/Reporting");
    for (int count = X.cl(), i = 0; i < count; i++) {
      WWJ row = new WWJ();
      BitPad label = new BitPad();
      if (this.J()) {
        label.k(djr.F(X, "/Reporting/[%i]/CardType", i));
        label.p(" - ");
      }
      label.p(djr.F(X, "/Reporting/[%i]/TransactionType", i));
      row.E(label.o());
      row.R(djr.F(X, "/Reporting/[%i]/AuthAmount", i));
      row.n(((rP)this).n(djr.F(X, "/Reporting/[%i]/TransactionCount", i)));
      row.k(djr.F(X, "/Reporting/[%i]/SettleAmount", i));
      row.w(((rP)this).n(djr.F(X, "/Reporting/[%i]/SettleCount", i)));
      summaryRows.k((object)row);
    }
    return result;
  }
  
  /// <summary>
  /// Builds one WWi per child of /Reporting, reading each field by element name at index i.
  /// CardPresent, Settled and Voided pass through WWC.E(), and EntryMode through WWi.cq().
  /// </summary>
  private int F() {
    int result = 0;
    X.vH("/Reporting");
    for (int count = X.cl(), i = 0; i < count; i++) {
      WWi row = new WWi();
      row.V(djr.F(X, "/Reporting/[%i]/ApprovalCode", i));
      row.B(djr.F(X, "/Reporting/[%i]/AuthAmount", i));
      row.F(djr.F(X, "/Reporting/[%i]/AVSResponse", i));
      row.E(djr.F(X, "/Reporting/[%i]/BatchNumber", i));
      row.A(djr.F(X, "/Reporting/[%i]/ExpDate", i));
      row.s(djr.F(X, "/Reporting/[%i]/CardNumber", i));
      row.M(djr.F(X, "/Reporting/[%i]/CardType", i));
      row.Y(djr.F(X, "/Reporting/[%i]/CashBackAmount", i));
      row.cu(WWC.E(djr.F(X, "/Reporting/[%i]/CardPresent", i)));
      row.u(djr.F(X, "/Reporting/[%i]/CustomerID", i));
      row.p(djr.F(X, "/Reporting/[%i]/CVResponse", i));
      row.cq(djr.F(X, "/Reporting/[%i]/EntryMode", i));
      row.x(djr.F(X, "/Reporting/[%i]/HostRefNum", i));
      row.h(djr.F(X, "/Reporting/[%i]/Invoice", i));
      row.cV(djr.F(X, "/Reporting/[%i]/LastModifiedDate", i));
      row.cc(djr.F(X, "/Reporting/[%i]/Name", i));
      row.cB(djr.F(X, "/Reporting/[%i]/OriginalPNRef", i));
      row.cF(djr.F(X, "/Reporting/[%i]/PNRef", i));
      row.o(djr.F(X, "/Reporting/[%i]/PostalCode", i));
      row.cK(djr.F(X, "/Reporting/[%i]/Register", i));
      row.cE(djr.F(X, "/Reporting/[%i]/ResultCode", i));
      row.cl(djr.F(X, "/Reporting/[%i]/Result", i));
      row.cY(djr.F(X, "/Reporting/[%i]/RPNum", i));
      row.cW(WWC.E(djr.F(X, "/Reporting/[%i]/Settled", i)));
      row.T(djr.F(X, "/Reporting/[%i]/Street", i));
      row.i(djr.F(X, "/Reporting/[%i]/TipAmount", i));
      // When F(WE(), "Credit") returns 0, the row amount comes from SettleAmount; for any other
      // card type it comes from Amount.
      if (this.F(searchCriteria.WE(), "Credit") == 0)
        row.cA(djr.F(X, "/Reporting/[%i]/SettleAmount", i));
      else
        row.cA(djr.F(X, "/Reporting/[%i]/Amount", i));
      row.cG(djr.F(X, "/Reporting/[%i]/TranID", i));
      row.cs(djr.F(X, "/Reporting/[%i]/CreateDate", i));
      row.cM(djr.F(X, "/Reporting/[%i]/TransactionType", i));
      row.cj(djr.F(X, "/Reporting/[%i]/Username", i));
      row.cN(WWC.E(djr.F(X, "/Reporting/[%i]/Voided", i)));
      transactionRows.k((object)row);
    }
    return result;
  }
}
}
