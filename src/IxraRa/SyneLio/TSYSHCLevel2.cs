using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// Level 2 (corporate purchasing card) data of a TSYS HC transaction. For American Express cards the Amex fields are sent (block A101); for other cards the sales tax, tax-exempt flag and purchase order number (A61 to A63).
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSHCLevel2
{
	private calvirix.WFa obj;

	/// <summary>
	/// Creates an empty record.
	/// </summary>
	public TSYSHCLevel2()
	{
		obj = new calvirix.WFa();
	}

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSHCLevel2(calvirix.WFa obj)
	{
		this.obj = obj;
	}

	internal calvirix.WFa Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The sixth field of the American Express block (A101/B6).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexAdditionalData
	{
		get { return obj.A(); }
		set { obj.p(value); }
	}

	/// <summary>
	/// Reference number supplied by the card holder (A101/B3).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexCardholderReference
	{
		get { return obj.n(); }
		set { obj.k(value); }
	}

	/// <summary>
	/// Description of this transaction (A101/B1).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexChargeDescriptor
	{
		get { return obj.d(); }
		set { obj.i(value); }
	}

	/// <summary>
	/// Portion of the transaction amount which is sales tax (A101/B5).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexSalesTax
	{
		get { return obj.E(); }
		set { obj.C(value); }
	}

	/// <summary>
	/// The zip code to which the goods were shipped (A101/B4).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexShippedToZip
	{
		get { return obj.o(); }
		set { obj.Q(value); }
	}

	/// <summary>
	/// Supplier reference number (A101/B2).
	/// </summary>
	[DefaultValueAttribute("")]
	public string AmexSupplierNumber
	{
		get { return obj.h(); }
		set { obj.B(value); }
	}

	/// <summary>
	/// Whether the purchase is tax exempt (sent as A62 "2").
	/// </summary>
	[DefaultValueAttribute(false)]
	public bool IsTaxExempt
	{
		get { return obj.L(); }
		set { obj.V(value); }
	}

	/// <summary>
	/// The sales tax amount (A61); when it is set and the purchase is not tax exempt, A62 is "1".
	/// </summary>
	[DefaultValueAttribute("")]
	public string LocalSalesTax
	{
		get { return obj.s(); }
		set { obj.d(value); }
	}

	/// <summary>
	/// The customer's purchase order number (A63).
	/// </summary>
	[DefaultValueAttribute("")]
	public string PurchaseOrderNumber
	{
		get { return obj.g(); }
		set { obj.L(value); }
	}
}

}
