/*
 * Holds level 2 and level 3 purchase data for one card transaction and turns it into fixed-width
 * records or an XML aggregate, and back. Most setters route through C.s with a width and a mode,
 * and getters read the vj fields back. Line items live in lineItems as SbA objects read by index.
 * K picks m for card type 0 or V for type 1; both write shared header fields, the main record, an
 * optional trailer, then one record per item. Mx writes XML, and MR and Mb read it back after fG
 * resets everything.
 */
using System;
using landeRia;

namespace landeRia
{
internal sealed class SbS : SbL
{
/// <summary>
/// When true, type-0 items write quantity 12 wide, type-1 items get the '4' marker, and Mx adds
/// UseFractionalQuantities; Mb sets it only for the exact text "1".
/// </summary>
public bool dli = false;
/// <summary>
/// Kept at 0 or 1 by AE; fG resets it directly to 0.
/// </summary>
private int processor = 0;
/// <summary>
/// Assigned only through q, which rejects anything but 0 or 1; it selects the layout in K and the
/// bitmap in i.
/// </summary>
private int cardType;

// Standard Level 2 field
private vj totalAuthorizedAmount = new vj();
private vj purchaseIdentifier = new vj();
private vj localTax = new vj();
private vj nationalTax = new vj();

// Standard Level 3 fields
private vj purchaseOrder = new vj();
private vj freightAmount = new vj();
private vj dutyAmount = new vj();
private vj destinationZip = new vj();
private vj shipFromZip = new vj();
private vj destinationCountry = new vj();

// Required VS fields
private vj visaCode = new vj();
private vj optionalDataA = new vj();
private vj optionalDataB = new vj();
private vj optionalDataC = new vj();
private vj trailerRecord = new vj();

// Required MC fields
private vj merchantTaxId = new vj();
private vj customerTaxId = new vj();
private vj commodityCode = new vj();
private vj discountAmount = new vj();
private vj taxInvoiceNumber = new vj();
private vj orderDate = new vj();
private vj freightTaxAmount = new vj();
private vj freightTaxRate = new vj();

/// <summary>
/// Every entry must be an SbA, since each per-item getter casts lineItems[index] to SbA; a
/// different type throws InvalidCastException.
/// </summary>
private SPC lineItems = new SPC();
private vj alternateTaxAmount = new vj();
private vj alternateTaxId = new vj();

/// <summary>
/// fG resets every field, the card type and the line items; exceptions from it do not propagate out
/// of the constructor.
/// </summary>
public SbS()
{
	try
	{
		fG();
	}
	catch( Exception )
	{
	// These are things we don't necessarily want
	// to break on right away.
	}
}

/* {{{ Access to standard Level II data. */

public string O()
{
	return totalAuthorizedAmount.K();
}

public string h()
{
	return purchaseIdentifier.K();
}

public string x()
{
	return localTax.K();
}

public string m()
{
	return nationalTax.K();
}

/* }}} */

//*{{{ Access to standard Level III data */

public string K()
{
	return purchaseOrder.K();
}

public string q()
{
	return freightAmount.K();
}

public string w()
{
	return dutyAmount.K();
}

public string s()
{
	return destinationZip.K();
}

public string l()
{
	return shipFromZip.K();
}

public string d()
{
	return destinationCountry.K();
}

public int z()
{
	return cardType;
}

//*}}}

//*{{{ Access to required Visa level III data */

public string fp()
{
	return visaCode.K();
}

public string ff()
{
	return optionalDataA.K();
}

public string fO()
{
	return optionalDataB.K();
}

public string fB()
{
	return optionalDataC.K();
}

public string fh()
{
	return trailerRecord.K();
}

public int fA()
{
	return processor;
}

//*}}}

//*{{{ Access to required MasterCard level III data */

public string fU()
{
	return merchantTaxId.K();
}

public string fr()
{
	return customerTaxId.K();
}

public string fx()
{
	return commodityCode.K();
}

public string fn()
{
	return discountAmount.K();
}

public string fv()
{
	return taxInvoiceNumber.K();
}

public string fm()
{
	return orderDate.K();
}

public string fc()
{
	return freightTaxAmount.K();
}

public string fJ()
{
	return freightTaxRate.K();
}
//*}}}

/***************************** Setters *****************************/
//*{{{ Standard Level II data */

public int l( string value )
{
	// Each level 2 setter passes the field, the text, a width and a mode to C.s and returns its
	// status; these widths (12, 25, 12, 12) match the widths WriteCommonFields writes.
	return C.s( totalAuthorizedAmount, value, 12, 2 );
}

public int Y( string value )
{
	return C.s( purchaseIdentifier, value, 25, 0 );
}

public int x( string value )
{
	return C.s( localTax, value, 12, 0 );
}

public int R( string value )
{
	return C.s( nationalTax, value, 12, 2 );
}

//*}}}

//*{{{ Standard Level III data */

public int b( string value )
{
	// The widths here match the writers: purchase order 17 in WriteCommonFields, freight and duty
	// 12, both zips 10 and country 3 in WriteShippingFields.
	return C.s( purchaseOrder, value, 17, 0 );
}

public int P( string value )
{
	return C.s( freightAmount, value, 12, 2 );
}

public int g( string value )
{
	return C.s( dutyAmount, value, 12, 2 );
}

public int d( string value )
{
	return C.s( destinationZip, value, 10, 1 );
}

public int s( string value )
{
	return C.s( shipFromZip, value, 10, 1 );
}

public int O( string value )
{
	return C.s( destinationCountry, value, 3, 1 );
}

/// <summary>
/// Throws vC 503 for any value outside 0..1, so K and i only ever see 0 or 1 from this field.
/// </summary>
public int q( int value )
{
	if ( value < 0 || value > 1 )
	{
		throw new vC( 503, "Invalid Card Type." );
	}
	cardType = value;
	return 0;
}

//*}}}

//*{{{ Required VS level III data */

public int K( string value )
{
	return visaCode.TI( value );
}

public int Al( string value )
{
	return optionalDataA.TI( value );
}

public int AA( string value )
{
	return optionalDataB.TI( value );
}

public int AM( string value )
{
	return optionalDataC.TI( value );
}

public int AY( string value )
{
	return trailerRecord.TI( value );
}

/// <summary>
/// Same 0..1 rule as q; the stored value is only read back through fA.
/// </summary>
public int AE( int value )
{
	if ( value < 0 || value > 1 )
	{
		throw new vC( 503, "Invalid Processor." );
	}
	processor = value;
	return 0;
}
//*}}}

//*{{{ Required MC level III data */

public int Ax( string value )
{
	// Widths match m's output: 20, 13, 4, 12, 15, 6, 12 and 4 in writing order.
	return C.s( merchantTaxId, value, 20, 1 );
}

public int AR( string value )
{
	return C.s( customerTaxId, value, 13, 1 );
}

public int Ab( string value )
{
	return C.s( commodityCode, value, 4, 1 );
}

public int AP( string value )
{
	return C.s( discountAmount, value, 12, 2 );
}

public int Ac( string value )
{
	return C.s( taxInvoiceNumber, value, 15, 1 );
}

public int Ag( string value )
{
	return C.s( orderDate, value, 6, 2 );
}

public int AT( string value )
{
	return C.s( freightTaxAmount, value, 12, 2 );
}

public int Ad( string value )
{
	return C.s( freightTaxRate, value, 4, 2 );
}
//*}}}

//*{{{ Level III LineItems */
// These are the things generic to Visa and MC
public string As( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).P();
}

public string Af( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).s();
}

