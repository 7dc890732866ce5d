/*
 * Negative codes for request, parsing, signing and download failures, none of which falls in
 * VFDProcessorError's range of -1000 to -1008.
 */
using Torvemex.SignProcess.Core;

namespace Torvemex.VFDProcess.Core
{
    public enum VFDProcessorErrors
    {
        WEB_REQUEST_EXCEPTION = -9992,
        TRAIL_EXPIRED=-9994,       
        EXCEPTION_WHILE_ATTEMPTING_TO_SEND_SERVER_REQUEST = -9999,
        EXCEPTION_WHILE_RECEIPT_SIGN_PROCESS = -7005,
        EXCEPTION_WHILE_PARSING_XML_RESPONSE = -7006,
        EXCEPTION_OCCURRED_WHILE_PARSING_SERIAL_PORT_RESPONSE = -7018,
        EXCEPTION_WHILE_DOWNLOADING_FILE_AS_CHUNK= -9991
    }
}
