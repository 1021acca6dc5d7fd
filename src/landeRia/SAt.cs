/*
 * Adapts SDR to a request and response exchange for an SRF owner. The transaction type chosen
 * through Xy drives every step. PG resets the response state, picks the dX mode, writes the packet
 * sections in a fixed order and hands the packet to UO. BW appends tagged fields, each ended by
 * byte 28. When the type is 56, XG() reads a fixed-width header and then the tagged tokens, which
 * XJ(string) stores. PI and Pm copy the request and response values into an SAU.
 */
using System;

namespace landeRia
{
    internal sealed class SAt : SDR
    {
	private SRF owner;
	/// <summary>
	/// Holds 0–9, set through Xf(int) and read through C(). A response EK token overwrites it.
	/// </summary>
	private int encryptedKey; 
	/// <summary>
	/// Xr(int) accepts 0, 1 or 2. TB leaves it at 0, and BW rejects 0 for every type except 56.
	/// </summary>
	private int accountType; 
	private int transactionType; 
	private int originalTransactionType; 
	private int reasonCode; 
	private bool newKeysIndicator; 
	/// <summary>
	/// PI replaces this with a new SAU on each call.
	/// </summary>
	internal SAU dby; 
	private vj issuerData= new vj();
	private vj pinPadSerialNumber= new vj();
	private vj macValue= new vj(); 
	private vj responseDateTime= new vj(); 
	private vj responseMac= new vj(); 
	private vj currentKeyFirst= new vj(); 
	private vj currentKeySecond= new vj(); 
    	public SAt(object component, object settings) : base(component, settings)
    	{
    	    // TB runs before owner is assigned, so any callbacks it raises are dropped. A vC it
    	    // throws is swallowed.
    	    try {
				TB();
    	    }
    	    catch(vC)
    	    {
    	 	}
    	    if (component is SRF)
    	    {
    	        owner = (SRF) component;
    	    }
    	}

        public override void B(int code, string message)
        {
            if (owner != null) owner.FireError(code, message);
        }

        public override void BU(byte[] data)
        {
            if (owner != null) owner.FireDataPacketIn(data);
        }

        public override void Bc(byte[] data)
        {
            if (owner != null) owner.FireDataPacketOut(data);
        }

        public string P()
        {
            return this.issuerData.K();
        }

        public int s()
        {
            return accountType;
        }

        public int C()
        {
            return encryptedKey;
        }

        public string w()
        {
            return this.pinPadSerialNumber.K();
        }

        public string m()
        {
            return this.macValue.K();
        }

        public int Y()
        {
            return transactionType;
        }

        public string b()
        {
            return base.w.F();
        }

        /// <summary>
        /// Xf() with no argument is the inherited getter that BQ uses for the PIN text. It is
        /// unrelated to Xf(int), which sets encryptedKey.
        /// </summary>
        public string t()
        {
            return Xf();
        }

        public string N()
        {
            return rS();
        }

        public string d()
        {
            return rM();
        }

        public string V()
        {
            return base.w.N();
        }

        public int XT(string value)
        {
            return this.Uj(value);
        }

        public int XG(string value)
        {
            return this.UL(value);
        }

        public int XL(string value)
        {
            return j(value);
        }

        public int XI(string value)
        {
            int result = 0;
	    
	    // An empty value clears both values in w and returns without parsing.
	    if (this.TL(value) == 0)
	    {
	        base.w.XW("");
	        base.w.XQ("");
	    	return 0; 
	    }

	    SPW parser = new SPW();
	    parser.a(value);
	    parser.ee();

            // The parser's j() must be neither 1 nor 0. Any other result stores u() and e() in w.
            if (parser.j() == 1)
            	throw new vC(593, "Cannot fill the CardTrack2Data property with Track 1 data.");

            if (parser.j() == 0)
            	throw new vC(593, "Invalid track data.");

	    base.w.XW(parser.u());
	    base.w.XQ(parser.e());

	    return result;
        }

