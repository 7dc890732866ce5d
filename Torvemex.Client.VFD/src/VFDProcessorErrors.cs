/*
 * Every failure gets a fixed negative integer, so each code is distinct from zero and any positive
 * value.
 */
namespace Torvemex.Client.VFD
{
    /// <summary>
    /// Each member sets its value explicitly, so reordering or inserting members leaves existing
    /// codes unchanged, and a new member needs a number not already used.
    /// </summary>
    public enum VFDProcessorErrors
    {
        /// <summary>
        /// The codes run one apart from -5000 down to -5019, with no gaps.
        /// </summary>
        EXCEPTION_OCCURRED_DURING_HSN_PROCESS = -5000,
        FINAL_JSON_TO_OBJECT_CONVERSION_FAILED = -5001,
        NULL_RECIEVED_FROM_SERVER = -5002,
        EXCEPTION_OCCURRED_DURING_FETCH_CURRENCY_PROCESS = -5003,
        EXCEPTION_OCCURRED_DURING_FETCH_TAX_PROCESS = -5004,
        EXCEPTION_OCCURRED_DURING_FETCH_MESSAGE_PROCESS = -5005,
        EXCEPTION_OCCURRED_DURING_FETCH_JTBTIN_PROCESS = -5006,
        EXCEPTION_OCCURRED_DURING_FETCH_OFFLINEQR_PROCESS = -5007,
        EXCEPTION_OCCURRED_DURING_SEND_MESSAGE_ACK = -5008,
        EXCEPTION_OCCURRED_DURING_SEND_CLEAR_MESSAGE = -5009,
        EXCEPTION_OCCURRED_DURING_CHECK_UPDATE_PROCESS = -5010,
        NULL_OR_EMPTY_REMOTE_VERSION_RECEIVED = -5011,
        NULL_OR_EMPTY_REMOTE_VERSION_FILE_NAME_RECEIVED = -5012,
        EXCEPTION_OCCURRED_DURING_FETCH_COUNTRY_PROCESS = -5013,
        EXCEPTION_OCCURRED_DURING_FETCH_SERVICECODE_PROCESS = -5014,
        SERVICECODE_RESPONSE_RECEIVED_NULL = -5015,
        FAILED_TO_PARSE_SERVICE_CODE_DATA = -5016,
        FIRS_SERVICECODE_RESPONSE_RECEIVED_NULL = -5017,
        TAX_RESPONSE_RECEIVED_NULL = -5018,
        TAX_RESPONSE_DATA_IS_NULL = -5019,
        /// <summary>
        /// This code stands apart from the -5000 to -5019 run, and the values in between are
        /// unassigned here.
        /// </summary>
        FEATURE_IS_NOT_AVAILABLE = -6002,
        EXCEPTION_OCCURRED_DURING_FETCH_PLU_PROCESS = -6003,
        EXCEPTION_OCCURRED_DURING_LICENSE_PROCESS = -6004,
    }
}
