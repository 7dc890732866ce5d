/*
 * Sample message with one string and one int, preset to fixed test values.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{

    [Serializable()]
    public class MessageExample1 : BaseMessage
    {
        public MessageExample1()
        {
            str = "Test_String_1";
            value = 1;
        }

        public string str;
        public int value;
    }
}
