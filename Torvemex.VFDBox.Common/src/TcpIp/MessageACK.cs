/*
 * Defines acknowledgement result codes and the ACK message that carries one code with an info
 * string.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    static public class MessageAckTypes
    {
        public const int ACK_NO_ERROR = 1;
        public const int ACK_ERROR_UNKOWN = -1;
        public const int ACK_ERROR_DECODE = -35;

    }


    [Serializable()]
    public class MessageACK : BaseMessage
    {
        /// <summary>
        /// A new ACK defaults to ACK_NO_ERROR with empty Info, so only error replies need to set
        /// Value.
        /// </summary>
        public MessageACK()
        {
            Value = MessageAckTypes.ACK_NO_ERROR;
            Info = string.Empty;
        }

        public int Value;
        public string Info;
    }
}
