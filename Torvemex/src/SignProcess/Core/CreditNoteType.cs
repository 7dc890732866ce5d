/*
 * Credit note scope, where UNKNOWN is 0, the default of an unset field.
 */
namespace Torvemex.SignProcess.Core
{
  public enum CreditNoteType
    {
        UNKNOWN =0,
        COMPLETE = 1,
        PARTIAL=2,
        // the service (VFDService)
        PartialRefundWithoutItemsList = 3
    }
}
