/*
 * Holds one UPC entry: a 0 or 1 indicator, a UPC value, a price and a quantity. Price and quantity
 * are limited by q and run through d.F before storage. The constructor calls o, which sets the
 * indicator to 0 and passes "" to each setter.
 */
using System;
namespace calvirix {
internal sealed class WGq : rP, System.ICloneable {
	private int upcPluIndicator;
	public Object Clone() {
		return BitPad.OwnFields(this, MemberwiseClone());
	}
	private BitPad upcValue = new BitPad();
	private BitPad itemPrice = new BitPad();
	private BitPad quantity = new BitPad();
	public Wbn d = new Wbn();
	public WGq() : base(new Object()) {
		o();
	}
    /// <summary>
    /// Overrides the base q so that the limits in E and u are measured with d.Z.
    /// </summary>
    public override int q(String b) {
        return d.Z(b);
    }

	public int L()
	{
		return upcPluIndicator;
	}
	public String Y()
	{
		return upcValue.o();
	}
	public String k()
	{
		return itemPrice.o();
	}
	public String u()
	{
		return quantity.o();
	}
	public int n(int b)
	{
		if (b == 0 || b == 1)
		{
			upcPluIndicator = b;
			return 0;
		}
		else throw new ru(511, "Invalid UPC PLU Indicator type.");
	}
	public int F(String b)
	{
		return upcValue.k(b);
	}
	/// <summary>
	/// A null price stores "" directly. A q result above 6 throws ru 593. Otherwise d.F writes the
	/// value into a FieldList with 6, and that list's u() is what gets stored; u(String) does the
	/// same with 5.
	/// </summary>
	public int E(String b)
	{
		if (b == null) return itemPrice.k("");
if (this.q(b) > 6) throw new ru(593, "The UpcItemPrice may not be greater than 6 characters in length.");
FieldList padded = new FieldList();
d.F(padded, b, 6);
		return itemPrice.k(padded.u());
	}
	public int u(String b)
	{
		if (b == null) return quantity.k("");
if (this.q(b) > 5) throw new ru(593, "The UpcQuantity may not be greater than 5 characters in length.");
FieldList padded = new FieldList();
d.F(padded, b, 5);
		return quantity.k(padded.u());
	}
	public int o()
	{
this.n(0);
this.F("");
this.E("");
this.u("");
		return 0;
	}
}}
