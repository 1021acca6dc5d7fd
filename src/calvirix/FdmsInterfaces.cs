namespace calvirix
{
	// Callback interfaces of the FDMS engines (Datawire and Omaha). Each engine tests its owner
	// with "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// The events of every FDMS engine that talks to a host (Datawire, Omaha, Rapid Connect and
	/// Emvkeymgr); each owner's interface below and in RcInterfaces.cs derives from it.
	/// </summary>
	internal interface FdmsHostEvents
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// The one event of the FDMS engines that only build records (detail records, level 2/3).
	/// </summary>
	internal interface FdmsErrorEvents
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Fdmsbenefit (engine Zy).
	/// </summary>
	internal interface WKb : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsdebit (engine ZE).
	/// </summary>
	internal interface WKP : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsecommerce (engine Zm).
	/// </summary>
	internal interface WKt : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsgiftcard (engine Zv).
	/// </summary>
	internal interface WKm : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmshealthcare (engine ZL).
	/// </summary>
	internal interface WKv : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmshotel (engine Zq).
	/// </summary>
	internal interface WKu : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsretail (engine WWF).
	/// </summary>
	internal interface WaF : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsreversal (engine WWK).
	/// </summary>
	internal interface WaK : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsregister (engine WWy).
	/// </summary>
	internal interface Wan : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmssettle (engine WWa).
	/// </summary>
	internal interface Waa : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsdetailrecord (engine Zt).
	/// </summary>
	internal interface WKr : FdmsErrorEvents
	{
	}

	/// <summary>
	/// Events of Fdmslevel2 (engine ZC).
	/// </summary>
	internal interface WKL : FdmsErrorEvents
	{
	}

	/// <summary>
	/// Events of Fdmslevel3 (engine Zh).
	/// </summary>
	internal interface WKq : FdmsErrorEvents
	{
	}

	/// <summary>
	/// Events of Fdmsomahabatchmgr (engine ZD).
	/// </summary>
	internal interface WKC : FdmsHostEvents
	{
		void FireRevisionInquiry(int startTransactionNumber, string[] revisionNumbers);
		void FireSpecificPoll(int transactionNumber, string[] aggregate);
	}

	/// <summary>
	/// Events of Fdmsomahaecommerce (engine WGn).
	/// </summary>
	internal interface WKh : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsomaharestaurant (engine WGa).
	/// </summary>
	internal interface WKO : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsomaharetail (engine WGE).
	/// </summary>
	internal interface WKs : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsomahadetailrecord (engine WGy).
	/// </summary>
	internal interface WKX : FdmsErrorEvents
	{
	}
}
