/*
 * Explicit codes out of numeric order, so each value stays fixed whatever the member order.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum KRA_CLASS_CODES
    {
        TAXATION_TYPE = 4,
        SALE_TYPE = 37,
        RECEIPT_TYPE = 14,
        SALE_PROGRESS = 11
    }
}