public string AU( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).m();
}

public int AH( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).Y();
}

public string AJ( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).F();
}

public string AO( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).j();
}

public string Aq( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).b();
}

public string An( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).N();
}

public string Av( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).C();
}

public string AI( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).q();
}

/// <summary>
/// Zero empties the list; any other count goes to lineItems.l. Always returns 0; fG calls this with
/// 0.
/// </summary>
protected internal int AK( int count )
{
	if ( count == 0 )
	{
		lineItems.Clear();
	}
	else
	{
		lineItems.l( count );
	}
	return 0;
}

protected internal int fK()
{
	return lineItems.Count;
}

/// <summary>
/// Returns the list reference itself, so SbA items a caller adds here are the ones the writers and
/// Mx emit.
/// </summary>
public SPC fT()
{
	return lineItems;
}

//*}}}

//*{{{ MC card class getters */

public string fI()
{
	return alternateTaxAmount.K();
}

public string fE()
{
	return alternateTaxId.K();
}
//*}}}

//*{{{ MC card class setters */

public int AW( string value )
{
	// Widths 9 and 15 match V, which writes the amount in the main record and the id in every item
	// record.
	return C.s( alternateTaxAmount, value, 9, 2 );
}

public int AZ( string value )
{
	return C.s( alternateTaxId, value, 15, 1 );
}
//*}}}

