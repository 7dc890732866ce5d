/*
 * Result codes of Global's HTTP and device calls. NO_ERROR is 0; the licence and server codes
 * share the values of VFDProcessorErrors TRAIL_EXPIRED and WEB_REQUEST_EXCEPTION, which callers
 * test for.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum KeyMgmError
    {
        NO_ERROR = 0,
        LICENSE_EXPIRED = VFDProcessorErrors.TRAIL_EXPIRED,
        ZIMRA_SERVER_ERROR = VFDProcessorErrors.WEB_REQUEST_EXCEPTION,
        UNKNOWN = VFDProcessorErrors.EXCEPTION_WHILE_ATTEMPTING_TO_SEND_SERVER_REQUEST,
        CANT_FIND_DEVICE = -9998,
        DEVICE_READ_ERROR = -9997,
        INVALID_DEVICE_RESPONSE = -9996
    }
}
