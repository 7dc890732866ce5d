/*
 * Negative acknowledgement whose Value starts at -1, the same number as ACK_ERROR_UNKOWN.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageNACK : BaseMessage
    {
        public MessageNACK()
        {
            Value = -1;
            Info = string.Empty;
        }

        public int Value;
        public string Info;
    }
}