//*{{{ MC line item getters */

public string Ml( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).d();
}

public string MA( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).V();
}

public bool MM( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).t();
}

public string MY( int index )
{
	return ( (SbA)( lineItems[ index ] ) ).w();
}
//*}}}

public int K( GF record, vt output )
{
	// Dispatches on cardType; q rejects any value that would reach the default branch.
	switch( z() )
	{
	case 0:
		return m( record, output );
	case 1:
		return V( record, output );
	default:
		throw new vC( 605, "Invalid CardType." );
	}
}

/// <summary>
/// Appends four bytes to bitmap, which WriteCommonFields then writes as a 4-wide field. Byte 1 is
/// fixed. Byte 2 starts from a type-dependent character and ORs in another when TL(fB()) is
/// positive. Byte 3 depends on ff() and fO(). Byte 4 depends on type. Types other than 0 or 1 throw
/// vC 605 before anything is appended. Always returns 0.
/// </summary>
public int i( int type, vj bitmap )
{
	int result = 0;
	if ( type != 0 && type != 1 )
	{
		throw new vC( 605, "Invalid CardType." );
	}
	int firstByte = '@';
	bitmap.Tv( (byte) firstByte );
	int secondByte;
	if ( type == 0 )
	{
		secondByte = 'B';
	}
	else
	{
		secondByte = '@';
	}

	if ( TL( fB() ) > 0 )
	{
		secondByte |= 'P';
	}
	bitmap.Tv( (byte) secondByte );
	int thirdByte;
	if ( TL( ff() ) > 0 )
	{
		thirdByte = 'B';
	}
	else
	{
		thirdByte = '@';
	}

	if ( TL( fO() ) > 0 )
	{
		thirdByte |= '`';
	}
	bitmap.Tv( (byte) thirdByte );
	int fourthByte = 'A';
	// The check at the top leaves only 0 or 1 here, so exactly one branch runs.
	if ( type == 0 )
	{
		fourthByte |= 'B';
	}
	else if ( type == 1 )
	{
		fourthByte |= 'D';
	}
	bitmap.Tv( (byte) fourthByte );
	return result;
}

