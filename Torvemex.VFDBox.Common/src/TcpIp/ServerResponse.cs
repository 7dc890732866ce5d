/*
 * Message a server returns to a client; a new instance has ErrorCode 0 and an empty Msg, and both
 * fields stay public and writable.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    /// <summary>
    /// This class is used by server to send response to client
    /// </summary>
    [Serializable]
    public class ServerResponse:BaseMessage
    {
        public long ErrorCode;
        public string Msg;
        public ServerResponse() : base()
        {
            this.ErrorCode = 0;
            this.Msg = string.Empty;
        }
    }
}
