/*
 * The VFD.GlobalCommon pieces the vendor-server client uses: Global, which is 012's
 * Torvemex.VFDProcess.Core.Global (serialising, streams, the server URL setting) plus logging
 * through VFDLogger, and the server's status path.
 */
using System;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.GlobalCommon
{
    public class Global : Torvemex.VFDProcess.Core.Global
    {
        public static void LogDebug(string Message)
        {
            VFDLogger.LogDebugMessage(Message);
        }

        public static void LogError(string Message)
        {
            VFDLogger.LogErrorMessage(Message);
        }

        public static void HandleException(Exception ex)
        {
            VFDLogger.HandleExceptions(ex);
        }
    }

    public static class CommonStaticPath
    {
        public const string CHECK_SERVER_STATUS_REST_REQUEST_URL = "checkserverstatus";
    }
}
