/*
 * Provides the field-writing helpers shared by ZO, all backed by the single Wbn instance in E.
 * Each field writer appends a tag, then the value, then the byte 0x1b. k is called once per record
 * to inspect the trailing separator.
 */
namespace calvirix
{
	/// <summary>
	/// Summary description for FDMSBase.
	/// </summary>
	internal class Zi
	{
		public Wbn E = new Wbn();
		/// <summary>
		/// Initializes a new instance of FDMSBase.
		/// </summary>
		public Zi()
		{
		}
		public int L( string value ) 
		{
			return E.Z( value );
		}
		public int Y( string value ) 
		{
			return E.lq( value );
		}
		/// <summary>
		/// G and n differ only in which Wbn method formats the value, E.g or E.F. When required is
		/// false and base L returns 0 for the value, both write nothing at all, not even the tag.
		/// </summary>
		public int G( FieldList record, string tag, string value, int length, bool required ) 
		{
			if( !required && this.L(value) == 0 )
				return 0x00;
			record.x( tag );
			E.g( record, value, length );
			record.E( 0x1b );
			return 0x00;
		}
		public int n( FieldList record, string tag, string value, int length, bool required )
		{
			if( !required && this.L(value) == 0 )
				return 0x00;
			record.x( tag );
			E.F( record, value, length );
			record.E( 0x1b );
			return 0x00;
		}
		/// <summary>
		/// Always writes the tag and the character, with no skipping for optional fields.
		/// </summary>
		public int g( FieldList record, string tag, char value ) 
		{
			record.x( tag );
			record.w( value );
			record.E( 0x1b );
			return 0x00;
		}
		/// <summary>
		/// Converts the integer to text through a BitPad and then follows n's rules, including the
		/// optional-field skip.
		/// </summary>
		public int F( FieldList record, string tag, int value, int length, bool required	) 
		{
			BitPad text = new BitPad();
			text.w( value );
			return n( record, tag, text.o(), length, required );
		}
		/// <summary>
		/// When the record's last character is the 0x1b written after its final field, that
		/// position is passed to QQ. A record that does not end in 0x1b is left as is.
		/// </summary>
		public int k( FieldList record ) 
		{
			int length = record.i();
			if( record.Qx( length - 0x01 ) == 0x1b ) 
			{
				record.QQ( length - 0x01 );
			}
			return 0x00;
		}
	}
}