/// <summary>
/// Writes the type-0 main record in this order: bitmap and common header, merchant and customer tax
/// ids, commodity code, discount, shipping block, invoice number, order date, freight tax amount
/// and rate, a 3-wide item count, then optional data A and B, "001", the 2-wide code and optional
/// data C. Each optional field is written only when TL reports it non-empty.
/// </summary>
public int m( GF record, vt output )
{
	vj bitmap = new vj();
	i( 0, bitmap );
	this.WriteCommonFields( record, bitmap.K() );
	C.P( record, fU(), 20 );
	C.P( record, fr(), 13 );
	C.P( record, fx(), 4 );
	C.W( record, fn(), 12 );
	WriteShippingFields( record );
	C.P( record, fv(), 15 );
	C.W( record, fm(), 6 );
	C.W( record, fc(), 12 );
	C.W( record, fJ(), 4 );

	// The count comes from fK(), so it always equals the number of item records the loop below
	// emits.
	C.A( record, fK(), 3 );
	if ( TL( ff() ) > 0 )
	{
		record.P( ff() );
	}
	if ( TL( fO() ) > 0 )
	{
		record.P( fO() );
	}
	record.P( "001" );
	C.P( record, fp(), 2 );
	if ( TL( fB() ) > 0 )
	{
		record.P( fB() );
	}
	// C.Tr with 23 followed by C.m closes every record in both writers, before output.C receives
	// BI() and Bv().
	C.Tr( record, 23 );
	C.m( record );
	output.C( record.BI(), record.Bv() );
	// A stored trailer goes out as its own output entry, after the main record and before any item
	// record.
	if ( TL( fh() ) > 0 )
	{
		output.C( trailerRecord.K(), trailerRecord.g() );
	}
	// One GF is reused for every item; BX is called at the top of each pass before any field is
	// written.
	GF item = new GF();
	for ( int index = 0; index < fK(); index++ )
	{
		item.BX();
		C.Tr( item, 2 );    /* Header data has to reside here. */
		C.TX( item, 'K' );
		C.TX( item, '5' );
		C.TX( item, '.' );
		C.TX( item, 'Z' );
		C.TB( item, "L@@@@" );
		C.TB( item, "VISA" );
		C.P( item, As( index ), 12 );
		C.P( item, Af( index ), 35 );
		C.P( item, AU( index ), 12 );
		if ( dli )
		{
			// Both branches produce a 12-character quantity field, so every later field in the
			// item keeps its position whatever dli is.
			C.A( item, AH( index ), 12 );
		}
		else
		{
			C.A( item, AH( index ), 8 );
			C.A( item, 0, 4 ); /* 4 zeros are added to maintain 12 digits. */
		}
		C.P( item, AJ( index ), 12 );
		C.W( item, AO( index ), 10 );
		C.TB( item, "00" );
		C.W( item, Aq( index ), 12 );
		C.W( item, An( index ), 4 );
		C.W( item, Av( index ), 12 );
		C.W( item, AI( index ), 12 );
		C.Tr( item, 23 );
		C.m( item );
		output.C( item.BI(), item.Bv() );
	}
	return 0;
}