        public int XB(string value)
        {
            return  dfj.s(issuerData, value, 8, 4);
        }
        
        public int XX(string value)
        {
            return dfj.z(pinPadSerialNumber, value, 16);
        }
        
        public int Xv(string value)
        {
            return dfj.z(macValue, value, 8);
        }
        
        /// <summary>
        /// AccountType accepts only 0, 1 and 2. Anything else throws 511 and keeps the old value.
        /// </summary>
        public int Xr(int value)
        {
            switch (value)
            {
		case 0:
		case 1:
		case 2:
		    accountType = value;
		    return 0;
	    }
	    
	    throw new vC(511, "Invalid AccountType.");
        }
        
        public int Xf(int value)
        {
	    // Accepts 0 through 9 inclusive. For example, 10 throws and the field keeps its old value.
	    if (value < 0 || value > 9)
		throw new vC(511, "EncryptedKey must be between 0 and 9 inclusive.");
		
	    encryptedKey = value;
	    
	    return 0;
        }
        
        public int Xy(int value)
        {
	    // dI(1) and w.XU(1) run before the value is checked, so they take effect even when an
	    // invalid type throws.
	    dI(1);

	    base.w.XU(1);

            switch (value)
            {
		// Accepted types are 27, 28, 29, 44, 45, 47, 48 and 56. TB sets 27.
		case 27:
		case 28:
		case 29:
		case 44:
		case 45:
		case 47:
		case 48:
		case 56:
		    transactionType = value;
		    return 0;
	    }
	    
	    throw new vC(511, "Invalid Interac Transaction Type.");
        }
        
        public string q()
        {
            return responseDateTime.K();
        }
        
        public string j()
        {
            return responseMac.K();
        }
        
        public string F()
        {
            return currentKeyFirst.K();
        }
        
        public string R()
        {
            return currentKeySecond.K();
        }
        
        public bool e()
        {
            return newKeysIndicator;
        }
        
        public string PL()
        {
            return fL();
        }
        
        public override void TB()
        {
	    base.TB();
	    XG(0); 
	    // Replaces w with a new SPy before the setters below run, so XI("") clears the new
	    // instance.
	    base.w = new SPy(); 
	    XT(""); 
	    XG(""); 
	    XL(""); 
	    XI(""); 
	    XB(""); 
	    XX(""); 
	    Xv(""); 
	    Xr(0); 
	    Xf(0); 
	    // Setting type 27 last also reapplies dI(1) and w.XU(1).
	    Xy(27); 
        }

        public override int XT()
        {
            // Types 47, 48 and 56 have their own entry points: d(int, int), PP and Ps.
            switch (Y())
            {
		case 47:
		case 48:
		case 56:
		    throw new vC(593, "You cannot authorize this transaction type. Please use the supplied methods for this functionality.");
	    }
	    
	    return PG();
        }

        public int PP()
        {
	    Xy(48);
	    return PG(); 
        }

        public int Ps()
        {
	    Xy(56);
	    dv("");
	    return PG();
        }
        
        public int d(int originalType, int reason)
        {
            // Only types 27–29 can be the original transaction. The reason must be 1, 2 or 3,
            // because 4 and above are rejected. Both values are stored before Xy(47), and BW
            // writes them as the TC and RR fields.
            switch (originalType)
            {
		case 27:
		case 28:
		case 29:
		     this.originalTransactionType = originalType;
		     break;
		default:
		    throw new vC(593, "Cannot obtain reversal advice for that transaction type.");
	    }

	    if (reason < 1 || reason >= 4)
		throw new vC(593, "Invalid or unsupported reason code.");

	    reasonCode = reason;
	    Xy(47);

	    return PG();
        }
        
