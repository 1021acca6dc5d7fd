namespace calvirix
{
	// Callback interfaces of the Paymentech engines. Each engine tests its owner with
	// "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// The events of every Paymentech engine that talks to the host; each owner's interface below
	/// derives from it.
	/// </summary>
	internal interface PtechEvents
	{
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Ptechcharge (engine Wyb).
	/// </summary>
	internal interface WaL : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechdebit (engine Wyr).
	/// </summary>
	internal interface Waq : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechecommerce (engine Wyv).
	/// </summary>
	internal interface WaX : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechgiftcard (engine WyL).
	/// </summary>
	internal interface Wah : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechhotel (engine WyO).
	/// </summary>
	internal interface Wai : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechreversal (engine Wnn).
	/// </summary>
	internal interface WaZ : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechcanadiandebit (engine Wya).
	/// </summary>
	internal interface Wau : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechmanualsettle (engine WyD).
	/// </summary>
	internal interface WaD : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechhealthcare (engine WyC).
	/// </summary>
	internal interface WaO : PtechEvents
	{
	}

	/// <summary>
	/// Events of the retail engine Wny (no component in the source).
	/// </summary>
	internal interface WaJ : PtechEvents
	{
	}

	/// <summary>
	/// Events of the benefit engine WyF (no component in the source).
	/// </summary>
	internal interface Wav : PtechEvents
	{
	}

	/// <summary>
	/// Events of the host settlement engine Wyh (no component in the source).
	/// </summary>
	internal interface Was : PtechEvents
	{
	}

	/// <summary>
	/// Events of Ptechdetailrecord (engine Wym): errors only.
	/// </summary>
	internal interface WaC
	{
		void FireError(int errorCode, string description);
	}
}
