/*
 * Constant holders the service reads: the driver-meta keys of the sign counters, the extension of
 * the text beside a document in Temp, the revenue-authority id, the log entity of the validation
 * timer, and the service's own log texts.
 */
namespace Torvemex.VFDBox.Constants
{
    internal static class Constant
    {
        public const string DM_KEY_SUCCESS_COUNT = "SUCCESS_COUNT";
        public const string DM_KEY_TOTAL_COUNT = "TOTAL_COUNT";
    }
}

namespace Torvemex.VFDBox.Core
{
    internal static class FileExtensions
    {
        public const string TxtExtension = ".txt";
    }
}

namespace Torvemex.VFDBox.DriverAProcess
{
    internal enum ZraVFD
    {
        ZRA
    }

    internal enum LogEntities
    {
        API_Simulation
    }

    internal static class StringsResource
    {
        public const string ErrorDescription = "Error description: ";
        public const string ErrorInitialSettingforFDCConfig = "Error in the initial settings of the FDC configuration.";
    }
}
