/*
 * Records which case applied when tax amounts are derived from captured data. Values are numbered
 * 0 to 4 by position, so NOT_REQUIRED is the default and reordering the members would change the
 * integers stored or compared.
 */
namespace Torvemex.SignProcess.Core
{
   /// <summary>
   /// Not required:Either because received tax matches want is enabled on device, or because of device integration
   /// No standard tax pair in captured data 
   /// ONLY_STANDARD_VAT_VALUE_CAPTURED; Did fetch for standard vat net by extrapolation.
   /// ONLY_EXEMPTED_TAX_NET_CAPTURED;Did fetch for standard vat net by extrapolation.
   /// ONLY_STANDARD_VAT_NET_CAPTURED;Did fetch for standard vat net by extrapolation
   /// </summary>
   public enum AssumptionOutcome
    {
        NOT_REQUIRED,
        NO_TAX_PAIR_IN_MODEL,
        ONLY_STANDARD_VAT_VALUE_CAPTURED,
        ONLY_EXEMPTED_TAX_NET_CAPTURED,
        ONLY_STANDARD_VAT_NET_CAPTURED
    }
}
