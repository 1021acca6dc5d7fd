namespace calvirix
{
	// Callback interfaces of the FDMS Rapid Connect engines (on WGt) and of Emvkeymgr. Each engine
	// tests its owner with "owner is W??" and then raises these events on it; SSL events go through vi.
	// Their common events are FdmsHostEvents and FdmsErrorEvents, declared in FdmsInterfaces.cs.

	/// <summary>
	/// Events of Fdmsrcbenefit (engine WGP).
	/// </summary>
	internal interface WKi : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsrcdebit (engine WGm).
	/// </summary>
	internal interface WKD : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsrcecommerce (engine WGu).
	/// </summary>
	internal interface WKZ : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsrcretail (engine WGJ).
	/// </summary>
	internal interface WaW : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsrchealthcare (engine WGC).
	/// </summary>
	internal interface WaG : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of Fdmsrcdetailrecord (engine WGv).
	/// </summary>
	internal interface WKJ : FdmsErrorEvents
	{
	}

	/// <summary>
	/// Events of Emvkeymgr (engine ZG, and its helper WEi).
	/// </summary>
	internal interface WKE : FdmsHostEvents
	{
	}

	/// <summary>
	/// Events of the Rapid Connect batch engine WGZ (no component).
	/// </summary>
	internal interface Way : FdmsHostEvents
	{
	}
}
