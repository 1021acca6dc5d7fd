/*
 * Holds request values as plain strings for a snapshot. Public getters read it, and protected
 * internal setters let the builder classes fill it.
 */
using System;

namespace landeRia
{
    /// <summary>
    /// SAE.XL, SAk.j and SAt.PI create instances and copy the current request values in, one setter
    /// per field. A snapshot is detached from the object that built it, so later edits to that
    /// object do not reach it.
    /// </summary>
    internal class SAn : ICloneable
    {
    	private String terminalId;
	private String sequenceNumber;
	private String accountNumber;
	private String expirationDate;
	private String cardTrack2Data;
	private String cashBackTotal;
	private String cardHolderName;
	private String customerReference;
	private String dutyAmount;
	private String duplicate;
	private String employeeId;
	private String freightAmount;
	private String invoiceNumber;
	private String purchaseCardFormatData;
	private String originalAuthorizationNumber;
	private String additionalData;
	private String encryptedKey;
	private String posManagerData;
	private String posManagerDataSha1Hash;
	private String terminalCountry;
	private String terminalPostalCode;

	public SAn()
	{
	}

	public virtual Object Clone()
	{
	    // MemberwiseClone gives a shallow copy. A derived class such as SAU gets its own fields
	    // copied too.
	    return(this.MemberwiseClone());
	}

	public String XL()
	{
	    return(this.terminalId);
	}

	public String XI()
	{
	    return(this.accountNumber);
	}

	public String XB()
	{
	    return(this.expirationDate);
	}

 	public  String XX()
 	{
 	    return(this.cardTrack2Data);
 	}
       
	public String Xv()
	{
	    return(this.cashBackTotal);
	}

	public String Xr()
	{
	    return(this.cardHolderName);
	}

	public String Xf()
	{
	    return(this.customerReference);
	}

	public String Xy()
	{
	    return(this.dutyAmount);
	}

	public String Xp()
	{
	    return(this.duplicate);
	}

	public String XH()
	{
	    return(this.employeeId);
	}

	public String XE()
	{
	    return(freightAmount);
	}

	public String XD()
	{
	    return(this.invoiceNumber);
	}

	public String Xn()
	{
	    return(this.purchaseCardFormatData);
	}

	public String XM()
	{
	    return(this.originalAuthorizationNumber);
	}

	public String XS()
	{
	    return(this.terminalPostalCode);
	}

	public String Xo()
	{
	    return(this.terminalCountry);
	}
	
	public String XU()
	{
	    return(sequenceNumber);
	}
	
	protected internal void d(String c)
	{
	    this.terminalId = c;
	}

	protected internal void j(String c)
	{
	    this.accountNumber = c;
	}

	protected internal void i(String c)
	{
	    this.expirationDate = c;
	}

	protected internal void C(String c)
	{
	    this.cardTrack2Data = c;
	}

	protected internal void m(String c)
	{
	    this.cashBackTotal = c;
	}

	protected internal void b(String c)
	{
	    this.cardHolderName = c;
	}

	protected internal void g(String c)
	{
	    this.customerReference = c;
	}

	protected internal void a(String c)
	{
	    this.dutyAmount = c;
	}

	protected internal void Y(String c)
	{
	    this.duplicate = c;
	}

	protected internal void l(String c)
	{
	    this.employeeId = c;
	}
	
	protected internal void V(String c)
	{
	    freightAmount = c;
	}
	
	protected internal void N(String c)
	{
	    this.invoiceNumber = c;
	}
	
	protected internal void w(String c)
	{
	    this.purchaseCardFormatData = c;
	}
	
	protected internal void F(String c)
	{
	    this.originalAuthorizationNumber = c;
	}

	/// <summary>
	/// This setter is virtual so that a derived snapshot can override how the sequence number is
	/// stored. Every other setter here is non-virtual.
	/// </summary>
	protected internal virtual void XT(String c)
	{
	    this.sequenceNumber = c;
	}
	
	protected internal void O(String c)
	{
	    this.additionalData = c;
	}

	protected internal void s(String c)
	{
	    this.encryptedKey = c;
	}

	protected internal void t(String c)
	{
	    this.posManagerData = c;
	}

	protected internal void P(String c)
	{
	    this.posManagerDataSha1Hash = c;
	}

	protected internal void dX(String c)
	{
	    this.terminalCountry = c;
	}

	protected internal void dd(String c)
	{
	    this.terminalPostalCode = c;
	}

	/// <summary>
	/// Returns null in this class. A derived class may override it to supply a value.
	/// </summary>
	public virtual String Xc()
	{
	    return null;
	}
    }
}
