namespace Torvemex.SignProcess.Core
{
    /// <summary>
    /// Either runningOnline or runningOffline
    /// </summary>
    public enum ZimraDeviceOperatingMode
    {
      /// <summary>
      /// wither unknown or inprochess of switching either online or offline
      /// </summary>
        UNKNOWN=0,
        /// <summary>
        /// Running online
        /// </summary>
        ONLINE=1,
        /// <summary>
        /// Running offline
        /// </summary>
        OFFLINE=2,
        Online = ONLINE,
        Offline = OFFLINE,
        NotAvaliable = UNKNOWN
    }
}
