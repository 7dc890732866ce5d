/*
 * What VfdListForm hands to the per-row forms about the chosen VFD. VfdListForm fills the grid's
 * names (ConfirmedDaisy is the business TIN, VersionInfo the VFD serial, DrilldownName the UI
 * culture); the forms it opens read the same values by their own names, which are kept here as
 * aliases of them.
 */
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;

public sealed class SessionContext
{
    public string ProbableDaisy { get; set; }
    public string ConfirmedDaisy { get; set; }
    public DriverAFileConfiguration ConfigData { get; set; }
    public Config ConfigInfo { get; set; }
    public string DrilldownName { get; set; }
    public string VersionInfo { get; set; }
    public string ErrorDesc { get; set; }

    public string TIN { get { return ConfirmedDaisy; } set { ConfirmedDaisy = value; } }
    public string AggregatorToken { get { return ConfirmedDaisy; } set { ConfirmedDaisy = value; } }
    public string VatNo { get { return ConfirmedDaisy; } set { ConfirmedDaisy = value; } }
    public string DeviceSerial { get { return VersionInfo; } set { VersionInfo = value; } }
    public string CURedirectUrl { get { return VersionInfo; } set { VersionInfo = value; } }
    public string Culture { get { return DrilldownName; } set { DrilldownName = value; } }
    public DriverAFileConfiguration DriverConfigData { get { return ConfigData; } set { ConfigData = value; } }
}
