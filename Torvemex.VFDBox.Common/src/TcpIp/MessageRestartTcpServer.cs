/*
 * Message carrying NewPort, which stays 0 unless the sender sets it.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageRestartTcpServer : BaseMessage
    {
        public int NewPort;
    }
}
