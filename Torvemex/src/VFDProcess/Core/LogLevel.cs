/*
 * Log severity from 1 to 3, and no member is 0.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum LogLevel
    {
        INFO = 1,
        ERROR = 2,
        DEBUG = 3,
        ERROR_LOG = ERROR,
        Error = ERROR,
        Debug = DEBUG
    }
}