/// <summary>
/// Writes the type-1 main record: the common header, the shipping block, the alternate tax flag and
/// 9-wide amount, the 3-wide item count, then optional data A, B and C when TL reports them
/// non-empty. Unlike m, it omits the tax ids, invoice fields, "001" and the 2-wide code.
/// </summary>
public int V( GF record, vt output )
{
	// 'N' when Tf matches the alternate tax amount against "" or "0", otherwise 'Y'; for example
	// "0" gives 'N' and "1.50" gives 'Y'.
	char alternateTaxFlag = ( ( alternateTaxAmount.Tf( "" ) || alternateTaxAmount.Tf( "0" ) ) ? 'N' : 'Y' );
	vj bitmap = new vj();
	i( 1, bitmap );
	this.WriteCommonFields( record, bitmap.K() );
	WriteShippingFields( record );
	C.TX( record, alternateTaxFlag );
	C.W( record, fI(), 9 );
	C.A( record, fK(), 3 );
	if ( TL( ff() ) > 0 )
	{
		record.P( ff() );
	}
	if ( TL( fO() ) > 0 )
	{
		record.P( fO() );
	}
	if ( TL( fB() ) > 0 )
	{
		record.P( fB() );
	}
	C.Tr( record, 23 );
	C.m( record );
	output.C( record.BI(), record.Bv() );
	if ( TL( fh() ) > 0 )
	{
		output.C( trailerRecord.K(), trailerRecord.g() );
	}
	GF item = new GF();
	for ( int index = 0; index < fK(); index++ )
	{
		// 'N' when TL of the item's discount is 0 or D compares it equal to "0", otherwise 'Y'.
		char discountFlag = ( TL( Av( index ) ) ==
		                 0 || D( Av( index ), "0" ) ==
		                 0 ) ? 'N' : 'Y';
		item.BX();
		C.Tr( item, 2 );    /* Header data has to reside here. */
		C.TX( item, 'K' );
		C.TX( item, '5' );
		C.TX( item, '.' );
		C.TX( item, 'Z' );
		C.TB( item, "L@@@@" );
		C.TB( item, "MCRD" );
		C.P( item, Af( index ), 35 );
		C.P( item, AU( index ), 12 );
		C.A( item, AH( index ), 12 );
		C.P( item, AJ( index ), 12 );
		// The class-level alternate tax id is repeated in every item record, not stored per item.
		C.P( item, fE(), 15 );
		C.W( item, An( index ), 4 );
		C.P( item, Ml( index ), 4 );
		C.W( item, Aq( index ), 12 );
		C.TX( item, discountFlag );
		// The item's tax-included flag becomes 'Y' or 'N'.
		C.TX( item, MM( index ) ? 'Y' : 'N' );
		C.W( item, AI( index ), 9 );
		C.P( item, MA( index ), 1 );
		C.W( item, Av( index ), 12 );
		C.W( item, MY( index ), 5 );
		if ( dli )
		{
			/* 4 Decimal Quantity. */
			C.TX( item, '4' );
		}
		else
		{
			/* 3 Decimal Quantity. */
			C.TX( item, ' ' );
		}
		C.TX( item, ' ' );
		C.Tr( item, 23 );
		C.m( item );
		output.C( item.BI(), item.Bv() );
	}
	return 0;
}
//*}}}

private int WriteCommonFields( GF record, string bitmap )
{
	char nationalTaxFlag = ( TL( m() )
	                 != 0 && D( m(), "0" ) != 0 ) ? '1' : '0';
	char localTaxFlag = '0';
	// Example: local tax "EXEMPT" gives flag '2' and the amount is written as "0". Otherwise h()
	// of localTax decides: 0 gives '0', anything else gives '1'.
	if ( localTax.Tf( "EXEMPT" ) )
	{
		localTaxFlag = '2';
	}
	else
	{
		localTaxFlag = ( localTax.h()
		            == 0 ) ? '0' : '1';
	}
	C.P( record, bitmap, 4 );
	C.W( record, this.O(), 12 );
	C.TX( record, '1' );
	C.P( record, h(), 25 );
	C.TX( record, localTaxFlag );
	C.W( record, ( localTaxFlag
	            == '2' ) ? "0" : this.x(), 12 );
	C.TX( record, nationalTaxFlag );
	C.W( record, this.m(), 12 );
	C.P( record, K(), 17 );
	return 0;
}

private int WriteShippingFields( GF record )
{
	C.W( record, q(), 12 );
	C.W( record, w(), 12 );
	C.P( record, this.s(), 10 );
	C.P( record, l(), 10 );
	C.P( record, d(), 3 );
	return 0;
}
//*}}}
//*{{{ Get an XML string for level 3 data. */

