namespace calvirix
{
	// Callback interfaces of the TSYS HC gateway engines (WFy/WFW based). Each engine tests its
	// owner with "owner is W??" and reports errors through it; SSL events go through vi.

	/// <summary>
	/// Events of Tsyshcdebit (engine WFn).
	/// </summary>
	internal interface WEb
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshcecommerce (engine WFK).
	/// </summary>
	internal interface WEP
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshclevel3 (engine WFE).
	/// </summary>
	internal interface WEr
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshcreversal (engine WFr).
	/// </summary>
	internal interface WEm
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshcterminalmgr (engine WFt).
	/// </summary>
	internal interface WEv
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshctransactiondetails (engine WFv).
	/// </summary>
	internal interface WEu
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsyshcadjustment (engine WnO).
	/// </summary>
	internal interface WEK
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the TSYS HC credit engine WFP (no component in this library).
	/// </summary>
	internal interface WEt
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the TSYS HC batch engine WnD (no component in this library).
	/// </summary>
	internal interface WEa
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of the TSYS HC benefit engine WFG (no component in this library).
	/// </summary>
	internal interface WEE
	{
		void FireError(int errorCode, string description);
	}
}
