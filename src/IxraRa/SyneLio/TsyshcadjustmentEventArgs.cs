namespace IxraRa.SyneLio
{
	// The event argument classes of Tsyshcadjustment are declared in Tsyshcadjustment.cs; the
	// component also stores the charset of the event in them.

	public sealed partial class TsyshcadjustmentErrorEventArgs
	{
		internal string Charset = null;
	}

	public sealed partial class TsyshcadjustmentSSLServerAuthenticationEventArgs
	{
		internal string Charset = null;
	}

	public sealed partial class TsyshcadjustmentSSLStatusEventArgs
	{
		internal string Charset = null;
	}
}
