/*
 * Describes one FMU destination by IP address, TCP port, name and two status flags, and defines
 * equality on address and port only. Both constructors start with port 0 and an empty address, and
 * the two flags start false. The parameterless constructor leaves the name empty, while the
 * counter constructor builds it from BASE_NAME and the counter. ConfigDrvA keeps these entries in
 * DestinationFmuList.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    /// <summary>
    /// Configuration information for the PR-PY/PR-PYX from the VFD server.
    /// </summary>
    public class DestinationEndPoint : System.IEquatable<DestinationEndPoint>
    {
        #region Members

        /// <summary>
        /// TCP port number at which the PR-PY/PR-PYX FMU is listening.
        /// </summary>
        private int iTCPport;

        /// <summary>
        /// IP address of the PR-PY/PR-PYX FMU.
        /// </summary>
        private string strIP;

        /// <summary>
        /// Name of the FMU entry stored onto the configuration file.
        /// </summary>
        private string strName;

        /// <summary>
        /// Indicates if the destination is active.
        /// </summary>
        private bool bActive;

        /// <summary>
        /// Indicates if the destination is in use by any invoice.
        /// </summary>
        private bool bInUse;

        /// <summary>
        /// Base value of the endpoint name.
        /// </summary>
        public const string BASE_NAME = "FMU";

        #endregion

        #region Constructors

        /// <summary>
        /// Creates an instance of PR-PY/PR-PYX destination.
        /// </summary>
        public DestinationEndPoint()
        {
            this.iTCPport = 0;
            this.strIP = string.Empty;
            this.strName = string.Empty;
        }

        /// <summary>
        /// Creates an instance of PR-PY/PR-PYX destination.
        /// </summary>
        /// <param name="counter">Total number of endpoints in the List.</param>
        public DestinationEndPoint(int counter)
        {
            this.iTCPport = 0;
            this.strIP = string.Empty;
            // For example, a counter of 2 gives the name FMU2. The counter is not checked, so a
            // negative value such as -1 gives FMU-1.
            this.strName = BASE_NAME + counter.ToString();
        }

        #endregion

        #region Getter/Setters

        /// <summary>
        /// Gets or sets TCP port number.
        /// </summary>
        public int TcpPort
        {
            get { return this.iTCPport; }
            set { this.iTCPport = value; }
        }

        /// <summary>
        /// Gets or sets IP address of the FMU.
        /// </summary>
        public string IpAddress
        {
            get { return this.strIP; }
            set { this.strIP = value; }
        }

        /// <summary>
        /// Gets or sets the name of the endpoint.
        /// </summary>
        public string Name
        {
            get { return this.strName; }
            set { this.strName = value; }
        }

        /// <summary>
        /// Gets or sets indicates if the destination is active.
        /// </summary>
        public bool Active
        {
            get { return this.bActive; }
            set { this.bActive = value; }
        }

        /// <summary>
        /// Gets or sets latest FMU communication status.
        /// </summary>
        public bool InUse
        {
            get { return this.bInUse; }
            set { this.bInUse = value; }
        }

        #endregion

        #region IEquatable Functions

        /// <summary>
        /// Only the address and port count; Name, Active and InUse are ignored. As a result,
        /// List.Contains or IndexOf treats two entries with the same address and port as the same,
        /// even if they have different names.
        /// </summary>
        public bool Equals(DestinationEndPoint other)
        {
            if (other == null)
                return false;

            return string.Equals(this.strIP ?? string.Empty, other.strIP ?? string.Empty) && this.iTCPport == other.iTCPport;
        }
        #endregion
    }
}