        public string PC()
        {
            switch (Y())
            {
		case 48:
		    throw new vC(593, "Use the MACValue from the original request for MAC Reversals.");
		
		case 56:
		    throw new vC(593, "You cannot create a MAC for a Current Key Request.");
		    
		default:
		    
		    SPU packet = new SPU();

		    // Builds the MAC input from fixed-width fields: 12, 3, 2 and 19 characters, then a
		    // 9-digit zero-padded amount and a 6-digit zero-padded H. A nonzero account type is
		    // appended at the end.
		    packet.Y(XM(), 12);
		    packet.Y(XQ(), 3);
		    packet.d(XJ(), 2);
		    packet.d(base.w.N(), 19);
		    packet.O(XA(), 9, '0');
		    
		    packet.O(H.K(), 6, '0');

		    if (this.s() != 0)
		    {
			packet.C(this.s());
		    }

		    string macData = packet.BI();
		    return macData;
		    
	    }
        }
        
        public string Pw()
        {
            SPU packet = new SPU();
            
            // For type 56, only the two 16-character key halves are packed. Other types put 8-,
            // 6-, 6- and 8-character fields in front of the keys.
            if (this.Y() == 56)
            {
		packet.Y(this.currentKeyFirst.K(), 16);
		packet.Y(this.currentKeySecond.K(), 16);
	    }
	    else
	    {
		packet.Y(this.rA(), 8);
		packet.O(this.H.K(), 6, '0');
		packet.Y(this.rU(), 6);
		packet.Y(this.fL(), 8);
		packet.Y(this.currentKeyFirst.K(), 16);
		packet.Y(this.currentKeySecond.K(), 16);
	    }
	    
	    return(packet.BI());
        }

    	public override int BQ()
    	{
    	    // The base checks run first, so their errors are raised before the type-specific ones
    	    // here.
    	    base.BQ();
    	    
            if (this.TL(this.w()) == 0)
            	throw new vC(593, "You must set the PIN Pad Serial Number for all transactions.");

	    switch(this.Y())
	    {
	    	case 27:
	    	    if (TL(Xv()) > 0)
	    	        throw new vC(593, "You cannot send Cash Back with this transaction type. (use ittSaleWithCashBack).");
	    	    break;
	    	    
	    	case 28:
	    	    if (this.TL(Xv()) == 0)
	    	    	throw new vC(593, "You must send Cash Back with this transaction type.");
	    	    break;
	    	    
	    	// Type 56 returns here, skipping the PIN, track and MAC checks below. Type 48 returns
	    	// after checking PIN and track only, so it needs no MAC Value.
	    	case 56:
	    	    return(0);
	    	
	    	case 48:
	    	    if (this.TL(Xf()) == 0)
	    	    	throw new vC(593, "You must supply the encrypted Debit PIN for this transaction.");

	    	    if (this.TL(this.b()) == 0)
		    	throw new vC(593, "You must supply Track2 data from the magnetic stripe on the back of the credit card."); 
	    	    return(0);
	    	    
	    	case 44:
	    	case 45:
	    	    // For 44 and 45, N("") runs and XB("") clears issuerData, so no IS field is
	    	    // written for these types.
	    	    N("");
	    	    XB("");
	    	    break;
	    }

    	    if (this.TL(Xf()) == 0)
    	    	throw new vC(593, "You must supply the encrypted Debit PIN for this transaction.");

    	    if (this.TL(this.b()) == 0)
	    	throw new vC(593, "You must supply Track2 data from the magnetic stripe on the back of the credit card."); 

    	    if (this.TL(this.m()) == 0)
	    	throw new vC(593, "You must supply a MAC Value."); 

    	    return(0);
    	}
    	
    	public int PG()    	
    	{
    	    SPU packet= new SPU();
    	    // Response fields are cleared before the new request, so values from an earlier
    	    // exchange cannot survive into this one.
    	    BZ();

            switch (this.Y())
            {
		case 44:
		case 45: base.dX(4);
		    break;
		case 56: base.dX(5);
		    break;
		default: base.dX(0);
		    break;
	    }

    	    // The section writers must run in this order, because each appends to the same packet.
    	    this.Um(packet);
    	    this.BA(packet);
    	    this.BZ(packet);
    	    this.Bk(packet);
    	    this.BW(packet);
    	    this.Id(packet);

            return(this.UO(packet));
    	}
    	
