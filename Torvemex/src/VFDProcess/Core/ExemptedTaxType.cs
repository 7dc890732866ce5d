/*
 * Item tax types whose lines take the sale-specific HSN on a specific-item sale.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum ExemptedTaxType
    {
        S,
        C
    }
}
