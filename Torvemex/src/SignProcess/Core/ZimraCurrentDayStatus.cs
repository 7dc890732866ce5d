/*
 * Fiscal day states use 1 to 4 and other detected conditions use negatives, and no member is 0.
 */
namespace Torvemex.SignProcess.Core
{
    public enum ZimraCurrentDayStatus
    {
        CLOSED =1,
        OPEN =2,
        CLOSE_INITIATED=3,//CLOSING
        CLOSE_FAILED=4,//CLOSE_FAILED/CLOSING_ERROR
     
        NEVER_INITIATED = -5,
        VAT_ENABLE_DETECTED=-6,
        VAT_DISABLE_DETECTED=-7,
        UNKNOWN = -8,
        FiscalDayClosed = CLOSED,
        FiscalDayOpened = OPEN,
        FiscalDayClosing = CLOSE_INITIATED,
        FiscalDayCloseFailed = CLOSE_FAILED,
        FiscalDayOpening = 5
    }
}
