namespace calvirix {
  using System;
  /// <summary>
  /// Ship-to address details. Most setters return the validator's result code as it stands.
  /// </summary>
  internal sealed class WGh : System.ICloneable {
    #region Instance Fields and properties
    /// <summary>
    /// The address line 1.
    /// </summary>
    private calvirix.BitPad addressLine1 = new calvirix.BitPad();
    /// <summary>
    /// The ship-to contact name.
    /// </summary>
    private calvirix.BitPad contactName = new calvirix.BitPad();
    /// <summary>
    /// The name of the Country the order is being shipped to.
    /// </summary>
    private calvirix.BitPad country = new calvirix.BitPad();
    /// <summary>
    /// The ship-to zip code.
    /// </summary>
    private calvirix.BitPad shipToZip = new calvirix.BitPad();
    /// <summary>
    /// The ship-to city.
    /// </summary>
    private calvirix.BitPad city = new calvirix.BitPad();
    /// <summary>
    /// A two-letter code for the state or province.
    /// </summary>
    private calvirix.BitPad state = new calvirix.BitPad();
    /// <summary>
    /// The destination zip code or country postal code.
    /// </summary>
    private calvirix.BitPad postalCode = new calvirix.BitPad();
    /// <summary>
    /// Indicates whether the ship-to contact name and address are the same as the billing name and address.
    /// </summary>
    private calvirix.BitPad sameAsBilling = new calvirix.BitPad();
    private calvirix.Wbn validator = new calvirix.Wbn();
    #endregion
    #region Methods

    public WGh() {
       g();
    }

    /// <summary>
    /// Gets the address line 1.
    /// </summary>
    public string V() {
       return addressLine1.o();
    }

    /// <summary>
    /// Sets the address line 1.
    /// </summary>
    /// <param name="addressLine1">The address line 1.</param>
    public int Sy(string addressLine1) {
       return validator.m(this.addressLine1, addressLine1, 25);
    }

    /// <summary>
    /// Gets the ship-to contact name.
    /// </summary>
    public string u() {
       return contactName.o();
    }

    /// <summary>
    /// Sets the ship-to contact name.
    /// </summary>
    /// <param name="name">The ship-to contact name.</param>
    public int SG(string name) {
       return validator.m(contactName, name, 20);
    }
    /// <summary>
    /// Gets the ship-to country.
    /// </summary>
    public string C() {
       return country.o();
    }

    /// <summary>
    /// Sets the ship-to country.
    /// </summary>
    /// <param name="country">The name of the Country the order is being shipped to.</param>
    public int SO(string country) {
       // The 3, 3, 2 arguments are the same as those used for the level-2 destination country.
       return validator.n(this.country, country, 3,3,2);
    }

    /// <summary>
    /// Gets the ship-to zip code.
    /// </summary>
    public string p() {
       return shipToZip.o();
    }

    /// <summary>
    /// Sets the ship-to zip code.
    /// </summary>
    /// <param name="code">The ship-to zip code.</param>
    public int SN(string code) {
       // Called with 3, 3 and 1, which differs from the 9-length m check used for postalCode.
       return validator.n(shipToZip, code, 3,3,1);
    }
    /// <summary>
    /// Gets the ship-to city.
    /// </summary>
    public string s() {
       return city.o();
    }
    /// <summary>
    /// Sets the ship-to city.
    /// </summary>
    /// <param name="city">The ship-to city.</param>
    public void SH(string city) {
       validator.m(this.city, city, 30);
       // Unlike the other setters, SH returns nothing and calls g on the city after storing it.
       this.city.g();
    }
    /// <summary>
    /// Gets the ship-to state.
    /// </summary>
    public string A() {
       return state.o();
    }
    /// <summary>
    /// Sets the ship-to state.
    /// </summary>
    /// <param name="state">The ship-to state.</param>
    public int Se(string state) {
       return validator.n(this.state, state, 2,2,1);
    }
    /// <summary>
    /// Gets the ship-to postal code.
    /// </summary>
    public string Q() {
       return postalCode.o();
    }
    /// <summary>
    /// Sets the ship-to postal code.
    /// </summary>
    /// <param name="code">The ship-to postal code.</param>
    public int Sl(string code) {
       return validator.m(postalCode, code, 9);
    }

    /// <summary>
    /// Gets the name of the ship-to contact name and address or if it's the same as the billing name and address.
    /// </summary>
    public string h() {
       return sameAsBilling.o();
    }

    /// <summary>
    /// Sets the name of the ship-to contact name and address or if it's the same as the billing name and address.
    /// </summary>
    /// <param name="isSame">Whether name and address are the same.</param>
    public int SI(string isSame) {
       // Uses validator.F with 40 and 1, the same F form used for the level-2 extra code with 3
       // and 2.
       return validator.F(sameAsBilling, isSame, 40,1);
    }
    /// <summary>
    /// Sets the parameters back to their default states.
    /// </summary>
    public void g() {
       // Setting each field to an empty string through its setter restores the default state; the
       // constructor relies on this.
       Sy("");
       SG("");
       SO("");
       SN("");
       SH("");
       Se("");
       Sl("");
       SI("");
    }

    public object Clone() {
       // The clone gets BitPad field objects of its own, holding the source's text.
       return (BitPad.OwnFields(this, MemberwiseClone()));
    }
    #endregion
  }
}
