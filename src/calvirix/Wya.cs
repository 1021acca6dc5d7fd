using System;
/// <exclude/>
namespace calvirix
{
/// <summary>
/// A class that processes Interac debit transactions
/// </summary>
internal sealed class Wya : WyZ
{
	#region IVariables 
	private Wau m_Outer; // The outer object -- used for firing events
	private int iAccountType;
	private int iEncryptedKey;
	private int iTransactionType;  
	private int iReversalTransactionType;
	private int iReversalReason;
	private bool mbCurrentKeysChanged;
	internal WyE m_CurrentKeyData;

	private BitPad sICCSerial = new BitPad( );
	private BitPad sPINPadSerial = new BitPad( );
	private BitPad sMACValue = new BitPad( );
	private BitPad sHostDateTime = new BitPad( );
	private BitPad sHostMACValue = new BitPad( );
	private BitPad sPINKey = new BitPad( );
	private BitPad sMACKey = new BitPad( );
	#endregion Instance Variables 

	/// <summary>
	/// Class constructor
	/// </summary>
	///
	/// <param name='aObj'>The calling object -- necessary for firing events</param>
	/// <param name='clsini'>The configuration class that contains default parameters</param>
	///
	public Wya(object aObj, object clsini) : base(aObj, clsini)
	{
		try
		{
			z();
		}
		catch(ru) {}

		// Allow outer object to be strongly typed
		if(aObj is Wau)
		{
			m_Outer = (Wau)aObj;
		}
	}

	/// <summary>
	/// The following methods do the event notification. If there is no outer object,
	/// no event is fired.
	/// </summary>
	public override void f( int error, string description )
	{
		// OverridesGeneratedEvents - FireError
		if(m_Outer != null) m_Outer.FireError( error, description );
	}	
	
	public override void Sy( byte[] el )
	{
		// OverridesGeneratedEvents - FireDataPacketIn
		if(m_Outer != null) m_Outer.FireDataPacketIn( el );
	}	

	public override void SG( byte[] el )
	{
		// OverridesGeneratedEvents - FireDataPacketOut
		if(m_Outer != null) m_Outer.FireDataPacketOut( el );
	}

	// Simple "get" functions
	public string C() { return sICCSerial.o(); }
	public int i() { return iAccountType; } // used by outer method
	public int L() { return iEncryptedKey; } // used by outer method (don't remove)!
	public string R() { return sPINPadSerial.o(); }
	public string w() { return sMACValue.o(); }
	public int Q() { return iTransactionType; }
	public string h() { return this.dod.p(); }
	public string o() { return base.L(); }
	public string u() { return oh(); }
	public string p() { return oa(); }
	public string g() { return this.dod.C(); }

	// Simple "set" functions
	public int E( string sValue ) { return up(sValue); }
	public int R( string sValue ) { return this.uO( sValue ); }
	public int k( string sValue ) { return Q( sValue ); }

	public int w( string sValue )
	{
		int iRET = 0;

		// An empty value clears both track fields and skips the validation.
		if(q(sValue) == 0)
		{
			this.dod.s("");
			this.dod.J("");
			return 0;
		}

		CreditCard jTDWY = new CreditCard( );
		jTDWY.s( sValue );

		// Do the appropriate validation of the magnetic card data
		jTDWY.Z();

		// The value 1 means Track 1 data, which is rejected here, and 0 means the data could not
		// be read. Any other value is accepted.
		if (jTDWY.E() == 1)
			throw new ru( 593, "Cannot fill the CardTrack2Data property with Track 1 data." );

		if(jTDWY.E() == 0)
			throw new ru( 593, "Invalid track data." );

		// Set the necessary variables now
		this.dod.s( jTDWY.J() );
		this.dod.J( jTDWY.R() );

		return iRET;
	}
	public int n( string sValue ) { return drx.F( sICCSerial, sValue, 8, 4 ); }
	public int p( string sValue ) { return drx.m( sPINPadSerial, sValue, 16 ); }
	public int C( string sValue ) { return drx.m( sMACValue, sValue, 8 ); }

