/*
 * Sample message carrying one string, str_file, which starts empty.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageExample3 : BaseMessage
    {
        public MessageExample3()
        {
            str_file = string.Empty;
        }

        public string str_file;
    }
}
