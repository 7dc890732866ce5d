/*
 * Update error codes run 10001 to 10005, and since they are positive they never collide with the
 * negative codes of VFDProcessorErrors or VFDProcessorError.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    /// <summary>
    /// Error codes to report on any error occurred during update checkeror
    /// </summary>
    public enum UpdatorErrorCode
    {
       
	    EMPTY_LOCAL_VERSION=10001,
        EMPTY_REMOTE_SCHEMA_RECEIVED=10002,
        FAILED_TO_PARSE_SCHEMA=10003,
        DOWNLOAD_RETRIES_EXHAUSTED=10004,
        DOWNLOAD_FILE_LIST_IS_EMPTY=10005

    }
}