	public int B( int iValue ) 
	{
		switch(iValue)
		{
			case 0:
			case 1:
			case 2:
				break;
			default:
				throw new ru( 511, "Invalid AccountType." );
		}

		iAccountType = iValue; 
		return 0;
	}

	public int o( int iValue ) 
	{
		// The EncryptedKey range is 0 to 9 inclusive. The value is sent as the "EK" tag.
		if(iValue < 0 || iValue > 9)
			throw new ru( 511, "EncryptedKey must be between 0 and 9 inclusive." );

		iEncryptedKey = iValue; 
		return 0; 
	}

	public int A( int iValue )
	{ 
		// Every call changes bh and dod.i, even when the type turns out to be invalid and an error
		// is thrown.
		bh( 1 );
		this.dod.i( 1 );

		switch(iValue)
		{
			// Types 47, 48 and 56 can be set here, but Sj refuses them; they run only through B,
			// jX and jL.
			case 27:
			case 28:
			case 29:
			case 44:
			case 45:
			case 47:
			case 48:
			case 56:
				iTransactionType = iValue;
				return 0;
		}

		// Else throw invalid transaction type error
		throw new ru( 511, "Invalid Interac Transaction Type." );
	}

	public string Y() { return sHostDateTime.o(); }
	public string n() { return sHostMACValue.o(); }
	public string jC() { return sPINKey.o(); }
	public string jj() { return sMACKey.o(); }
	public bool ji() { return mbCurrentKeysChanged; }

	public string jm() { return RC(); }

	// Initialize Variables
	public override void z()
	{
		base.z();
		Sj( 0 );

		// A new Wby is created before any setter runs, because w and the getters h and g
		// dereference dod.
		this.dod = new Wby( );
		this.E( "" );
		R( "" );
		k( "" );
		w("");
		this.n( "" );
		p( "" );
		this.C( "" );
		B( 0 );
		o( 0 );
		A( 27 );
	}

	/// <summary>
	/// A method to do the transaction of the current transaction type
	/// </summary>
	public override int Sj()
	{
		switch(Q())
		{
		case 47:
		case 48:
		case 56:
			throw new ru(593, "You cannot authorize this transaction type. Please use the supplied methods for this functionality.");
		}

		return jw();
	}

	/// <summary>
	/// A method to do a MAC key reversal
	/// </summary>
	public int jX()
	{
		A(48);
		return jw();
	}

	/// <summary>
	/// A method to do a current key request
	/// </summary>
	public int jL()
	{
		A(56);
		this.bw("");
		return jw();
	}

	/// <summary>
	/// A method to obtain reversal advice for a transaction
	/// </summary>
	public int B( int aTransactionType, int aTransactionStance )
	{
		switch( aTransactionType )
		{
		case 27:
		case 28:
		case 29:
			iReversalTransactionType = aTransactionType;
			break;

		default:
			throw new ru( 593, "Cannot obtain reversal advice for that transaction type." );
		}

		// Reason codes 1 to 3 are accepted.
		if(aTransactionStance < 1 || aTransactionStance >= 4)
			throw new ru( 593, "Invalid or unsupported reason code." );

		iReversalReason = aTransactionStance; // The reason code
		A(47); // Get reversal advice
		return jw();
	}

	/// <summary>
	/// A method to get the MAC value for a transaction
	/// </summary>
	public string je()
	{
		switch(Q())
		{
		case 48:
			throw new ru(593, "Use the MACValue from the original request for MAC Reversals.");
		case 56:
			throw new ru(593, "You cannot create a MAC for a Current Key Request.");
		}

		Message tTime = new Message( );

		// The MAC input is built from these fixed-width fields in a fixed order: 12, 3, 2, 19,
		// then 9 and 6 zero-padded, followed by the account type when it is set.
		tTime.F( this.V(), 12 );
		tTime.F( this.WR(), 3 );

		tTime.u( Sr(), 2 );
		tTime.u( this.dod.C(), 19 );
		tTime.m( this.WQ(), 9, '0' );
		tTime.m( dom.o(), 6, '0' );
		if (i() != 0)
		{
			tTime.o( i() );
		}

		string returnThis = tTime.u();
		return returnThis;
	}

