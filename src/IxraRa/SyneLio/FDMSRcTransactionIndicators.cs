/*
 * Enumerates five transaction indicators; tiUnspecified is first and so equals zero.
 */
namespace IxraRa.SyneLio
{
  public enum FDMSRcTransactionIndicators
  {
    tiUnspecified,
    tiSingleTransaction,
    tiRecurring,
    tiInstallment,
    tiDeferredBilling
  }
}
