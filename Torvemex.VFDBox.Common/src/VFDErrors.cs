/*
 * Named error codes of the service; each value is a key of Global.VFDErrorCodes, so
 * Global.GetValueofError gives its text. DAEMONE_TIMEOUT_ERROR is 1023, the code the service logs
 * for it.
 */
namespace Torvemex.VFDBox.Common
{
    public enum VFDErrors : long
    {
        BASE_MESSAGE_FORMAT_NOT_VALID = 1001,
        DAEMONE_TIMEOUT_ERROR = 1023,
        HASH_MISMATCH = 1051,
        UPDATE_MESSAGE_FROM_VFD = 1052
    }
}