	public string jR()
	{
		Message tTime = new Message( );

		if(Q() == 56)
		{
			// Current key request -- just need the pin key and MAC key in this case
			tTime.F( sPINKey.o(), 16 );
			// For a current key request the output is 32 characters: the PIN key followed by the
			// MAC key.
			tTime.F( sMACKey.o(), 16 );
		}
		else
		{
			// Any other type produces 8+6+6+8+16+16, which is 60 characters.
			tTime.F( this.RQ(), 8 );
			tTime.m( this.dom.o(), 6, '0' );
			tTime.F( this.oZ(), 6 );
			tTime.F( this.RC(), 8 );
			tTime.F( sPINKey.o(), 16 );
			tTime.F( sMACKey.o(), 16 );
		}

		return tTime.u();
	}

	public override int Se()
	{
		base.Se();

		if (q(R()) == 0)
			throw new ru(593, "You must set the PIN Pad Serial Number for all transactions.");

		// Transaction specific code
		switch(Q())
		{
		case 27:
			// Type 27 must not have cash back and type 28 must have it.
			if( q( base.Q() ) > 0 )
				throw new ru( 593, "You cannot send Cash Back with this transaction type. (use ittSaleWithCashBack)." );
			break;

		case 28:
			if( q( base.Q() ) == 0 )
				throw new ru( 593, "You must send Cash Back with this transaction type." );
			break;

		case 56:
			// A current key request needs no PIN, track or MAC data.
			return 0;

		case 48:
			if ( q( base.L() ) == 0 )
				throw new ru(593, "You must supply the encrypted Debit PIN for this transaction.");
			if ( q( this.h() ) == 0 )
				throw new ru(593, "You must supply Track2 data from the magnetic stripe on the back of the credit card.");
		return 0;

		case 44:
		case 45:
			// Types 44 and 45 clear the value behind base.Q (the cash back checked above) and the
			// MAC value, so the MAC check below fails for them unless it is set again.
			this.s("");
			this.n("");
			break;
		}

		// Error checking 
		if (q(base.L()) == 0)
			throw new ru(593, "You must supply the encrypted Debit PIN for this transaction.");
		if (q(this.h()) == 0)
			throw new ru(593, "You must supply Track2 data from the magnetic stripe on the back of the credit card.");
		if (q(this.w()) == 0)
			throw new ru(593, "You must supply a MAC Value.");

		return 0;
	}

	// Format and send the request for the current transaction type
	public int jw()
	{
		Message tBuf = new Message( );

		// Reset variables that receive incoming data contents
		SI();

		// The value passed to bN depends on the type: 4 for 44 and 45, 5 for 56, and 0 for all
		// others.
		switch(this.Q())
		{
			case 44: case 45:
				bN(4);
				break;
			case 56:
				bN(5);
				break;
			default:
				bN(0);
				break;
		}

		// Add legacy/required fields to the buffer
		uV(tBuf);
		Se(tBuf);
		Sl(tBuf);
		SO(tBuf);
		SN(tBuf);
		this.Fu(tBuf);
		return this.uK(tBuf);
	}

	public override int Se( Message jBuf )
	{
		if(Q() == 56)
		{
			return 0; // A current key request does not contain any of the fields below
		}

		if((Q() == 44) || (Q() == 45))
		{
			jBuf.u( oh(), 8);
			jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28

		}

		base.Se(jBuf);
		return 0;
	}

	public override int Sl( Message jBuf )
	{
		if(Q() != 56)
			jBuf.m( this.WQ(), 9, '0' );
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28

		if(Q() != 47 && Q() != 44 && Q() != 45)
			jBuf.x( "00000000" ); //Fee amount = zero
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28

		return 0;
	}

	public override int SO( Message jBuf )
	{
		// A current key request sends ten empty fields in place of the PIN and cash back data.
		if(Q() == 56)
			return this.F( jBuf, 10 );

		jBuf.x( base.L() );
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
		jBuf.x( base.Q() );
		this.F( jBuf, 6 );

		// Types 44 and 45 leave out the last two empty fields.
		if (Q() != 44 && Q() != 45)
		{
			this.F( jBuf, 2 );
		}
		return 0;
	}