public int Mx( vj output )
{
	output.A();
	output.A( "<VitalModuleAggregate>\n<Level3Addendum>\n" );
	C.q( output, "TotalAuthorizedAmount", this.O() );
	C.q( output, "PurchaseIdentifier", h() );
	C.q( output, "LocalTax", this.x() );
	C.q( output, "NationalTax", this.m() );
	C.q( output, "PurchaseOrder", K() );
	C.q( output, "FreightAmount", q() );
	C.q( output, "DutyAmount", w() );
	C.q( output, "DestinationZip", this.s() );
	C.q( output, "ShipFromZip", l() );
	C.q( output, "DestinationCountry", d() );
	// Any card type other than 0 is written as the type-1 string.
	C.q( output, "CardType", ( z() == 0 ) ? "VISA" : "MCRD" );
	C.q( output, "MerchantTaxId", fU() );
	C.q( output, "CustomerTaxId", fr() );
	C.q( output, "CommodityCode", fx() );
	C.q( output, "DiscountAmount", fn() );
	C.q( output, "TaxInvoiceNumber", fv() );
	C.q( output, "OrderDate", fm() );
	C.q( output, "FreightTaxAmount", fc() );
	C.q( output, "FreightTaxRate", fJ() );
	C.q( output, "AlternateTaxAmount", fI() );
	C.q( output, "AlternateTaxId", fE() );
	if ( dli )
	{
		C.q( output, "UseFractionalQuantities", "1" );
	}
	output.A( "<LineItems>\n" );
	for ( int index = 0; index < fK(); index++ )
	{
		output.A( "<LineItem>\n" );
		C.q( output, "CommodityCode", As( index ) );
		C.q( output, "Description", Af( index ) );
		C.q( output, "ProductCode", AU( index ) );
		C.x( output, "Quantity", AH( index ) );
		C.q( output, "Units", AJ( index ) );
		C.q( output, "UnitCost", AO( index ) );
		C.q( output, "TaxAmount", Aq( index ) );
		C.q( output, "TaxRate", An( index ) );
		C.q( output, "DiscountAmount", Av( index ) );
		C.q( output, "Total", AI( index ) );
		C.q( output, "TaxType", Ml( index ) );
		C.q( output, "TaxIncluded", MM( index ) ? "True" : "False" );
		C.q( output, "DebitCreditIndicator", MA( index ) );
		C.q( output, "DiscountRate", MY( index ) );
		output.A( "</LineItem>\n" );
	}
	output.A( "</LineItems>\n</Level3Addendum>\n</VitalModuleAggregate>" );
	return 0;
}
//*}}}

//*{{{ Write Level 3 data from an XML string. */

public int MR( string xml )
{
	fG();
	ki document = new ki( this, new object() );
	document.TT( "AllowReservedCharacters=true" );
	document.Wd( true );
	document.We( xml );
	try
	{
		document.Wk( "/VitalModuleAggregate" );
	}
	catch( vC )
	{
		throw new vC( 592, "This is not a Vital Module Aggregate." );
	}
	try
	{
		document.Wk( "/VitalModuleAggregate/Level3Addendum" );
	}
	catch( vC )
	{
		throw new vC( 592,
		              "Aggregate does not contain Level 3 data." );
	}
	return Mb( document );
}

