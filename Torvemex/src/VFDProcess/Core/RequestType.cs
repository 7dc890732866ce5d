/*
 * Request kinds numbered 1 to 14 without gaps, and with no member at 0 an unset value names no
 * request type.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum RequestType
    {
        REGISTRATION_REQUEST = 1,

        OPEN_DAY_COMPOSITE_REQUEST=2,

        CLOSE_DAY_COMMAND=3,
        GET_STATUS_REQUEST=4,
        SIGN_REQUEST=5,
        UPLOAD_RECEIPT=6,
        ISSUE_CERTIFICTE = 7,
        GET_SERVER_CERTIFICATE = 8,
        GET_TAXPAYER_INFO = 9,
        PING_REQUEST = 10,
        UPLOAD_RECEIPTS_IN_BATCH = 11,
        CHECK_BATCH_RECEIPT_STATUS = 12,
        GET_CONFIG_REQUEST = 13,
        PKI_SIGNATURE__VALIDATION = 14,
		
    }
}