	public override int SN( Message jBuf )
	{
		// Reversal advice info
		if(Q() == 47)
		{
			jBuf.x( "TC" );
			jBuf.o( this.iReversalTransactionType );
			jBuf.E( 28 );
			jBuf.x( "RR" );
			jBuf.o( this.iReversalReason );
			jBuf.E( 28 );
		}
		//ICC serial number
		if (sICCSerial.J() > 0)
		{
			jBuf.x( "IS" ); 	
			jBuf.m( this.C(), 8, '0' );
			jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
		}
		// Date/Time.
		string strDateTime = System.DateTime.Now.ToString("MMddyyyyHHmmss");
		jBuf.x( "DT" );
		jBuf.x( strDateTime );
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28

		// Account Type Indicator (not sent with a current key request)
		if(Q() != 56)
		{
			// The reset sets the AccountType to 0, so it must be set to 1 or 2 before any type
			// other than 56 can be sent.
			if(i() == 0)
				throw new ru(593, "You must set the AccountType before performing this transaction.");

			jBuf.x( "IN" ); //Tag#
			jBuf.u( this.g(), 19 ); 
			jBuf.w( ( i() == 1 ) ? '1' : '2' ); //Type
			jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
			
		}


		jBuf.x( "PP" ); //Tag#
		jBuf.x( this.R() ); 
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
		
		if (Q() != 56)
		{
			jBuf.x( "EK" ); //Tag#
			jBuf.o( this.L() ); 
			jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
		}

		if ( Q() != 56 ) {
			if (q( this.w() ) > 0) {
				jBuf.x( "MC" ); //Tag#
				jBuf.u( this.w(), 8 );
				jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
			}
		}
		if ( dqc.J() > 0 )
		{
			// The CD value is cut to 30 characters, and the shortened value stays in dqc
			// afterwards.
			if ( dqc.J() > 30 )
			{
				dqc.qj( 30 );
			}
			jBuf.x( "CD" ); //Tag#
			jBuf.x( dqc.o() );
			jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28
		}

		// Add opt-out indicators
		jBuf.x( "P8" ); //Tag#
		jBuf.w( dqq ? '1' : '0' );
		jBuf.w( dqr ? '1' : '0' );
		jBuf.E( 28 ); //FS(Field Separator) = ASCII decimal 28

		//ADDITIONAL TERMINAL CAPABLILITIES
		this.Fg(jBuf);
		return 0;
	}

	// Returns the transaction code for the current transaction type
	public override string Sr()
	{
		switch(Q())
		{
			case 27:
				return "27";
			case 28:
				return "28";
			case 29:
				return "29";
			case 32:
				return "32";
			case 33:
				return "33";
			case 36:
				return "36";
			case 37:
				return "37";
			case 38:
				return "38";
			case 39:
				return "39";
			case 44:
				return "44";
			case 45:
				return "45";
			case 47:
				return "47";
			case 48:
				return "48";
			case 49:
				return "49";
			case 56:
				return "56";
			default:
				return "";
		}
	}

	/// <summary>
	/// A private method to pad the next transaction with a specified quantity of 
	/// filler bytes (padding).
	/// </summary>
	private int F( Message jBuf, int iPadBytes)
	{
		int iReturn = 0; // Initialize the Return Value

		// Loop pushing filler chars onto the stack
		for(int i = 0; i < iPadBytes; i++)
		{
			jBuf.E( 28 ); 
		}

		// Return to the caller
		return iReturn;
	}

	public override void SI()
	{
		base.SI();

		sHostDateTime.N();
		sHostMACValue.N();
		sPINKey.N();
		sMACKey.N();
		this.mbCurrentKeysChanged = false;
	}