    	public override int BA(SPU packet)
    	{
    	    if (Y() == 56)
    	        return(0);

            if ((Y()== 44) || (Y() == 45))
            {
		packet.d(rS(), 8);
		packet.b(28);
	    }

	    base.BA(packet);
	    return(0);
    	}

    	public override int BZ(SPU packet)
    	{
 	    if (Y() != 56)
	    {
		packet.O(XA(), 9, '0');
	    }

	    packet.b(28);
 	    // Types 47, 44 and 45 leave this field empty between its two separators.
 	    if (Y() != 47 && Y() != 44 && Y() != 45)
	    {
		packet.P("00000000");
	    }

	    packet.b(28);

	    return(0);
    	}
    	
    	public override int Bk(SPU packet)
    	{
    	    // Type 56 writes only ten empty fields. Other types write PIN text, cash back and six
    	    // separators, plus two more unless the type is 44 or 45.
    	    if (Y() == 56)
    	        return(AppendSeparators(packet, 10));
    	        
            packet.P(Xf());
            packet.b(28);
            packet.P(Xv());
	    AppendSeparators(packet, 6);

            if ((Y() != 44) && (Y() != 45))
            {
    	        AppendSeparators(packet, 2);
    	    }

	    return(0);
    	}

    	public override int BW(SPU packet)
    	{
            if (Y() == 47) {
        	packet.P("TC");
        	packet.C(this.originalTransactionType);
        	packet.b(28);

		packet.P("RR");
		packet.C(reasonCode);
		packet.b(28);
            }

   	    if (this.issuerData.g() > 0)
   	    {
	        packet.P("IS");
	        packet.O(this.P(), 8, '0');
	        packet.b(28);
	    }
	    
	    // Uses local time as 14 digits. For example, 3 July 2024 at 09:05:07 gives 07032024090507.
	    String timestamp= System.DateTime.Now.ToString("MMddyyyyHHmmss");
            packet.P("DT");
            packet.P(timestamp);
            packet.b(28);

            if (! (Y() == 56))
            {
		if (s() == 0)
		    throw new vC(593, "You must set the AccountType before performing this transaction.");

		packet.P("IN");
		packet.d(V(), 19);
		// Account type 1 is written as '1'. The check above rules out 0, so any other value is
		// written as '2'.
		packet.Y(s() == 1 ? '1' : '2');
		packet.b(28);
            }

            packet.P("PP");
            packet.P(w());
            packet.b(28);

            if (! (Y() == 56))
            {
   		packet.P("EK");
		packet.C(C());
		packet.b(28);
            }

            if (! (Y() == 56))
            {
		if (this.TL(this.m()) > 0)
		{
        	    packet.P("MC");
        	    packet.d(this.m(), 8);
        	    packet.b(28);
        	}
            }
    
    	    if (TQ.g() > 0)
    	    {
    	    	// Text longer than 30 characters is cut to 30 in TQ itself before it is written,
    	    	// so the stored value stays shortened.
    	    	if (TQ.g() > 30)
                {
                    TQ.TZ(30);
                }

		packet.P("CD");
		packet.P(TQ.K());
		packet.b(28);
	    }

	    packet.P("P8");
	    packet.Y(this.dez ? '1' : '0');
	    packet.Y(this.dfa ? '1' : '0');
	    packet.b(28);

	    this.IN(packet);
	    return(0);
    	}
    
    	public override String XJ()
    	{
            switch(Y())
            {
		case 27:
		    return("27");
		case 28:
		    return("28");
		case 29:
		    return("29");
		case 32:
		    return("32");
		case 33:
		    return("33");
		case 36:
		    return("36");
		case 37:
		    return("37");
		case 38:
		    return("38");
		case 39:
		    return("39");
		case 44:
		    return("44");
		case 45:
		    return("45");
		case 47:
		    return("47");
		case 48:
		    return("48");
		case 49:
		    return("49");
		case 56:
		    return("56");
	    }

 	    // Any code not listed returns the empty string.
 	    return("");
    	}
    
