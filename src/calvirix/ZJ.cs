namespace calvirix
{
	using System;

	/// <summary>
	/// Holds the device and receipt fields from the host's last response. ZD clears it on reset and
	/// fills it in Dm.
	/// </summary>
	sealed class ZJ // very important to keep internal
	{
		
		public object k()
		{
			// The copy gets BitPad buffers of its own, so later writes to one do not show in the other.
			return BitPad.OwnFields(this, MemberwiseClone());
		}

	/*
	 * Object private members
	 */
	 
	private int cardServiceCode;
	private BitPad serialNumber = new BitPad();
	private BitPad productVersion = new BitPad();
	private BitPad magStripeHolderName = new BitPad();
	private BitPad emvData = new BitPad();
	private BitPad customReceiptData = new BitPad();
	private bool debitCardFlag;
	private int supportStringRevisionNumber;
	
	/*
	 * Constructor
	 */
	public ZJ()
	{
		// Starts with empty strings, zero values and the debit flag off, the same state a reset
		// produces.
		d();
	}

	/*
	 * Public get accessors
	 */
	public string B()
	{
		return productVersion.o();
	}

	public string p()
	{
		return serialNumber.o();
	}
		
	//*** CardServiceCode get accessor ***
	public int V()
	{
		return cardServiceCode;
	}

	//*** MagStripeHolderName get accessor ***
	public string E()
	{
		return this.magStripeHolderName.o();
	}

	//*** EmvData get accessor ***
	public string Y()
	{
		return this.emvData.o();
	}

	//*** DebitCardFlag get accessor ***
	public bool C()
	{
		return debitCardFlag;
	}
	
	//*** CustomReceiptData get accessor ***
	public string Q()
	{
		return customReceiptData.o();
	}

	//*** SupportStringRevisionNumber get accessor ***
	public int n()
	{
		return supportStringRevisionNumber;
	}

    
	/*
	 * Protected put accessors
	 */
	 
	//*** ProductVersion put accessor ***
	protected internal int h(string value)
	{
		return productVersion.k(value);
	}
	
	
	//*** SerialNumber put accessor ***
	protected internal int R(string value)
	{
		return serialNumber.k(value);
	}
	
	
	//*** CardServiceCode put accessor ***
	protected internal int d(int value)
	{
		cardServiceCode = value;
		return 0;
	}


	//*** MagStripeHolderName put accessor ***
	protected internal int k(string value)
	{
		return this.magStripeHolderName.k(value);
	}


	//*** EmvData put accessor ***
	protected internal int J(string value)
	{
		return this.emvData.k(value);
	}
	
	//*** DebitCardFlag put accessor ***
	protected internal int w(bool value)
	{
		debitCardFlag = value;
		return 0;
	}
	
	//*** CustomReceiptData put accessor ***
	protected internal int s(string value)
	{
		return customReceiptData.k(value);
	}
	
	//*** SupportStringRevisionNumber put accessor ***
	protected internal int V(int value)
	{
		supportStringRevisionNumber = value;
		return 0;
	}
	

	/// <summary>
	/// The reset is also called from ZD's reset, so every field added here must be cleared here
	/// too.
	/// </summary>
	public int d()
	{
		productVersion.N();
		serialNumber.N();
		cardServiceCode = 0;
		this.magStripeHolderName.N();
		this.emvData.N();
		debitCardFlag = false;
		customReceiptData.N();
		supportStringRevisionNumber = 0;
		return 0;
	}
}
}
