namespace calvirix
{
	// Callback interfaces of the FDMS engines (Datawire and Omaha). Each engine tests its owner
	// with "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// Events of Fdmsbenefit (engine Zy).
	/// </summary>
	internal interface WKb
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsdebit (engine ZE).
	/// </summary>
	internal interface WKP
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsecommerce (engine Zm).
	/// </summary>
	internal interface WKt
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsgiftcard (engine Zv).
	/// </summary>
	internal interface WKm
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmshealthcare (engine ZL).
	/// </summary>
	internal interface WKv
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmshotel (engine Zq).
	/// </summary>
	internal interface WKu
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsretail (engine WWF).
	/// </summary>
	internal interface WaF
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsreversal (engine WWK).
	/// </summary>
	internal interface WaK
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsregister (engine WWy).
	/// </summary>
	internal interface Wan
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmssettle (engine WWa).
	/// </summary>
	internal interface Waa
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsdetailrecord (engine Zt).
	/// </summary>
	internal interface WKr
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Fdmslevel2 (engine ZC).
	/// </summary>
	internal interface WKL
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Fdmslevel3 (engine Zh).
	/// </summary>
	internal interface WKq
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Fdmsomahabatchmgr (engine ZD).
	/// </summary>
	internal interface WKC
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
		void FireRevisionInquiry(int startTransactionNumber, string[] revisionNumbers);
		void FireSpecificPoll(int transactionNumber, string[] aggregate);
	}

	/// <summary>
	/// Events of Fdmsomahaecommerce (engine WGn).
	/// </summary>
	internal interface WKh
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsomaharestaurant (engine WGa).
	/// </summary>
	internal interface WKO
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsomaharetail (engine WGE).
	/// </summary>
	internal interface WKs
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsomahadetailrecord (engine WGy).
	/// </summary>
	internal interface WKX
	{
		void FireError(int errorCode, string description);
	}
}
