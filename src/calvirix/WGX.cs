/*
 * Holds Level 2 purchase data (tax, order and purchase identifiers, destination, merchant tax id
 * and more) as BitPad values, each written through the Wbn validator with a maximum length and
 * read back as a string. Ra loads the values from an XML text after clearing everything with qo,
 * and qy turns them back into XML elements. qy writes output only when qn finds a populated field
 * and RR has set a card type of 1 to 3. qo sets the card type back to 0, so RR must be called
 * again after every reset or load.
 */
namespace calvirix {
  using System;
  internal sealed class WGX : calvirix.rP, System.ICloneable {

    /// <summary>
    /// The tax indicator.
    /// </summary>
    private int taxIndicator;
    /// <summary>
    /// For keeping track of the card type in use.
    /// </summary>
    private int cardType;

    private calvirix.BitPad orderNumber = new calvirix.BitPad();
    private calvirix.BitPad destinationCountry = new calvirix.BitPad();
    private calvirix.BitPad destinationZip = new calvirix.BitPad();
    private calvirix.BitPad additionalAmount1 = new calvirix.BitPad();
    private calvirix.BitPad additionalAmount2 = new calvirix.BitPad();
    private calvirix.BitPad additionalAmount3 = new calvirix.BitPad();
    private calvirix.BitPad merchantTaxId = new calvirix.BitPad();
    private calvirix.BitPad extraCode = new calvirix.BitPad();
    private calvirix.BitPad productDescription = new calvirix.BitPad();
    private calvirix.BitPad purchaseIdentifier = new calvirix.BitPad();
    private calvirix.BitPad extraPostalCode = new calvirix.BitPad();
    private calvirix.BitPad taxAmount = new calvirix.BitPad();
    private calvirix.Wbn validator = new calvirix.Wbn();

    public WGX() : base(new object()) {
      qo();
    }
    public string p() {
      return orderNumber.o();
    }

    public string w() {
      return destinationCountry.o();
    }

    public string o() {
      return destinationZip.o();
    }

    public string n() {
      return additionalAmount1.o();
    }

    public string k() {
      return additionalAmount2.o();
    }

    public string s() {
      return additionalAmount3.o();
    }

    public string x() {
      return merchantTaxId.o();
    }

    public string i() {
      return productDescription.o();
    }

    public string F() {
      return purchaseIdentifier.o();
    }

    public string A() {
      return extraPostalCode.o();
    }

    public string qp() {
      return taxAmount.o();
    }

    public int qq() {
      return taxIndicator;
    }

    /// <summary>
    /// Maps the stored indicator 1, 2 or 3 to 0, 1 or 2. Any other value, including the 0 that qo
    /// sets, gives -1.
    /// </summary>
    public int qw() {
      switch (taxIndicator) {
        case 1:
          return 0;
        case 2:
          return 1;
        case 3:
          return 2;
        default:
          return -1;
      }
    }

    public int qU() {
      return cardType;
    }

    public void B(String b) {
      validator.m(orderNumber, b, 17);
    }

    public void R(String b) {
      validator.n(destinationCountry, b, 3, 3, 2);
    }

    public void k(String b) {
      validator.m(destinationZip, b, 9);
    }

    public void n(String b) {
      validator.m(additionalAmount1, b, 12);
    }

    public void F(String b) {
      validator.m(additionalAmount2, b, 12);
    }

    public void o(String b) {
      validator.m(additionalAmount3, b, 12);
    }

    public void E(String b) {
      validator.m(merchantTaxId, b, 15);
    }

    public void Y(String b) {
      validator.F(extraCode, b, 3, 2);
    }

    public void d(String b) {
      validator.m(productDescription, b, 40);
    }

    public void T(String b) {
      validator.m(purchaseIdentifier, b, 25);
    }

    public void u(String b) {
      validator.m(extraPostalCode, b, 9);
    }

    public void V(String b) {
      validator.m(taxAmount, b, 12);
    }

    public void RB(int b) {
      taxIndicator = b;
    }

    public int RR(int b) {
      // Only 1, 2 and 3 pass. For example, 0 or 4 throws error 605 and leaves the previous
      // cardType in place.
      if (b <= 0 || !(b < 4)) {
        throw new calvirix.ru(605, "Invalid Card Type.");
      }
      cardType = b;
      return 0;
    }
    public string qy() {
       calvirix.BitPad xml = new calvirix.BitPad();
       int num = qU();
       // Returns before the card type is looked at, so with no Level 2 field populated the card
       // type has no effect.
       if(!qn()) {
          return "";
       }
       // A card type of 0, as left by qo, matches no case, so nothing is appended.
       switch (num) {
          case 1:
          case 2:
          case 3: {
             validator.Q(xml, "TaxIndicator", qq());
             validator.J(xml, "TaxAmount", qp());
             validator.J(xml, "PurchaseIdentifier", F());
             validator.J(xml, "OrderNumber", p());
             // All three card types write the four common elements. Type 3 adds DestinationZip and
             // ProductDescription, type 2 adds MerchantTaxId, and type 1 adds nothing more.
             if(qU() == 3) {
                validator.J(xml, "DestinationZip", o());
                validator.J(xml, "ProductDescription", i());
             }
             else if(qU() == 2) {
                validator.J(xml, "MerchantTaxId", x());
             }
             break;
          }
       }
       return (xml.o());
    }

    public void Ra(String text) {
      // Clearing first keeps values from an earlier load from surviving when the new text omits
      // them.
      qo();
      calvirix.Cu parser = new calvirix.Cu(this, new object());
      parser.vD(true);
      parser.vW(text);
      calvirix.WEJ reader;
      try {
        // Any ru from locating the /Level2Data node is replaced by error 592.
        parser.vH("/Level2Data");
      }
      catch (calvirix.ru ) {
        throw new calvirix.ru(592, "Aggregate does not contain " +
            "Level 2 data.");
      }
      reader = new calvirix.WEJ();
      // The tax indicator text goes through the base n conversion before it is stored. Only these
      // seven paths are read, so destination country, the additional amounts, extra code and extra
      // postal code stay cleared.
      RB(base.n(reader.L(parser, "/Level2Data/TaxIndicator")));
      V(reader.L(parser, "/Level2Data/TaxAmount"));
      T(reader.L(parser, "/Level2Data/PurchaseIdentifier"));
      B(reader.L(parser, "/Level2Data/OrderNumber"));
      k(reader.L(parser, "/Level2Data/DestinationZip"));
      d(reader.L(parser, "/Level2Data/ProductDescription"));
      E(reader.L(parser, "/Level2Data/MerchantTaxId"));
    }
    public void qo() {
      V("");
      RB(0);
      T("");
      B("");
      this.n("");
      o("");
      F("");
      k("");
      u("");
      R("");
      E("");
      d("");
      Y("");
      // Set directly because RR would reject 0.
      cardType = 0;
    }
    public bool qn() {
       // True when any of taxAmount, purchaseIdentifier, orderNumber, productDescription,
       // destinationZip or merchantTaxId has J() above zero. Country, the additional amounts,
       // extraCode and extraPostalCode are not checked.
       if(!(taxAmount.J() <= 0 && purchaseIdentifier.J() <= 0 && orderNumber.J() <= 0 &&
          productDescription.J() <= 0 && destinationZip.J() <= 0) ||
          merchantTaxId.J() > 0) {
          return true;
       }
       return false;
    }
    public object Clone() {
       // MemberwiseClone copies only the field references, so a clone shares its BitPad objects and
       // validator with the source.
       return (MemberwiseClone());
    }
  }
}
