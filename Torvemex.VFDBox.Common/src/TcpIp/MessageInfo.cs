/*
 * Message carrying one Info string, empty until a sender sets it.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageInfo : BaseMessage
    {
        public MessageInfo()
        {
            Info = string.Empty;
        }

        public string Info;
    }
}
