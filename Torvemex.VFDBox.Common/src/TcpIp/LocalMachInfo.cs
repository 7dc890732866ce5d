/*
 * Tells whether a local TCP port already has a listener, and names the machine's first network
 * interface for the log when it has (MessageTcpServer checks its port before binding).
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Torvemex.VFDBox.Common.TcpIp
{
    public class IPInformation
    {
        public string HostName { get; set; }
        public string Description { get; set; }
        public string PhysicalAddress { get; set; }
    }

    public class LocalMachInfo
    {
        public Tuple<bool, IPInformation> CheckIfPortInUse(int port)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            // Mono lists the sockets of closed connections (TIME_WAIT) among the listeners, so there
            // the states of the connections are read.
            bool inUse = Type.GetType("Mono.Runtime") != null
                ? properties.GetActiveTcpConnections().Any(c => c.State == TcpState.Listen && c.LocalEndPoint.Port == port)
                : properties.GetActiveTcpListeners().Any(endPoint => endPoint.Port == port);
            if (!inUse)
                return new Tuple<bool, IPInformation>(false, null);
            NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault();
            return new Tuple<bool, IPInformation>(true, new IPInformation
            {
                HostName = properties.HostName,
                Description = nic != null ? nic.Description : string.Empty,
                PhysicalAddress = nic != null ? nic.GetPhysicalAddress().ToString() : string.Empty
            });
        }
    }
}
