/*
 * Message naming a file to run, its command line and a balloon text, all three empty until set.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageExecuteApplication : BaseMessage
    {
        public MessageExecuteApplication()
        {
            FileName = string.Empty;
            CommandLine = string.Empty;
            BaloonString = string.Empty;
        }

        public string FileName;
        public string CommandLine;
        public string BaloonString;
    }
}
