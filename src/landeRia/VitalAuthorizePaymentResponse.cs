/*
 * Declares VitalAuthorizePaymentResponse as an SLE subtype with no members of its own.
 */
using landeRia;
using REI.ComInterop;
namespace landeRia
{
	internal class VitalAuthorizePaymentResponse : SLE
	{
		public VitalAuthorizePaymentResponse() : base()
		{
		}
	}
}