/// <summary>
/// Sets each header field through its normal setter, so XML values get the same C.s treatment as
/// direct calls. It then rebuilds lineItems from the LineItems element. Called alone, without MR,
/// fields not set here keep their old values.
/// </summary>
public int Mb( ki document )
{
	SPb reader = new SPb();
	l( reader.P( document, "/VitalModuleAggregate/Level3Addendum/TotalAuthorizedAmount" ) );
	Y( reader.P( document, "/VitalModuleAggregate/Level3Addendum/PurchaseIdentifier" ) );
	this.x( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LocalTax" ) );
	R( reader.P( document, "/VitalModuleAggregate/Level3Addendum/NationalTax" ) );
	this.b( reader.P( document, "/VitalModuleAggregate/Level3Addendum/PurchaseOrder" ) );
	this.P( reader.P( document, "/VitalModuleAggregate/Level3Addendum/FreightAmount" ) );
	g( reader.P( document, "/VitalModuleAggregate/Level3Addendum/DutyAmount" ) );
	d( reader.P( document, "/VitalModuleAggregate/Level3Addendum/DestinationZip" ) );
	s( reader.P( document, "/VitalModuleAggregate/Level3Addendum/ShipFromZip" ) );
	this.O( reader.P( document, "/VitalModuleAggregate/Level3Addendum/DestinationCountry" ) );
	this.Ax( reader.P( document, "/VitalModuleAggregate/Level3Addendum/MerchantTaxId" ) );
	this.AR( reader.P( document, "/VitalModuleAggregate/Level3Addendum/CustomerTaxId" ) );
	this.Ab( reader.P( document, "/VitalModuleAggregate/Level3Addendum/CommodityCode" ) );
	this.AP( reader.P( document, "/VitalModuleAggregate/Level3Addendum/DiscountAmount" ) );
	Ac( reader.P( document, "/VitalModuleAggregate/Level3Addendum/TaxInvoiceNumber" ) );
	Ag( reader.P( document, "/VitalModuleAggregate/Level3Addendum/OrderDate" ) );
	AT( reader.P( document, "/VitalModuleAggregate/Level3Addendum/FreightTaxAmount" ) );
	Ad( reader.P( document, "/VitalModuleAggregate/Level3Addendum/FreightTaxRate" ) );
	this.AW( reader.P( document, "/VitalModuleAggregate/Level3Addendum/AlternateTaxAmount" ) );
	AZ( reader.P( document, "/VitalModuleAggregate/Level3Addendum/AlternateTaxId" ) );
	// Type 0 only when n returns 0 against the type-0 string; any other or missing value becomes
	// type 1.
	q( ( this.n(
	                 reader.P( document, "/VitalModuleAggregate/Level3Addendum/CardType" ),
	                 "VISA" ) == 0 ) ? 0 : 1 );
	dli = ( reader.P( document, "/VitalModuleAggregate/Level3Addendum/UseFractionalQuantities" ).Equals( "1" ) );
	int count;
	// Without a LineItems element this returns 0 and leaves lineItems untouched, so items already
	// there remain unless MR cleared them first.
	try
	{
		document.Wk( "/VitalModuleAggregate/Level3Addendum/LineItems" );
	}
	catch( vC )
	{
		// This is ok, line item data is optional.
		return 0;
	}
	// IE is read after Wk has selected LineItems, and each item is then addressed by its index
	// through the [%i] paths.
	count = document.IE();
	if ( lineItems == null )
	{
		lineItems = new SPC();
	}
	lineItems.Clear();
	for ( int index = 0; index < count; index++ )
	{
		SbA item = new SbA();
		item.O( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/CommodityCode", index ) );
		item.s( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Description", index ) );
		item.l( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/ProductCode", index ) );
		// Quantity text is converted to int through XM, which is C.R.
		item.x( XM( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Quantity", index ) ) );
		item.WW( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Units", index ) );
		item.WH( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/UnitCost", index ) );
		item.a( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxAmount", index ) );
		item.K( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxRate", index ) );
		item.b( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountAmount", index ) );
		item.z( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/Total", index ) );
		item.V( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxType", index ) );
		item.t( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DebitCreditIndicator", index ) );
		// TaxIncluded is true only when n returns 0 against "true".
		item.m( this.n( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/TaxIncluded", index ), "true" ) == 0 ? true : false );
		item.e( reader.P( document, "/VitalModuleAggregate/Level3Addendum/LineItems/[%i]/DiscountRate", index ) );
		lineItems.Add( item );
	}
	return 0;
}
//*}}}
//*{{{ Clear the class contents. */

public int fG()
{
	K( "" );
	Al( "" );
	AA( "" );
	AM( "" );
	AY( "" );
	l( "" );
	Y( "" );
	this.x( "" );
	R( "" );
	this.b( "" );
	this.P( "" );
	g( "" );
	d( "" );
	s( "" );
	this.O( "" );
	q( 0 );
	this.Ax( "" );
	this.AR( "" );
	this.Ab( "" );
	this.AP( "" );
	Ac( "" );
	Ag( "" );
	AT( "" );
	Ad( "" );
	this.AW( "" );
	AZ( "" );
	AK( 0 );
	dli = false;
	processor = 0;
	return 0;
}
//*}}}
}
}
