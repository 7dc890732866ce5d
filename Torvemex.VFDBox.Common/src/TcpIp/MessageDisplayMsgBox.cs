/*
 * Defines a message asking for a message box with text, caption and an optional Yes/No choice,
 * plus a response that adds the answer.
 */
using System;

namespace Torvemex.VFDBox.Common.TcpIp
{
    [Serializable()]
    public class MessageDisplayMsgBox : BaseMessage
    {
        public MessageDisplayMsgBox()
        {
            Text = string.Empty;
            Caption = string.Empty;
            YesNoButtons = false;
        }

        public string Text;
        public string Caption;
        public bool YesNoButtons;
    }

    /// <summary>
    /// The response derives from the request, so it carries the same text fields back; ResponseYes
    /// starts false.
    /// </summary>
    [Serializable()]
    public class MessageDisplayMsgBoxResponse : MessageDisplayMsgBox
    {
        public MessageDisplayMsgBoxResponse()
        {
            ResponseYes = false;
        }

        public bool ResponseYes;
    }

}
