namespace calvirix
{
	// Callback interfaces of the TSYS engines. Each engine tests its owner with
	// "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// Events of Tsysbenefit (engine Wnb).
	/// </summary>
	internal interface WEG
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysdebit (engine Wnv).
	/// </summary>
	internal interface WEW
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysecommerce (engine WnX).
	/// </summary>
	internal interface WEn
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireResponse(string transactionId, string responseCode, string responseText, string responseApprovalCode);
	}

	/// <summary>
	/// Events of Tsysgiftcard (engine Wnh).
	/// </summary>
	internal interface WEF
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysreversal (engine WKW).
	/// </summary>
	internal interface WEh
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyssettle (engine WKy).
	/// </summary>
	internal interface WEO
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysretail (engine WKG).
	/// </summary>
	internal interface WEX
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireResponse(string transactionId, string responseCode, string responseText, string responseApprovalCode);
	}

	/// <summary>
	/// Events of Tsysterminalmgr (engine SocketConnection).
	/// </summary>
	internal interface WEs
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshealthcare (engine WKH).
	/// </summary>
	internal interface WEd
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysdetailrecord (engine WnC).
	/// </summary>
	internal interface WEy
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyslevel2 (engine WFC).
	/// </summary>
	internal interface WEq
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyslevel3 (engine WFh).
	/// </summary>
	internal interface WEC
	{
		void FireError(int errorCode, string description);
	}
}
