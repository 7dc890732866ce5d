/*
 * Sample message with two string and int pairs, each preset to fixed test values in the
 * constructor.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageExample2 : BaseMessage
    {
        public MessageExample2()
        {
            str1 = "Test_String_1";
            value1 = 1;

            str2 = "Test_String_2";
            value2 = 2;
        }

        public string str1;
        public int value1;

        public string str2;
        public int value2;
    }
}