	// This method parses the response
	protected internal override int Sm()
	{
		// If this isn't a current key request, use the base function
		if(this.Q() != 56)
			return base.Sm();

		BitPad jTok = new BitPad( );

		jTok.k( dpq.u() );
		// The header is read at fixed offsets and ends at character 54; for example, the last
		// field starts at offset 22 and is 32 long.
		if(jTok.J() < 54)
			throw new ru( 519, "Truncated Response." );

		// Since this is a current key request, we have to do generic validation
		dpd.a( jTok.qc( 1 ), 1 );
		dpa.a( jTok.qc( 2 ), 6 );
		dpj.a( jTok.qc( 8 ), 8 );
		dpk.a( jTok.qc( 16 ), 6 );
		dpl.a( jTok.qc( 22 ), 32 );
		
		// Find out if there are message tokens
		int iNext = jTok.qq( 28 );
		if( iNext == -1 )
			return 0; // Nothing else to do, not an error

		// Remove the header
		jTok.qm( iNext + 1 );

		JL jParse = new JL();

		byte []tToken = new byte [3];
		tToken[0] = 28;
		tToken[1] = 29;
		tToken[2] = 3;
		jParse.g( jTok.o(), jTok.J(), tToken );

		jParse.F( false ); // We want individual tokens now
		while( jParse.u() ) // Loop through all of the tokens
		{
			SI( jParse.F() ); // Call the token parser -- this will add the tokens to the respective variables
		}

		// Got to the end, then we are done
		return 0;
	}

	// This is the specific SI method for this object
	public override int SI(string aToken)
	{
		// Token parser for specific parameters
		if ( aToken == null || aToken.Length == 0 )
			return 0;
		
		BitPad locToken = new BitPad();
		locToken.k( aToken );

		if ( locToken.A( "DT" ) )
		{
			return this.sHostDateTime.k( locToken.qc(2) );
		}

		else if (locToken.A( "MC" ) )
		{
			return this.sHostMACValue.k( locToken.qc(2) );
		}

		else if (locToken.A( "EK" ) )
		{
			iEncryptedKey = ((rP)this).n(locToken.qc(2));
			return 0;
		}

		else if(locToken.A("CK"))
		{
			//Get the current keys out of the buffer
			locToken.qm( 2 ); // chop off first 2 bytes
			// After the tag comes 33 characters: a 16-character PIN key, a 16-character MAC key,
			// and a flag where '1' means the keys have changed.
			if(locToken.J() != 33)
				throw new ru(519, "Current Keys Indicator Token data is invalid.");
			// Store the values
			sPINKey.a(locToken.o(), 16);
			sMACKey.a(locToken.qc(16), 16);
			mbCurrentKeysChanged = (locToken.qt(32) == '1');
			return 0;
		}
		return base.SI(aToken);
	}

	public void jQ()
	{
		m_CurrentKeyData = new WyE();

		((WyP)m_CurrentKeyData).h( oZ() );
		m_CurrentKeyData.s( Rj() );
		// This calls the base Rk, because this class has no override of it.
		m_CurrentKeyData.V( Rk() );
		m_CurrentKeyData.R( RS() );
		m_CurrentKeyData.Z(Rp() );
		m_CurrentKeyData.i( Ro() );
		m_CurrentKeyData.M( RE() );
		m_CurrentKeyData.p( RC() );
		((WyP)m_CurrentKeyData).Y( RL() );
		m_CurrentKeyData.d( RW() );
		m_CurrentKeyData.k( RT() );
		((WyP)m_CurrentKeyData).J( RQ() );
		m_CurrentKeyData.w( RX() );
		m_CurrentKeyData.A( this.Y() );
		m_CurrentKeyData.Y( this.n() );
		m_CurrentKeyData.J( this.jC() );
		m_CurrentKeyData.T( this.jj() );
		m_CurrentKeyData.g( this.ji() );
		m_CurrentKeyData.h(this.jm());
	}

	/// <summary>
	/// A method to obtain the data of the last current key request.
	/// </summary>
	public WyE jh()
	{
		// Each call builds a new WyE from the current state, so it should be called after the
		// response has been parsed.
		jQ();
		return m_CurrentKeyData;
	}

	protected internal override string j(FunctionArguments a)
	{
		// OverridesTransaction - formatXML
		return base.j(a);
	}
}
}
