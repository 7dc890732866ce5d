/*
 * Negative codes -1000 to -1008 for fiscal day, date and validation failures, several of them
 * named after ZimraCurrentDayStatus conditions. This is a separate type from VFDProcessorErrors in
 * VFDProcess.Core, despite the similar name.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public enum VFDProcessorError
    {
        /// <summary>
        /// Thrown when attempting to send receipt while fiscal day is not in open mode
        /// </summary>
        FISCAL_DAY_IS_NOT_IN_OPEN_MODE = -1000,
        FISCAL_DAY_CLOSED_FAILED = -1001,
        FISCAL_DAY_CLOSED_INITALIZE = -1002,
        FISCAL_DAY_VAT_DISABLE = -1003,
        FISCAL_DAY_VAT_ENABLE = -1004,
        FISCAL_DAY_NEVER_INITIATED = -1005,
        CURRENT_FISCAL_DAY_MAX_HOURS_EXHAUSTED = -1006,
        SELECTED_DATE_FORMAT_DOES_NOT_HAVE_TIME_INFORMATION = -1007,
        EXCEPTION_DURING_PRE_PROCESSING_VALIDATION = -1008,
        VFD_ERROR_INVALID_CURRENCY = -1009,
        VFD_ERROR_INVALID_DEACTIVATION_KEY = -1010,
        VFD_ERROR_INVALID_HSN_CODE = -1011,
        VFD_ERROR_INVALID_ITEM_CODE = -1012,
        VFD_ERROR_INVALID_ITEM_LENGTH = -1013,
        VFD_ERROR_INVALID_RPA_NUMBER = -1014,
        VFD_ERROR_INVAILD_UOM = -1015,
        VFD_ERROR_NO_DATA_FOUND = -1016
    }
}