    	private int AppendSeparators(SPU packet, int count)
    	{
            int result= 0;
            for (int index= 0; index < count; index++)
            {
                packet.b(28);
            }
            return(result);
    	}
    
    	public override void BZ()
    	{
	    base.BZ();

	    responseDateTime.A(); 
	    responseMac.A(); 
	    currentKeyFirst.A(); 
	    currentKeySecond.A(); 

	    newKeysIndicator = false; 
    	}
    	
    	protected internal override int XG()
    	{
    	    if (Y() != 56) 
    	    	return(base.XG());

            vj response= new vj();
            response.TI(this.deq.BI());
            // The fixed header spans offsets 1–53: 1 + 6 + 8 + 6 + 32 characters from offset 1 end
            // at 54. A shorter response throws 519.
            if (response.g() < 54)
                throw new vC(519, "Truncated Response.");
            
            this.deg.Y(response.TW(1), 1);
            this.TL.Y(response.TW(2), 6);
            this.dem.Y(response.TW(8), 8);
            this.den.Y(response.TW(16), 6);
            this.deo.Y(response.TW(22), 32);

            // Tagged tokens start after the first byte 28. If there is none, only the header is
            // kept.
            int index= response.Tn(28);

            if (index == -1)
                return 0;
            
            response.GJ(index + 1);
            
            Gx tokenizer= new Gx();
            // Tokens are split on bytes 28, 29 and 3, and each one is passed to XJ(string).
            byte[] delimiters= new byte[3];
            
            delimiters[0] = (byte) 28;
            delimiters[1] = (byte) 29;
            delimiters[2] = (byte) 3;
            
            tokenizer.d(response.K(), response.g(), delimiters);
            tokenizer.b(false);
            
            while (tokenizer.w())
            {
                this.XJ(tokenizer.s());
            }
            return (0);
    	}
    	
    	public override int XJ(String field)
    	{
	    if (field == null || field.Length == 0)
	        return(0);
            
            vj token= new vj();
            token.TI(field);
            
            // Each tag's value starts at offset 2, after the two-letter tag.
            if (token.TH("DT"))
                return(this.responseDateTime.TI(token.TW(2)));
                
            if (token.TH("MC"))
                return (this.responseMac.TI(token.TW(2)));

            if (token.TH("EK"))
            {
                this.encryptedKey = this.j(token.TW(2));
                return (0);        
            }

            if (token.TH("CK"))
            {
                token.GJ(2);
                // After the tag, a CK token must be exactly 33 characters: two 16-character halves
                // at offsets 0 and 16, then the indicator at offset 32, where '1' means true.
                if (token.g() != 33)
                    throw new vC(519, "Current Keys Indicator Token data is invalid.");
                    
            	this.currentKeyFirst.Y(token.K(), 16);
                this.currentKeySecond.Y(token.TW(16), 16);
                this.newKeysIndicator = token.TA(32) == '1';

                return (0);
            }

            return(base.XJ(field));
    	}
    
    	public void PI()
    	{
    	    dby = new SAU();

	    dby.d(rU());
	    dby.g(fG());
	    dby.a(rc());
	    dby.j(fD());
	    dby.F(fB());
	    dby.Y(rW());
	    dby.V(fI());
	    dby.N(fL());
	    dby.w(fT());
	    ((SAn)dby).i(rk());
	    ((SAn)dby).C(fJ());
	    dby.m(rA());
	    dby.b(rZ());
	    dby.i(this.q());
	    dby.t(this.j());
	    dby.R(this.F());
	    dby.C(this.R());
	    dby.s(this.e());
	    dby.O(this.PL());

    	}
    	
    	public SAU Pm()
    	{
    	    PI();
    	    return(dby);
    	}

        protected internal override String TT(vE setting)
        {
            return (base.TT(setting));
        }
    }
}
