/*
 * Small types the service's parts share: the split of a tax-inclusive amount, the keys of the
 * printer text map, the display mode of a DisplayConfig, the names the service is installed
 * under, and the SERVICE_STATUS_PROCESS record that -restart reads.
 */
using System.Runtime.InteropServices;

internal sealed class TaxResult
{
    public decimal net;
    public decimal value;
}

public enum TextKey
{
    Title,
    Message
}

public enum DisplayMode
{
    None
}

public sealed partial class DisplayConfig
{
    public void SetMode(DisplayMode value)
    {
        mode = value;
    }
}

internal static class VFDSvcInstall
{
    public const string VFDBoxSvc_Name = "VFD_Operator";
    public const string VFDBoxSvc_DisplayName = "VFD Operator";
    public const string Service_Description = "Captures and signs invoices for the virtual fiscal device.";
}

/// <summary>
/// SERVICE_STATUS_PROCESS as QueryServiceStatusEx (info level 0) fills it.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ServiceStatusProcess
{
    public int serviceType;
    public int currentState;
    public int controlsAccepted;
    public int win32ExitCode;
    public int serviceSpecificExitCode;
    public int checkPoint;
    public int waitHint;
    public uint processID;
    public int serviceFlags;
}
