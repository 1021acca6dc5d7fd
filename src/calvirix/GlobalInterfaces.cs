namespace calvirix
{
	// Callback interfaces of the Global engines (on WWC) and of the offline card validator. Each
	// engine tests its owner with "owner is W??" and then raises these events on it; SSL events go
	// through vi.

	/// <summary>
	/// The events of every Global engine; each owner's interface below derives from it.
	/// </summary>
	internal interface GlobalEvents
	{
		void FireError(int errorCode, string description);
		void FireStatus(string message);
	}

	/// <summary>
	/// Events of Globalcharge (engine WWu).
	/// </summary>
	internal interface War : GlobalEvents
	{
	}

	/// <summary>
	/// Events of Globalcardvalidator (engine WWv).
	/// </summary>
	internal interface WaP : GlobalEvents
	{
	}

	/// <summary>
	/// Events of Globaltransactionsearch (engine WWZ).
	/// </summary>
	internal interface Wam : GlobalEvents
	{
	}

	/// <summary>
	/// Events of Globalbatchmgr (engine WWb).
	/// </summary>
	internal interface WaE : GlobalEvents
	{
	}

	/// <summary>
	/// Events of Globalbenefit (engine WWt).
	/// </summary>
	internal interface Wab : GlobalEvents
	{
	}

	/// <summary>
	/// Events of the Global debit engine WWX (no component).
	/// </summary>
	internal interface Wat : GlobalEvents
	{
	}

	/// <summary>
	/// Events of Cardvalidator (engine WbW).
	/// </summary>
	internal interface Wba
	{
		void FireError(int errorCode, string description);
	}
}
