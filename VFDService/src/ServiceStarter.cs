/*
 * Prepares what the service works on before its watchers start (the "Updating Queries" step of
 * PseudoVFDSvc.Run): Initialize lays out the driver's folder tree and OnLoad opens the common
 * database, which the data layer creates with its tables when the file is missing.
 */
using Torvemex.VFDBox.Common.Xml;

internal sealed class ServiceStarter
{
    /// <summary>
    /// The service passes no owner (null).
    /// </summary>
    public ServiceStarter(object owner)
    {
    }

    public void Initialize()
    {
        new DriverAFileConfiguration();
    }

    public void OnLoad()
    {
        VFD.DBManager.GlobalDBManager.GetdataAccessWrapperForCommon();
    }
}
