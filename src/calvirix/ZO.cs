/*
 * Holds line-item detail for a single purchase and moves it between three forms: values set one at
 * a time through the setters, an FDMSModuleAggregate/Level3Addendum XML document read by bI and
 * written by bA, and "G.96" PCD/PCT text records built by Z. Each line item lives at the same
 * index across twelve string lists and three arrays, so they have to be resized together. Call n()
 * before reuse, because it clears everything and reallocates the arrays; bo then sets the item
 * count, which may not exceed cyy. Z chooses its field layout from the card type stored by bn.
 */
using System;
namespace calvirix
{
	/// <summary>
	/// Summary description for FDMSLevel3.
	/// </summary>
	internal sealed class ZO : Zi
	{
		/// <summary>
		/// Capacity of the taxIncluded, taxTypes and quantities arrays. Only bE sets it, and bo
		/// rejects any count above it.
		/// </summary>
		protected internal int cyy;
		private int cardType;
		private bool sendTaxRecord;
		BitPad merchantTaxId = new BitPad();
		/// <summary>
		/// This list and the eleven below are parallel: index i in each holds line item i. bo
		/// resizes all twelve at once.
		/// </summary>
		StringList commodityCodes = new StringList();
		StringList descriptions = new StringList();
		StringList productCodes = new StringList();
		StringList units = new StringList();
		StringList unitCosts = new StringList();
		StringList totals = new StringList();
		StringList discountAmounts = new StringList();
		StringList taxAmounts = new StringList();
		StringList taxRates = new StringList();
		StringList nationalTaxes = new StringList();
		StringList quantityExponents = new StringList();
		StringList otherTaxes = new StringList();
		/// <summary>
		/// These 85-element arrays are replaced by bE(85) when the constructor runs n(), and
		/// replaced again in bI when more than 85 items arrive.
		/// </summary>
		bool[] taxIncluded = new bool[85];
		int[] taxTypes = new int[85];
		int[] quantities = new int[85];
		/// <summary>
		/// Initializes a new instance of Level3Request.
		/// </summary>
		internal ZO()
		{
			n();
		}
		/// <summary>
		/// Maps a stored tax type to its two-character code. Types 0-6 keep their own digits, 7-9
		/// become "10"-"12", and 0x14-0x16 become "20"-"22", so 8 gives "11". Every other value
		/// gives two spaces, including types 10-19 and 0x17, which the setter Y still accepts.
		/// </summary>
		private string TaxTypeCode(int taxType) 
		{
			switch( taxType ) 
			{
				case 0x00:
					return "00";
				case 0x01:
					return "01";
				case 0x02:
					return "02";
				case 0x03:
					return "03";
				case 0x04:
					return "04";
				case 0x05:
					return "05";
				case 0x06:
					return "06";
				case 0x07:
					return "10";
				case 0x08:
					return "11";
				case 0x09:
					return "12";
				case 0x14:
					return "20";
				case 0x15:
					return "21";
				case 0x16:
					return "22";
				case 0x17:
					return "  ";
				default:
					return "  ";
			}
		}
		/// <summary>
		/// Resets the object. Card type becomes 0, the item count 0 and the merchant tax id empty.
		/// The tax-record flag is cleared and the arrays are reallocated at 85 entries, which
		/// discards every per-item flag, type and quantity.
		/// </summary>
		public int n()
		{
			try
			{
				// Any ru thrown by these resets is swallowed, so the reset carries on to the lines
				// below. bo(0) passes even while cyy is still 0.
				bn( 0x00 );
				bo( 0x00 );
				bb( "" );
			}
			catch( ru )
			{
			}
			sendTaxRecord = false;
			bE(85);
			return 0x00;
		}
		public int o() 
		{
			return cardType;
		}
		/// <summary>
		/// bo, bA and Z all use this value as the current number of line items.
		/// </summary>
		public int E()
		{
			return totals.j();
		}
		public string A()
		{
			return merchantTaxId.o();
		}
		public int d()
		{
			return cyy;
		}
		/// <summary>
		/// None of the indexed getters or setters check bounds. An index at or above cyy makes the
		/// arrays throw IndexOutOfRangeException.
		/// </summary>
		public bool o( int index )
		{
			return taxIncluded[index];
		}
		public string E( int index )
		{
			return otherTaxes.o( index );
		}
		public string A( int index )
		{
			return this.nationalTaxes.o( index );
		}
		public string d( int index ) 
		{
			return commodityCodes.o( index );
		}
		public string h( int index ) 
		{
			return descriptions.o( index );
		}
		public string g( int index ) 
		{
			return productCodes.o( index );
		}
		public int s( int index ) 
		{
			return quantities[index];
		}
		public string L( int index )
		{
			return quantityExponents.o( index );
		}
		public string T( int index ) 
		{
			return this.units.o( index );
		}
		public string k( int index ) 
		{
			return this.unitCosts.o( index );
		}
		public string p( int index ) 
		{
			return totals.o( index );
		}
		public string w( int index ) 
		{
			return discountAmounts.o( index );
		}
		public string R( int index ) 
		{
			return taxAmounts.o( index );
		}
		public string Y( int index ) 
		{
			return taxRates.o( index );
		}
		public int Z( int index )
		{
			return taxTypes[index];
		}
		/// <summary>
		/// Only card types 0, 1 and 2 are stored. Type 3 gets its own American Express message, and
		/// every other value is rejected; both throw ru with code 0x251.
		/// </summary>
		public int bn( int value ) 
		{
			if( value == 0x03 )
				throw new ru( 0x251, "Level 3 data is unsupported for American Express." );
			if( ( value != 0x00 ) && 
			    ( value != 0x01 ) && 
				( value != 0x02 ) )
				throw new ru( 0x251, "Invalid CardType." );
			cardType = value;
			return 0x00;
		}
		public int bb( string value )
		{
			return base.E.m( this.merchantTaxId, value, 0x14 );
		}
		/// <summary>
		/// Sets the item count for all twelve lists. Array slots that become newly used are cleared
		/// first. For example, with E() at 2 and count 5, indexes 2, 3 and 4 are reset to
		/// false/0/0.
		/// </summary>
		public int bo( int count ) 
		{
			int i = 0;

			if( count > cyy )
				throw new ru( 0x251, "Value exceeds maximum number of allowed line items." );
			if( count > this.E() ) 
			{
				for( i = this.E(); i < count; i++ ) 
				{
					taxIncluded[i] = false;
					taxTypes[i] = 0;
					quantities[i] = 0;
				}
			}
			quantityExponents.F(count);
			commodityCodes.F(count);
			descriptions.F( count );
			productCodes.F( count );
			units.F( count );
			unitCosts.F( count );
			totals.F( count );
			discountAmounts.F( count );
			taxAmounts.F( count );
			taxRates.F( count );
			nationalTaxes.F( count );
			otherTaxes.F( count );
			return 0x00;
		}
		public int bj( bool value )
		{
			sendTaxRecord = value;
			return 0x00;
		}
		public int n( int index, bool value ) 
		{
			taxIncluded[index] = value;
			return 0x00;
		}
		public int o( int index, string value ) 
		{
			return base.E.L( otherTaxes, index, value, 0x0c, 0x02 );
		}
		public int E( int index, string value ) 
		{
			return base.E.L(this.nationalTaxes, index, value, 0x0c, 0x02);
		}
		public int A( int index, string value ) 
		{
			return base.E.L( commodityCodes, index, value, 0x0c, 0x00 );
		}
		public int d( int index, string value ) 
		{
			return base.E.L( descriptions, index, value, 0x1a, 0x00 );
		}
		public int h( int index, string value ) 
		{
			return base.E.L( productCodes, index, value, 0x0c, 0x00 );
		}
		public int g( int index, string value ) 
		{
			return base.E.L( this.units, index, value, 0x0c, 0x00 );
		}
		public int s( int index, string value ) 
		{
			return base.E.L( this.unitCosts, index, value, 0x0a, 0x02 );
		}
		public int L( int index, string value )
		{
			return base.E.L( totals, index, value, 0x0c, 0x02 );
		}
		public int T( int index, string value ) 
		{
			return base.E.L( discountAmounts, index, value, 0x0c, 0x02 );
		}
		public int k( int index, string value ) 
		{
			return base.E.L( taxAmounts, index, value, 0x0c, 0x02);
		}
		/// <summary>
		/// Parses the exponent text before storing it. Card type 1 allows 0-4, and every card type
		/// allows at most 0-5. A bad value throws ru 0x251 and leaves the list unchanged.
		/// </summary>
		public int p( int index, string value ) 
		{
			BitPad exponent = new BitPad();
			exponent.k(value);
			if(o() == 1 && exponent.C() > 4)
				throw new ru(0x251, "Invalid ItemQuantityExponent for Visa card. Must be between 0 and 4.");
			if(exponent.C() < 0 || exponent.C() > 5)
				throw new ru(0x251, "Invalid ItemQuantityExponent. Must be between 0 and 5.");
			return base.E.L( quantityExponents, index, value, 1, 2 );
		}
		public int w( int index, string value ) 
		{
			return base.E.L( taxRates, index, value, 0x04, 0x02 );
		}
		public int R( int index, int value ) 
		{
			quantities[index] = value;
			return 0x00;
		}
		/// <summary>
		/// Accepts 0 through 0x17. TaxTypeCode later gives real codes for only part of that range.
		/// </summary>
		public int Y( int index, int value )
		{
			if( value < 0 || value >= 0x18 )
				throw new ru( 0x251, "Invalid ItemTaxType." );
			taxTypes[index] = value;
			return 0x00;
		}
		/// <summary>
		/// Sets the new capacity and replaces the three arrays with fresh zeroed ones, so existing
		/// flags, types and quantities are lost. The string lists are left alone.
		/// </summary>
		public int bE(int size)
		{
			cyy = size;
			taxIncluded = new bool[size];
			taxTypes = new int[size];
			quantities = new int[size];
			return 0x00;
		}
		/// <summary>
		/// Loads one aggregate document. Both required paths are checked first, and a missing path
		/// becomes ru 0x250 with a specific message. The card type goes through Y and bn, so it is
		/// validated just as the setter would validate it.
		/// </summary>
		public int bI( string xml ) 
		{
			// Resetting first stops values from an earlier load or earlier setters from mixing
			// with the parsed items.
			n();
			Cu reader = new Cu(this, new object());
			reader.vD( true );
			reader.vW( xml );
			WEJ values;
			try
			{
				reader.vH( "/FDMSModuleAggregate" );
			}
			catch( ru )
			{
				throw new ru( 0x250, "This is not an FDMS Module Aggregate." );
			}
			try 
			{
				reader.vH( "/FDMSModuleAggregate/Level3Addendum" );
			}
			catch( ru ) 
			{
				throw new ru( 0x250, "Aggregate does not contain Level 3 data." );
			}
			values = new WEJ();
			bn(Y(values.L(reader, "/FDMSModuleAggregate/Level3Addendum/CardType")));
			bb(values.L(reader, "/FDMSModuleAggregate/Level3Addendum/MerchantTaxId"));
			reader.vH( "/FDMSModuleAggregate/Level3Addendum/LineItems" );
			int count = reader.cl();
			// n() has just set cyy to 85, so the arrays are enlarged only for larger documents.
			// For 100 items, bE(100) runs before the loop writes index 99.
			if( count > 85 )
				bE(count);
			for( int i = 0; i < count; i++ ) 
			{
				quantities[i] = Y(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemQuantity", i));
				// The match is exact and case-sensitive: only "True" sets the flag, so "true"
				// reads as false. This matches the "True"/"False" text that bA writes.
				taxIncluded[i] = (values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxIncluded", i).Equals("True"));
				otherTaxes.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemOtherTax", i));
				nationalTaxes.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemNationalTax", i));
				commodityCodes.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemCommodityCode", i));
				descriptions.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemDescription", i));
				productCodes.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemProductCode", i));
				quantityExponents.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemQuantityExponent", i));
				units.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemUnits", i));
				unitCosts.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemUnitCost", i));
				totals.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTotal", i));
				discountAmounts.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemDiscountAmount", i));
				taxAmounts.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxAmount", i));
				taxRates.J(values.F(reader, "/FDMSModuleAggregate/Level3Addendum/LineItems/[%i]/ItemTaxRate", i));
			}
			return 0x00;
		}
		/// <summary>
		/// Writes the same element names and nesting that bI reads, so its output can be loaded
		/// back with bI. Line items are emitted in index order from 0 to E()-1.
		/// </summary>
		public int bA( BitPad output )
		{
			base.E.h( false );
			output.p( "<FDMSModuleAggregate><Level3Addendum>"	);
			base.E.Q( output, "CardType", o() );
			base.E.J( output, "MerchantTaxId", A() );
			output.p( "<LineItems>" );
			for( int i = 0x00; i < this.E(); i++ ) 
			{
				output.p( "<LineItem>" );
				base.E.J( output, "ItemTaxIncluded", o(i) ? "True" : "False" );
				base.E.J( output, "ItemOtherTax", this.E(i) );
				base.E.J( output, "ItemNationalTax", A(i) );
				base.E.J( output, "ItemCommodityCode", d(i) );
				base.E.J( output, "ItemDescription", this.h(i) );
				base.E.J( output, "ItemProductCode", g(i) );
				base.E.Q( output, "ItemQuantity", s(i) );
				base.E.J( output, "ItemQuantityExponent", L(i) );
				base.E.J( output, "ItemUnits", T(i) );
				base.E.J( output, "ItemUnitCost", k(i) );
				base.E.J( output, "ItemTotal", p(i) );
				base.E.J( output, "ItemDiscountAmount", w(i) );
				base.E.J( output, "ItemTaxAmount", R(i) );
				base.E.J( output, "ItemTaxRate", Y(i) );
				output.p( "</LineItem>" );
			}
			output.p( "</LineItems></Level3Addendum></FDMSModuleAggregate>" );
			return 0x00;
		}
		/// <summary>
		/// For each line item, builds a PCD record and, depending on card type, a PCT record, and
		/// passes each one to output. The first record uses the Visa layout only for type 1, and
		/// the second uses the Mastercard layout only for type 2. Type 0 therefore gets
		/// Mastercard-style PCD fields and Visa-style PCT fields.
		/// </summary>
		public int Z(StringList output, int sequence) 
		{
			if(o() == 3)
				throw new ru(0x251, "American Express cards are unsupported.");
			FieldList record = new FieldList();
			BitPad exponent = new BitPad();
			FieldList amount = new FieldList();
			for(int m = 0; m < this.E(); m++) 
			{
				// One FieldList is reused for every record, so it is cleared before each item and
				// again before the second record.
				record.h();
				exponent.k(L(m));
				record.x("G.96");
				record.x("PCD");
				base.E.u(record, sequence, 0x04);
				//field 1
				if(o() == 1) 
				{//visa
					// In the Visa branch every item passes the total item count plus two, while
					// the Mastercard branch passes m + 2. With 3 items, Visa sends 5 each time and
					// Mastercard sends 2, 3 and 4.
					base.E.u(record, this.E() + 2, 0x03);
					n(record, "01", d(m), 12, false);
					G(record, "02", this.h(m), 0x1a, false);
					G(record, "03", this.g(m), 12, false);
					// Quantity is multiplied by the factor that bc derives from the exponent. For
					// quantity 3 and exponent 2, 3 * 100 = 300. When base L returns 0 for the
					// exponent text, the factor is 10000.
					F(record, "04", (L(L(m)) == 0 ? s(m) * 10000 : s(m) * bc((int) exponent.C())), 12, true);
					G(record, "07", T(m), 0x0c, false);
					amount.V(k(m));
					amount.x("00");//value scale asssumed
					n(record, "09", amount.u(), 12, true);
					n( record, "11", p( m ), 0x0c, false );
					n( record, "13", w( m ), 0x0c, false );
					n( record, "15", R( m ), 0x0c, false );
					n( record, "16", Y( m ), 4, false );
					// Tag 17 is '1' only on the last line item and '0' on all the others.
					g( record, "17", ( m == this.E() - 1 ) ? '1' : '0');
				} 
				else 
				{//mastercard
					base.E.u( record, m + 2, 0x03 );
					G( record, "02", h( m ), 0x1a, true );
					G( record, "03", this.g( m ), 12, true );
					F( record, "05", s( m ), 5, true );
					G( record, "06", (L( this.L( m ) ) == 0 ? "0" : this.L( m )), 1, true );
					G( record, "08", T( m ), 3, true );
					n( record, "09", k( m ), 12, false );
					// This checks the unit cost of item 0, not item m, so every record gets the
					// same tag-10 decision.
					G( record, "10", ( this.L( k( 0 ) ) == 0 ? "" : "2" ), 1, false );
					bool negative = false;
					amount.V( p( m ) );
					amount.g();
					// A leading '-' on the total sets negative, which makes tag 14 'C' instead of
					// 'D'.
					if( amount.Qx( 0 ) == '-' )
					{
						negative=true;
						amount.Ql( 1 );
					}
					n( record, "11", amount.u(), 12, true );
					// Tags 12 and 13 are sent only when base Y on the discount text returns more
					// than 0.
					if( Y( w( m ) ) > 0 )
					{
						n( record, "12", "Y", 1, false );
						n( record, "13", w( m ), 12, false );
					}
					g( record, "14", (negative ? 'C' : 'D') );
					G( record, "18", "1", 1, true );
				}
				// This must follow the last field and come before the record is handed to output,
				// because it inspects the record's final character.
				k(record);
				output.F(record.u(), record.i());
				//field 2
				record.h();
				if(o() == 2) 
				{//mastercard
					record.x("G.96");
					record.x("PCT");
					base.E.u(record, sequence, 0x04);
					g(record, "01", o(m) ? 'Y' : 'N');
					n(record, "02", Y(m), 0x05, true);
					n(record, "09", R(m), 0x09, true);
					G(record, "10", "2", 1, true);
					n(record, "11", TaxTypeCode(Z(m)), 0x02, true);
					k(record);
					output.F(record.u(), record.i());
				} 
				else 
				{//visa
					// The Visa-style tax record is sent only when forced by the bj flag or when
					// the national or other tax text has content according to base L.
					if(sendTaxRecord || L(A(m)) > 0 || L(this.E(m)) > 0) 
					{
						record.x("G.96");
						record.x("PCT");
						base.E.u(record, sequence, 0x04);
						n(record, "03", A(m), 0x0c, false);
						g(record, "04", (L(A(m)) > 0 ? '1' : '0'));
						G(record, "05", A(), 0x14, false);
						n(record, "07", this.E(m), 0x0c, false);
						k(record);
						output.F(record.u(), record.i());
					}
				}
			}
			return 0x00;
		}
		/// <summary>
		/// Turns an exponent of 0-4 into a factor from 10000 down to 1, each step dividing by ten.
		/// Exponent 3 gives 10. Any other value falls back to 10000, the same as exponent 0.
		/// </summary>
		public int bc(int exponent) 
		{
			switch(exponent) {
				case 0:
					return 10000;
				case 1:
					return 1000;
				case 2:
					return 100;
				case 3:
					return 10;
				case 4:
					return 1;
				default:
					return 10000;
			}
		}
	}
}
