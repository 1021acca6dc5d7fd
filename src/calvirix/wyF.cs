using System;
/// <exclude/>
namespace calvirix
{
/// <summary>
/// A class that processes EBT transactions
/// </summary>
internal sealed class WyF : WyZ
{
	#region IVariables 
	private Wav m_Outer; // The outer object -- used for firing events
	internal WyK m_ReversalData;
	private int iBenefitType;
	private int iEBTType;
	private BitPad sPIN = new BitPad( );
	private BitPad sMAC = new BitPad( );
	private BitPad sClerkID = new BitPad( );
	private BitPad sForwardingInstitutionID = new BitPad( );
	private BitPad sDeviceID = new BitPad( );
	private BitPad sPartialAuthIndicator = new BitPad( );
	private BitPad sPINPadSerial = new BitPad( );
	private BitPad sReversal = new BitPad( );
	#endregion Instance Variables 

	/// <summary>
	/// Class constructor
	/// </summary>
	///
	/// <param name='aObj'>The calling object -- necessary for firing events</param>
	/// <param name='clsini'>The configuration class that contains default parameters</param>
	public WyF( object aObj, object clsini ) : base( aObj, clsini )
	{
		// An ru thrown while resetting is ignored, so construction still succeeds.
		try
		{
			z(); // reset the ebt variables
		}
		catch(ru) {}
		// Needed for the notification subroutines
		if(aObj is Wav)
		{
			m_Outer = (Wav)aObj;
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
	public string E() { return Q(); }
	public string R() { return T(); }

	public string k() { return this.L(); }
	public int w() { return iBenefitType; }
	private int n() { return iEBTType; }
	private string p() { return sPIN.o(); }
	private string C() { return sMAC.o(); }

	// Simple "set" functions
	public int n( string sValue ) { return this.s( sValue ); }
	public int F( string sValue ) { return this.J( sValue ); }
	public int E( string sValue ) { return Q( sValue ); }
	/// <summary>
	/// Only 0 and 1 are accepted. The send code treats 0 as cash benefit ('C'), 1 as food stamp
	/// ('F'), and blocks cash back when the value is 1.
	/// </summary>
	public int u( int iValue ) 
	{
		if(iValue < 0 || iValue >= 2)
			throw new ru( 511, "Invalid BenefitType." );

		iBenefitType = iValue; 
		return 0; 
	}
	private int L( int iValue ) { iEBTType = iValue; return 0; }
	private int C( string sValue ) { return drx.m( sPIN, sValue, 6 ); }
	private int h( string sValue ) { return drx.m( sMAC, sValue, 15 ); }

	public string B() { return sClerkID.o(); }
	public string o() { return sForwardingInstitutionID.o(); }
	public string A() { return sDeviceID.o(); }
	public string Y() { return sPartialAuthIndicator.o(); }
	public string J() { return sPINPadSerial.o(); }
	public string d() { return sReversal.o(); }

	// Initialize Variables
	public override void z()
	{
		// OverridesReset - Init
		base.z();
		Sj( 0 );
		u(0);
		n( "" );
		F( "" );
		E("");
		L(0);
		C("");
		h("");
	}

	/// <summary>
	/// A method to do a food stamp or cash benefit sale transaction
	/// </summary>
	public int u()
	{
		// For food stamps, a cash back of "0.00" or "0" is cleared so that it does not count as a
		// request; any other non-empty value is rejected.
		if ( w() == 1 )
		{
			if(dog.x("0.00") || dog.x("0"))
				dog.N();

			if(dog.J() > 0)
				throw new ru(593, "You cannot request cash back for Food Stamps.");
		}

		// The EBT type decides the transaction code Sr returns: 0 gives "61", 1 gives "66", 2
		// gives "63", and 3 gives "65".
		L(0);
		return RE();
	}

	public int Z()
	{
		// Returns are allowed only for food stamps, which is benefit type 1.
		if(w() == 0)
			throw new ru(593, "Credits/Returns not supported for cash benefits.");

		L(3);
		return RE();
	}
	
	/// <summary>
	/// A method to do a transaction with the supplied PIN data
	/// </summary>
	public int M(string sCardPIN, string sCardMAC)
	{
		// Type 2 takes the PIN and MAC passed in and clears the values set by F and E, so the
		// KSN/PIN check in RE does not apply to it.
		L(2);
		E("");
		F("");
		C(sCardPIN);
		h(sCardMAC);

		return RE();
	}
	
	public override int SH()
	{
		// The amount is zeroed before the type-1 request is built. SN leaves out its optional tags
		// for this type.
		bw("0.00");
		L(1);
		return RE();
	}

	public override int Se()
	{
		// Only industry types 0 and 3 are accepted here, and the base checks run after this one.
		switch(base.u())
		{
			case 0:
			case 3:
				break;
			default:
				throw new ru(593, "Invalid IndustryType. EBT transactions can only be sent for the Retail and Restaurant industries.");
		}
		return base.Se();
	}
	
	public override bool Sl()
	{
		// OverridesTransaction - CheckDuplicateAuth
		return true;
	}
	
	public int RE()
	{
		Message jBuf = new Message( );
		SI();
		bN( 0 );
		
		// Every type except the supplied-PIN type must already have both values set through F and
		// E.
		if (n() != 2)
			if((q(R()) == 0) || (q(k()) == 0))
				throw new ru(593, "You must specify a CardKSN and CardPIN for EBT transactions.");

		bh( 1 );
		
		// The steps must run in this order, because each one appends its fields after the ones
		// before it in the same buffer.
		uV( jBuf );
		Se( jBuf );
		Sl( jBuf );
		this.uZ( jBuf );
		SO( jBuf );
		SN( jBuf );
		Fu( jBuf );
		uK( jBuf );

		// The request is formatted, execute it now
		return RR();
	}

	public override int SO( Message jBuf )
	{
		// Field separators
		jBuf.E( 28 );
		jBuf.E( 28 );

		// Benefit type indicator
		jBuf.w( ( w() == 0 ) ? 'C' : 'F' );

		// Only type 2 carries the explicit PIN block, fixed at 6 bytes and followed by the MAC
		// value.
		if (n() == 2)
		{
			// CardPIN - 6 bytes
			jBuf.u( p(), 6 );
			// CardKSN
			jBuf.x( C() );
		}

		return 0;
	}

	public override int SN( Message jBuf )
	{
		QQ();

		// Type 1 ends the request after QQ and adds none of the tagged fields below.
		if (n() == 1)
			return 0;

		jBuf.E( 28 );
		jBuf.E( 28 );
		jBuf.E( 28 );
		jBuf.E( 28 );
		jBuf.E( 28 );

		// An extra empty field is added when dod.n() is false, so the later tags still line up at
		// their expected positions.
		if ( !dod.n() )
		{
			jBuf.E( 28 );
		}

		bool recurringIndicatorIsSet = dqz.J() > 0;

		jBuf.x( "P1" );
		jBuf.x( dqn.o() );
		jBuf.x( dqo.o() );
		jBuf.F( dqp.o(), 20, ' ');
		jBuf.E( 28 );
	
		jBuf.x( "P2" );

		B( recurringIndicatorIsSet, jBuf);

		// Each hex value is upper-cased with the invariant culture, so the output does not depend
		// on the machine's locale, and then padded to two characters.
		jBuf.m( (drs > 0) ? rm.bs(drs).ToUpper( System.Globalization.CultureInfo.InvariantCulture ) : "4C", 2, '0' );
		jBuf.x( "40" );

		if ( drt > 0 )
		{
			jBuf.m( rm.bs( drt ).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0' );
		}
		else
		{
			// When no value is set for drt, "FF" is written only if the recurring indicator is on;
			// otherwise the field is left out.
			if ( recurringIndicatorIsSet )
			{
				jBuf.x( "FF" );
			}
		}

		if ( dru > 0 )
		{
			jBuf.m( rm.bs( dru ).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0' );
		}

		jBuf.x( "10" );

		if ( P > 0 )
		{
			jBuf.m( rm.bs( P ).ToUpper(System.Globalization.CultureInfo.InvariantCulture), 2, '0' );
		}
		else
		{
			jBuf.x( "76" );
		}

		jBuf.m( (drv > 0) ? rm.bs( drv ).ToUpper(System.Globalization.CultureInfo.InvariantCulture) : "08", 2, '0' );

		jBuf.E( 28 );
		if(WC() != 4)
		{
			jBuf.x( "P8" );
			jBuf.w( dqq ? '1' : '0' );
			jBuf.w( dqr ? '1' : '0' );
			jBuf.E( 28 );
		}

		if( dqd.J() > 0 )
		{
			jBuf.x( "DP" );
			jBuf.x( dqd.o() );
			jBuf.E( 28 );
		}

		if ( base.C() != 0 )
		{		
			jBuf.x( "DU" );
			jBuf.w( '0' );
			// The value written is one less than base.C(); for example, 3 is written as "02" after
			// the '0' prefix.
			jBuf.o( base.C() - 1 );
			jBuf.E( 28 );
		}

		if ( dqc.J() > 0 )
		{		
			jBuf.x( "CD" );
			jBuf.x( dqc.o() );
			jBuf.E( 28 );
		}

		if(c.J() > 0)
		{
			jBuf.x( "RN" );
			jBuf.F( c.o(), 12, ' ');
			jBuf.E( 28 );
		}

		return 0;
	}

	public override void SI()
	{
		base.SI();

		sPINPadSerial.N();
		sReversal.N();
		sPartialAuthIndicator.N();
		sForwardingInstitutionID.N();
		sDeviceID.N();
		sClerkID.N();
	}
	
	public override string Sr()
	{
		switch(n())
		{
			case 0:
				return "61";
			case 1:
				return "66";
			case 2:
				return "63";
			case 3:
				return "65";
		}
		return "";
	}

	public override void SH( Wby a )
	{
		// OverridesTransaction - setEntryDataSource
		if ( a != null ) {
			// Only sources 1, 2, 3, 4 and 7 are accepted. A null value skips the check and clears
			// dod.
			switch ( a.g() ) {
				case 1:
				case 2:
				case 3:
				case 4:
				case 7:
					break;
			default:
				throw new ru( 511, "Invalid Entry Data Source." );
			}
		}
		dod = a;
	}

	// Parse the response of the last transaction
	private int RR()
	{
		JL jParse = new JL( );
		// The tokens are split on the byte values 28, 29 and 3.
		byte []tToken = new byte [3];
		tToken[0] = 28;
		tToken[1] = 29;
		tToken[2] = 3;
		jParse.g( dpq.u(), dpq.i(), tToken );

		// Handle the header fields
		jParse.F( false );
		// The first four header fields are read and thrown away. The next six are read in a fixed
		// order, so their positions must not change.
		jParse.F();
		jParse.F();
		jParse.F();
		jParse.F();

		sDeviceID.k(jParse.F());
		sClerkID.k(jParse.F());
		sForwardingInstitutionID.k(jParse.F());
		sReversal.k(jParse.F());
		sPartialAuthIndicator.k(jParse.F());
		sPINPadSerial.k(jParse.F());
		
		// Handle the body
		jParse.F( true ); // Now expect the body
		while(jParse.u()) // Loop through all of the tokens
		{
			SI( jParse.F() ); // Call the token parser -- this will add the tokens to the respective variables
		}

		return 0;
	}
	
	//
	//  A complex routine that returns all the required fields for a reversal
	//

	/// <summary>
	/// A method to obtain reversal information for the last transaction. Use this method after
	/// encountering an exception advising that the transaction has been "timed out".
	/// </summary>
	public void Rv()
	{
		m_ReversalData = new WyK();

		m_ReversalData.h( oZ() );
		m_ReversalData.s( Rj() );
		// This calls base.Rk explicitly, because this class has its own Rk that calls Rv, and
		// calling that one here would recurse.
		m_ReversalData.V( base.Rk() );
		m_ReversalData.R( RS() );
		m_ReversalData.Z(Rp());
		m_ReversalData.i( Ro() );
		((WyP)m_ReversalData).M( base.RE() );
		((WyP)m_ReversalData).p( RC() );
		m_ReversalData.Y( RL() );
		m_ReversalData.d( RW() );
		m_ReversalData.k( RT() );
		m_ReversalData.J( RQ() );
		m_ReversalData.w( RX() );
		m_ReversalData.B( B() );
		m_ReversalData.F( o() );
		m_ReversalData.p( A() );
		m_ReversalData.M( Y() );
		m_ReversalData.o( this.J() );
		m_ReversalData.x( d() );
	}

	/// <summary>
	/// A method to obtain reversal information for the last transaction. Use this method after
	/// encountering an exception advising that the transaction has been "timed out".
	/// </summary>
	public WyK Rk() 
	{
		// Each call builds a new WyK, so a reference returned earlier is not updated by later
		// transactions.
		Rv();
		return m_ReversalData; 
	}
	
	///<exclude/>
	protected internal override string j(FunctionArguments a)
	{
		// OverridesTransaction - formatXML
		return base.j(a);
	}
}
}
