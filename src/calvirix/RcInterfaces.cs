namespace calvirix
{
	// Callback interfaces of the FDMS Rapid Connect engines (on WGt) and of Emvkeymgr. Each engine
	// tests its owner with "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// Events of Fdmsrcbenefit (engine WGP).
	/// </summary>
	internal interface WKi
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsrcdebit (engine WGm).
	/// </summary>
	internal interface WKD
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsrcecommerce (engine WGu).
	/// </summary>
	internal interface WKZ
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsrcretail (engine WGJ).
	/// </summary>
	internal interface WaW
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsrchealthcare (engine WGC).
	/// </summary>
	internal interface WaG
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Fdmsrcdetailrecord (engine WGv).
	/// </summary>
	internal interface WKJ
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Emvkeymgr (engine ZG, and its helper WEi).
	/// </summary>
	internal interface WKE
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of the Rapid Connect batch engine WGZ (no component).
	/// </summary>
	internal interface Way
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}
}
