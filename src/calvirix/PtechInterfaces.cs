namespace calvirix
{
	// Callback interfaces of the Paymentech engines. Each engine tests its owner with
	// "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// Events of Ptechcharge (engine Wyb).
	/// </summary>
	internal interface WaL
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechdebit (engine Wyr).
	/// </summary>
	internal interface Waq
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechecommerce (engine Wyv).
	/// </summary>
	internal interface WaX
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechgiftcard (engine WyL).
	/// </summary>
	internal interface Wah
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechhotel (engine WyO).
	/// </summary>
	internal interface Wai
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechreversal (engine Wnn).
	/// </summary>
	internal interface WaZ
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechcanadiandebit (engine Wya).
	/// </summary>
	internal interface Wau
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechmanualsettle (engine WyD).
	/// </summary>
	internal interface WaD
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechhealthcare (engine WyC).
	/// </summary>
	internal interface WaO
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the retail engine Wny (no component in the source).
	/// </summary>
	internal interface WaJ
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the benefit engine WyF (no component in the source).
	/// </summary>
	internal interface Wav
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the host settlement engine Wyh (no component in the source).
	/// </summary>
	internal interface Was
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechdetailrecord (engine Wym): errors only.
	/// </summary>
	internal interface WaC
	{
		void FireError(int errorCode, string description);
	}
}
