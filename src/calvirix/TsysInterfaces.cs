namespace calvirix
{
	// Callback interfaces of the TSYS engines. Each engine tests its owner with
	// "owner is W??" and then raises these events on it; SSL events go through vi.

	/// <summary>
	/// The events of every TSYS engine that talks to a host; each owner's interface below
	/// derives from it (or from TsysResponseEvents).
	/// </summary>
	internal interface TsysHostEvents
	{
		void FireConnected(int statusCode, string description);
		void FireDataPacketIn(byte[] dataPacket);
		void FireDataPacketOut(byte[] dataPacket);
		void FireDisconnected(int statusCode, string description);
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// The events of the TSYS engines that also report the host's response (e-commerce, retail).
	/// </summary>
	internal interface TsysResponseEvents : TsysHostEvents
	{
		void FireResponse(string transactionId, string responseCode, string responseText, string responseApprovalCode);
	}

	/// <summary>
	/// The one event of the TSYS engines that only build records (detail records, level 2/3).
	/// </summary>
	internal interface TsysErrorEvents
	{
		void FireError(int errorCode, string description);
	}

	/// <summary>
	/// Events of Tsysbenefit (engine Wnb).
	/// </summary>
	internal interface WEG : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsysdebit (engine Wnv).
	/// </summary>
	internal interface WEW : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsysecommerce (engine WnX).
	/// </summary>
	internal interface WEn : TsysResponseEvents
	{
	}

	/// <summary>
	/// Events of Tsysgiftcard (engine Wnh).
	/// </summary>
	internal interface WEF : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsysreversal (engine WKW).
	/// </summary>
	internal interface WEh : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsyssettle (engine WKy).
	/// </summary>
	internal interface WEO : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsysretail (engine WKG).
	/// </summary>
	internal interface WEX : TsysResponseEvents
	{
	}

	/// <summary>
	/// Events of Tsysterminalmgr (engine SocketConnection).
	/// </summary>
	internal interface WEs : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsyshealthcare (engine WKH).
	/// </summary>
	internal interface WEd : TsysHostEvents
	{
	}

	/// <summary>
	/// Events of Tsysdetailrecord (engine WnC).
	/// </summary>
	internal interface WEy : TsysErrorEvents
	{
	}

	/// <summary>
	/// Events of Tsyslevel2 (engine WFC).
	/// </summary>
	internal interface WEq : TsysErrorEvents
	{
	}

	/// <summary>
	/// Events of Tsyslevel3 (engine WFh).
	/// </summary>
	internal interface WEC : TsysErrorEvents
	{
	}
}
